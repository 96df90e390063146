/*
 * Assigns a texture to a ParticleImage from a sprite path, without the caller waiting. Sprites
 * under the atlas folder are copied out of the atlas into standalone textures and kept in a static
 * cache keyed by path. Other paths load the sprite by reference and use its whole texture. Cached
 * textures stay alive until ReleaseTextures destroys them.
 */
using System.Collections.Generic;
using ET;
using UnityEngine;

public static class ParticleImageExtension
{
    /// <summary>
    /// Holds only textures made by SpriteToTexture2D, so this class owns them and must destroy
    /// them; loaded sprite textures are never added.
    /// </summary>
    private static Dictionary<string, Texture2D> m_Tex2Ds = new();

    public static void SetTexturePath(this AssetKits.ParticleImage.ParticleImage particleImg, string path)
    {
        if (particleImg == null || string.IsNullOrEmpty(path))
        {
            return;
        }

        InternallSetTexturePath().Coroutine();
        return;

        async ETTask InternallSetTexturePath()
        {
            Texture2D texture2D = null;
            if (!m_Tex2Ds.TryGetValue(path, out texture2D))
            {
                // Atlas sprites share one texture, so the sprite's own rectangle is copied out;
                // this branch never awaits.
                if (path.StartsWith("Assets/GameMain/ArmyRes/UISpritesInAtlas"))
                {
                    texture2D = SpriteToTexture2D(GameEntity.LoaderCtrl.GetSpriteInAtlas(path));
                    if (texture2D != null)
                    {
                        m_Tex2Ds.Add(path, texture2D);
                    }
                }
                else
                {
                    // This result is not cached, so a later call with the same path loads it
                    // again.
                    var sprite = await GameEntity.LoaderCtrl.InnerLoadReferenceResource<Sprite>(path, particleImg, "sprite");
                    texture2D = sprite != null ? sprite.texture : null;
                }
            }

            if (texture2D == null)
            {
                Debug.LogError("error texture path: " + path);
                return;
            }

            if (particleImg == null)
            {
                return;
            }

            particleImg.texture = texture2D;
        }
    }

    /// <summary>
    /// Blits the sprite's rectangle into a temporary render texture and reads it back into a new
    /// RGBA32 texture. Returns null for a missing texture or a rectangle that rounds to zero size.
    /// </summary>
    private static Texture2D SpriteToTexture2D(Sprite sprite)
    {
        if (sprite == null || sprite.texture == null)
        {
            return null;
        }

        Rect sourceRect = sprite.textureRect;
        int width = Mathf.RoundToInt(sourceRect.width);
        int height = Mathf.RoundToInt(sourceRect.height);
        if (width <= 0 || height <= 0)
        {
            return null;
        }

        RenderTexture blitRT = RenderTexture.GetTemporary(width, height, 0, RenderTextureFormat.Default, RenderTextureReadWrite.Default);
        RenderTexture prev = RenderTexture.active;
        try
        {
            // Both are fractions of the full texture: a 128x64 rect at (256,0) in a 1024x1024
            // atlas gives scale (0.125,0.0625) and offset (0.25,0).
            Vector2 scale = new Vector2(sourceRect.width / sprite.texture.width,
                sourceRect.height / sprite.texture.height);
            Vector2 offset = new Vector2(sourceRect.x / sprite.texture.width,
                sourceRect.y / sprite.texture.height);
            Graphics.Blit(sprite.texture, blitRT, scale, offset);
            RenderTexture.active = blitRT;
            Texture2D texture2D = new Texture2D(width, height, TextureFormat.RGBA32, false);
            texture2D.filterMode = sprite.texture.filterMode;
            texture2D.wrapMode = TextureWrapMode.Clamp;
            texture2D.ReadPixels(new Rect(0f, 0f, (float)width, (float)height), 0, 0);
            texture2D.Apply(false, false);
            return texture2D;
        }
        finally
        {
            // Restores the previous render target and returns the temporary even if the read
            // fails.
            RenderTexture.active = prev;
            RenderTexture.ReleaseTemporary(blitRT);
        }
    }

    public static void ReleaseTextures()
    {
        foreach (var tex in m_Tex2Ds.Values)
        {
            Object.DestroyImmediate(tex);
        }

        m_Tex2Ds.Clear();
    }
}
