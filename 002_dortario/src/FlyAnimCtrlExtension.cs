/*
 * Extension methods on FlyAnimCtrl that turn a prop reward or an icon into images flying toward a
 * UI target. The main PlayPropFly passes the id and count through BasePropDetail.Create. If no
 * target is given, it looks one up from the controller's registry, then plays at most 10 flying
 * images. It raises "ImgFly_PropFly" with true when the images start and false when the last one
 * lands. Unless onlyShowAnim is set, it adds the props to the backpack when the first image lands.
 * The other overloads convert ints, arrays or 3D positions into that call. The target getters and
 * setters cast both enums to int, so a PropsIdEnum and an AnimTargetEnum with the same number
 * share one target slot.
 */
using Google.Protobuf.WellKnownTypes;
using ET;
using Dortario.Framework;
using System;
using TMPro;
using UnityEngine;

public static class FlyAnimCtrlExtension
{
    /// <summary>
    /// 播放道具飞行动画
    /// </summary>
    /// <param name="ctrl"></param>
    /// <param name="propsIdEnum">道具id枚举</param>
    /// <param name="uiWorldPos">ui所处的世界坐标</param>
    /// <param name="addOffset">增加道具数量</param>
    /// <param name="target">目标节点(图片将飞往目标节点)</param>
    /// <param name="onlyShowAnim">是否只播放动画(为true时不改变属性值)</param>
    public static void PlayPropFly(this FlyAnimCtrl ctrl, PropsIdEnum propsIdEnum, Vector3 uiWorldPos, double addOffset, RectTransform target = null, bool onlyShowAnim = false)
    {
        // Coroutine() starts the task without awaiting it, so the caller returns before any image
        // flies or the backpack changes.
        PlayPropFlyAsync().Coroutine();

        async ETTask PlayPropFlyAsync()
        {
            // From here on, the id and count are the ones BasePropDetail reports, not the raw
            // arguments. The target, icon, image count and backpack add all use them.
            var data = BasePropDetail.Create((int)propsIdEnum, addOffset);
            propsIdEnum = (PropsIdEnum)data.AwardPropID;
            addOffset = data.AwardPropCount;

            if (target == null)
            {
                // A registered Transform that is not a RectTransform becomes null through "as" and
                // is passed on as null.
                target = ctrl.GetAnimTarget(propsIdEnum) as RectTransform;
            }
            string iconPath = GamePropCfgHelper.GetPropsIconPath((int)propsIdEnum);
            // The image count is the count rounded up and capped at 10. For example, 3.2 gives 4,
            // 1 gives 1 and 250 gives 10.
            int num = (int)Math.Min(10, Math.Ceiling(addOffset));
            var imgFlyItem = await ctrl.PlayImgFlyAsync(iconPath, uiWorldPos, target, num);
            // The start event fires only after PlayImgFlyAsync returns, so listeners see it once
            // the images exist.
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("ImgFly_PropFly", (int)propsIdEnum, true));
            if (onlyShowAnim == false)
            {
                if (imgFlyItem == null)
                {
                    // With no fly item there is nothing to wait for, so the props are added at
                    // once rather than dropped.
                    GameEntity.BackpackCtrl.AddProps(propsIdEnum, addOffset);
                }
                else
                {
                    // The backpack add is deferred until the first image arrives, so the count
                    // changes when the icon reaches the target.
                    imgFlyItem.AddOnFirstParticleFinishEvent(() =>
                    {
                        GameEntity.BackpackCtrl.AddProps(propsIdEnum, addOffset);
                    });
                }
            }

            if (imgFlyItem == null)
            {
                // With no fly item, the end event fires right after the start event, so every true
                // is followed by a false.
                GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("ImgFly_PropFly", (int)propsIdEnum, false));
                return;
            }

            // The end event waits for the last image, which marks the close of the whole
            // animation.
            imgFlyItem.AddOnLastParticleFinishEvent(() =>
            {
                GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("ImgFly_PropFly", (int)propsIdEnum, false));
            });
        }
    }

    public static void PlayPropFly(this FlyAnimCtrl ctrl, int propsIdEnum, Vector3 uiWorldPos, double addOffset, RectTransform target = null, bool onlyShowAnim = false)
    {
        ctrl.PlayPropFly((PropsIdEnum)propsIdEnum, uiWorldPos, addOffset, target, onlyShowAnim);
    }

    public static void PlayPropFly(this FlyAnimCtrl ctrl, PropsIdEnum[] propsIdEnum, Vector3 uiWorldPos, double[] addOffset, RectTransform target = null, bool onlyShowAnim = false)
    {
        // Invalid input logs an error and plays nothing for any element, not even a partial run.
        if (propsIdEnum == null || addOffset == null)
        {
            Debug.LogError("道具id数组或数量数组为null");
            return;
        }

        if (propsIdEnum.Length != addOffset.Length)
        {
            Debug.LogError("道具id数组长度与数量数组长度不一致");
            return;
        }

        // Each element starts its own independent animation from the same start position toward
        // the same target.
        for (int i = 0; i < propsIdEnum.Length; i++)
        {
            ctrl.PlayPropFly(propsIdEnum[i], uiWorldPos, addOffset[i], target, onlyShowAnim);
        }
    }

    public static void PlayPropFly(this FlyAnimCtrl ctrl, int[] propsIdEnum, Vector3 uiWorldPos, double[] addOffset, RectTransform target = null, bool onlyShowAnim = false)
    {
        if (propsIdEnum == null || addOffset == null)
        {
            Debug.LogError("道具id数组或数量数组为null");
            return;
        }

        if (propsIdEnum.Length != addOffset.Length)
        {
            Debug.LogError("道具id数组长度与数量数组长度不一致");
            return;
        }

        for (int i = 0; i < propsIdEnum.Length; i++)
        {
            ctrl.PlayPropFly(propsIdEnum[i], uiWorldPos, addOffset[i], target, onlyShowAnim);
        }
    }

    public static void PlayPropFly3dPos(this FlyAnimCtrl ctrl, PropsIdEnum propsIdEnum, Vector3 worldPos3d, double addOffset, RectTransform target=null, bool onlyShowAnim=false)
    {
        // Converts a 3D scene position into the UI camera's world space before delegating.
        Vector3 uiWorldPos = GameEntity.UICtrl.WorldPos3dToUICameraWorldPos(worldPos3d);
        ctrl.PlayPropFly(propsIdEnum, uiWorldPos, addOffset, target, onlyShowAnim);
    }

    /// <summary>
    /// 播放战术飞行动画(战术奖励)
    /// </summary>
    /// <param name="ctrl"></param>
    /// <param name="tacId"></param>
    /// <param name="startUIWorldPos"></param>
    /// <param name="endUIWorldPos"></param>
    /// <param name="duration"></param>
    /// <param name="onFinishAction">飞行结束后播放</param>
    public static void PlayTacticalPrefabFly(this FlyAnimCtrl ctrl, int tacId, Vector3 startUIWorldPos, Vector3 endUIWorldPos, float duration = 0.5f, Action onFinishAction = null)
    {
        PlayTacticalPrefabFlyAsync().Coroutine();

        async ETTask PlayTacticalPrefabFlyAsync()
        {
            Transform parent = GameEntity.UICtrl.GetGroupNode(UIGroupEnum.Main);
            // The reward item is created under the Main UI group and then sized to 112 before it
            // flies.
            var tacticalRewardItem = await GameEntity.UICtrl.CreateElement<UITacticalRewardItem>(parent, "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticalRewardItem.prefab");
            tacticalRewardItem.InitView(tacId, 0);
            tacticalRewardItem.SetWidthAndHeight(112);
            ctrl.PlayPrefabFly(tacticalRewardItem, startUIWorldPos, endUIWorldPos, duration, onFinishAction);
        }
    }

    /// <summary>
    /// 播放图片飞行动画(根据目标位置枚举)
    /// </summary>
    /// <param name="ctrl"></param>
    /// <param name="spritePath">道具图片资源路径</param>
    /// <param name="uiWolrdPos"></param>
    /// <param name="targetEnum">目标位置枚举</param>
    /// <param name="particleAmount"></param>
    public static void PlayImgFlyWithTargetEnum(this FlyAnimCtrl ctrl, string spritePath, Vector3 uiWolrdPos, AnimTargetEnum targetEnum, int particleAmount=10)
    {
        // Returns silently when no target is registered for the enum or the target is not a
        // RectTransform.
        RectTransform target = ctrl.GetAnimTarget(targetEnum) as RectTransform;
        if (target == null)
        {
            return;
        }

        ctrl.PlayImgFly(spritePath, uiWolrdPos, target, particleAmount);
    }

    /// <summary>
    /// 播放图片飞行动画(根据目标位置枚举 + 3d位置)
    /// </summary>
    /// <param name="ctrl"></param>
    /// <param name="spritePath">道具图片资源路径</param>
    /// <param name="worldPos3d">3d世界坐标位置</param>
    /// <param name="targetEnum">目标位置枚举</param>
    public static void PlayImgFlyWithTargetEnum3dPos(this FlyAnimCtrl ctrl, string spritePath, Vector3 worldPos3d, AnimTargetEnum targetEnum, int particleAmount = 10)
    {
        Vector3 uiWorldPos = GameEntity.UICtrl.WorldPos3dToUICameraWorldPos(worldPos3d);
        ctrl.PlayImgFlyWithTargetEnum(spritePath, uiWorldPos, targetEnum, particleAmount);
    }

    public static void SetAnimTarget(this FlyAnimCtrl ctrl, PropsIdEnum posEnum, Transform trans)
    {
        // Enum values are used as plain int keys. PlayPropFly looks up targets through this path,
        // keyed by prop id.
        ctrl.SetAnimTarget((int)posEnum, trans);
    }

    public static void SetAnimTarget(this FlyAnimCtrl ctrl, AnimTargetEnum posEnum, Transform trans)
    {
        ctrl.SetAnimTarget((int)posEnum, trans);
    }

    public static Transform GetAnimTarget(this FlyAnimCtrl ctrl, PropsIdEnum posEnum)
    {
        return ctrl.GetAnimTarget((int)posEnum);
    }

    public static Transform GetAnimTarget(this FlyAnimCtrl ctrl, AnimTargetEnum posEnum)
    {
        return ctrl.GetAnimTarget((int)posEnum);
    }
}
