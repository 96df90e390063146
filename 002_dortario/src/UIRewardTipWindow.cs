/*
 * Shows a floating reward tip. Each InitView overload moves the tip node to a world position and
 * lifts it by offsetY locally. It then sets the icon and a "+count" label and starts a tween that
 * floats the node up and closes the window.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using Sequence = DG.Tweening.Sequence;

/// <summary>
/// 通用奖励tip
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UIRewardTipWindow)]
public class UIRewardTipWindow : UIWindow
{
    [UIViewBinding]
    private uiUIRewardTipWindow ui;

    protected override async ETTask OnAwake()
    {
        
    }

    protected override void OnDestroy()
    {
       
    }

    public void InitView(BaseRewardItem reward, Vector3 uiWorldPos)
    {
        ui.PosNode.transform.position = uiWorldPos;
        // The lift is applied after the world position is set, in the parent's space: a local y of
        // 100 becomes 150.
        ui.PosNode.transform.SetLocalPositionY(ui.PosNode.transform.localPosition.y + offsetY);
        ImageExtention.SetSpritePath(ui.img, reward.IconPath);
        TextExtension.SetCurrencyCountText(ui.txtCount, reward.AwardPropCount, "+{0}");
        Anim();
    }
    public void InitView(PropsIdEnum propId, double count, Vector3 uiWorldPos)
    {
        ui.PosNode.transform.position = uiWorldPos;
        ui.PosNode.transform.SetLocalPositionY(ui.PosNode.transform.localPosition.y + offsetY);
        ImageExtention.SetSpritePath(ui.img, GamePropCfgHelper.GetPropsIconPath((int)propId));
        TextExtension.SetCurrencyCountText(ui.txtCount, count, "+{0}");
        Anim();
    }

    private float offsetY = 50f;
    private void Anim()
    {
        // Earlier tweens are killed so that a reused window doesn't stack moves.
        ui.PosNode.DOKill();
        ui.PosNode.DOLocalMoveY(150, 1.5f).SetRelative().OnComplete(ToCloseWindow);
    }
}
