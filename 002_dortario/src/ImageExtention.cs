/*
 * Sets sprites and materials on UI Images from asset paths. Prop icons get their path from the
 * prop config. Dynamic icons choose a path by type and current terrain. Both end in SetSpritePath,
 * which reads atlas paths straight from a sprite atlas and loads any other path as a resource tied
 * to the image.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

    public static class ImageExtention
    {
        public static void SetPropSprite(this Image image, PropsIdEnum idEnum,bool setNativeSize=false)
        {
            string spritePath =GamePropCfgHelper.GetPropsIconPath((int)idEnum);
            image.SetSpritePath(spritePath,setNativeSize);
        }
        public static void SetPropSprite(this Image image, int propId,bool setNativeSize=false)
        {
            string spritePath =GamePropCfgHelper.GetPropsIconPath(propId);
            image.SetSpritePath(spritePath,setNativeSize);
        }
        public static void SetSpritePath(this Image image, string path, bool setNativeSize = false)
        {
            // A null image or an empty path does nothing and starts no load.
            if (null==image||string.IsNullOrEmpty(path))
            {
                return;
            }
            // Atlas sprites involve no await and are set before this call returns; sprites from
            // other paths are set only after their load completes.
            LoadSprite().Coroutine();

            async ETTask LoadSprite()
            {
                Sprite spr =null;
                if (path.StartsWith(GameLoaderCtrlExtension.SpritePath))
                {
                    spr = GameEntity.LoaderCtrl.GetSpriteInAtlas(path);
                }
                else
                {
                    // The image is passed as the owner of the load, under the key "sprite".
                    spr = await GameEntity.LoaderCtrl.InnerLoadReferenceResource<Sprite>(path,image, "sprite");
                }
                if (null==spr)
                {
                    Debug.LogError("error sprite path：" + path);
                    return;
                }
                // The image is checked again after loading because it may have been destroyed
                // during the await.
                if (null != image)
                {
                    image.sprite = spr;
                    if (setNativeSize)
                    {
                        // Resizes the image to the sprite's own pixel size.
                        image.SetNativeSize();
                    }
                }
            }
        }

        public static void SetDynamicIconPath(this Image image,DynamicImageEnum dynamicImageEnum)
        {
            if (image == null)
            {
                return;
            }

            int terrainId = GameEntity.Terrain.CurrentTerrainId;
            string path;
            switch (dynamicImageEnum)
            {
                case DynamicImageEnum.Coin:
                    // Terrain 104 uses one shared icon for both Coin and CoinUp; every other
                    // terrain uses each type's own icon.
                    if (terrainId == 104)
                    {
                        path = "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/5/Common/Icon_Activity5_ATK.png";
                    }
                    else
                    {
                        path = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Props/Icon_Coin.png";    
                    }
                    break;
                case DynamicImageEnum.CoinUp:
                    if (terrainId == 104)
                    {
                        path = "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/5/Common/Icon_Activity5_ATK.png";
                    }
                    else
                    {
                        path = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Icon_Profit.png";    
                    }
                    break;
                case DynamicImageEnum.Elevator:
                    path = "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/Common/Icon_Cap.png";
                    break;
                // An unhandled type logs an error and falls back to the coin icon, so the image
                // still gets a sprite.
                default:
                    Debug.LogError("请添加对应类型使用的图片！");
                    path ="Assets/GameMain/ArmyRes/UISpritesInAtlas/Props/Icon_Coin.png";
                    break;
            }
            
            // No setNativeSize is passed, so the image keeps its current size.
            image.SetSpritePath(path);
        }
        
        
        public static void SetMaterialPath(this Image image, string path)
        {
            if (null==image||string.IsNullOrEmpty(path))
            {
                return;
            }
            LoadMaterial().Coroutine();

            async ETTask LoadMaterial()
            {
                // Follows the same flow as sprites, but always goes through the resource loader,
                // keyed "material" on the image.
                var mat = await GameEntity.LoaderCtrl.InnerLoadReferenceResource<Material>(path,image, "material");
                if (null==mat)
                {
                    Debug.LogError("error material path：" + path);
                    return;
                }
                if (null!=image)
                {
                    image.material = mat;
                }
            }
        }

        public static void ClearMaterial(this Image image)
        {
            if (null==image)
            {
                return;
            }

            // With its material set to null, the Image falls back to its default UI material.
            image.material = null;
        }
    }
