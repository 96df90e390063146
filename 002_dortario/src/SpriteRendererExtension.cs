/*
 * Sets a SpriteRenderer's sprite from an asset path by starting an async load without awaiting it.
 * Paths under the atlas folder are fetched from the loader's atlas lookup. All other paths are
 * loaded as a reference resource tied to the renderer.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public static class SpriteRendererExtension
{
    public static void SetSpritePath(this SpriteRenderer spriteRenderer, string path)
    {
        if (spriteRenderer == null || string.IsNullOrEmpty(path))
        {
            return;
        }

        async ETTask LoadSprite()
        {
            Sprite sprite = null;
            if (path.StartsWith("Assets/GameMain/ArmyRes/UISpritesInAtlas"))
            {
                sprite = GameEntity.LoaderCtrl.GetSpriteInAtlas(path);
            }
            else
            {
                sprite = await GameEntity.LoaderCtrl.InnerLoadReferenceResource<Sprite>(path, spriteRenderer, "sprite");
            }

            if (sprite == null)
            {
                Debug.LogError("error sprite path：" + path);
                return;
            }

            // The renderer may have been destroyed while the load was awaited.
            if (spriteRenderer == null)
            {
                return;
            }

            spriteRenderer.sprite = sprite;
        }

        LoadSprite().Coroutine();
    }
}
