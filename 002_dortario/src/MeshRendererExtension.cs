/*
 * Extension methods that load a material through the game loader and assign it as a renderer's
 * shared material. The MeshRenderer and SkinnedMeshRenderer overloads cast to Renderer and forward
 * to the same routine. Loading is fire-and-forget, so the caller returns before the material is
 * applied.
 */
using ET;
using UnityEngine;

public static class MeshRendererExtension
{
    public static void SetMaterialPath(this Renderer renderer, string materialPath)
    {
        if (renderer == null)
        {
            return;
        }

        InnerLoadMaterial().Coroutine();
        return;

        async ETTask InnerLoadMaterial()
        {
            var mat = await GameEntity.LoaderCtrl.InnerLoadReferenceResource<Material>(materialPath, renderer, "mat");

            if (mat == null)
            {
                Debug.LogError("Error cannot find mat :" + materialPath);
                return;
            }

            // Checked again because the renderer may have been destroyed while the load was
            // awaited.
            if (renderer == null)
            {
                return;
            }

            renderer.sharedMaterial = mat;
        }
    }

    public static void SetMaterialPath(this MeshRenderer renderer, string materialPath)
    {
        ((Renderer)renderer).SetMaterialPath(materialPath);
    }

    public static void SetMaterialPath(this SkinnedMeshRenderer renderer, string materialPath)
    {
        ((Renderer)renderer).SetMaterialPath(materialPath);
    }
}
