/*
 * Animates one reward icon flying from a start point to an end point, with a floating "+count"
 * label. PlayAnim resets the reused item's transform, fills in the icon and colors through
 * InitView, and starts the spine clip and the count popup together. After delayTime it moves the
 * item to the target, hands it back to GameEntity.FlyAnim and then calls the finish callback.
 * InitView and GetIconPath branch on prop type: device pieces and manager pieces use the framed
 * managerNode, and every other prop uses the plain propNode.
 */
using System;
using UnityEngine;
using Dortario.PB;
using UnityEngine.UI;
using DG.Tweening;
using ET;
using Dortario.Framework;
using MoreMountains.Feedbacks;
public class UIDelayFlyItem : UIElement
{
    [UIViewBinding]
    private uiUIDelayFlyItem ui;
    private Sequence seq;
    /// <summary>
    /// Clip name handed to the spine on every PlayAnim call, so the icon animation restarts each
    /// time the item is reused.
    /// </summary>
    private const string iconAnimEnd = "start";
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {

    }
    /// <summary>
    /// Positions are in world space. The time until release is delayTime plus duration; for
    /// example, a 0.3 s delay with the default 0.5 s gives 0.8 s. The transform reset below lets a
    /// reused item start from a clean state.
    /// </summary>
    public void PlayAnim(BasePropDetail data,float delayTime,Vector3 startWorldPos, Vector3 endWorldPos, float duration = 0.5F, Action onFinishAction = null)
    {
        seq?.Kill();
        // Both points take the parent's z, so the move stays in the parent's plane and only x and
        // y change.
        startWorldPos.z = transform.parent.position.z;
        endWorldPos.z = transform.parent.position.z;

        ui.transform.position = startWorldPos;
        ui.transform.localRotation = Quaternion.identity;
        ui.transform.localScale = Vector3.one;
        ui.propCount.SetActive(false);

        InitView(data);
        ui.spine.Play(iconAnimEnd);

        // The count label starts animating at once, while the flight waits for the timer, so the
        // label plays during the delay.
        PropCountAnim();
        GameEntity.TimerCtrl.Delay(delayTime, () =>
        {
            ui.transform.DOMove(endWorldPos, duration).SetEase(Ease.InQuad).OnComplete(() =>
            {
                // The item is returned to the fly-anim controller before onFinishAction runs.
                GameEntity.FlyAnim.ReleseDelayFlyItem(this);
                onFinishAction?.Invoke();
            });
        });
    }


    private void PropCountAnim()
    {
        ui.propCount.SetActive(true);
        ui.propCount.transform.localPosition = new Vector3(0, 0, 0);
        ui.propCount.transform.localScale = Vector3.one;

        // Killing earlier tweens on the label keeps a reused item from running two rises at once.
        // Both tweens then run for 0.8 s, rising 120 local units and growing to scale 2 before the
        // label hides.
        ui.propCount.transform.DOKill();
        ui.propCount.transform.DOLocalMoveY(120, 0.8F).SetEase(Ease.OutQuart);
        ui.propCount.transform.DOScale(2, 0.8F).SetEase(Ease.OutQuart).OnComplete(() =>
        {
            ui.propCount.SetActive(false);
        });
    }
    public void InitView(BasePropDetail detail)
    {
        ui.mask.SetActive(false);
        Color orange = new Color(0.5176471f, 0.58431375f, 0.6745098f);//8495ac
        Color purple = new Color(0.6784314f, 0.33333334f, 0.9019608f);//ad55e6
        Color blue = new Color(0.20784314f, 0.53333336f, 0.80784315f); //3588ce
        // Device pieces use the manager node with the device icon and the color named orange.
        // Manager pieces use the rare icon, colored blue when managerType is 1 and purple
        // otherwise. Any other prop uses the plain prop node.
        if (detail.PropType == GamePropsTypeEnum.DevicePiece)
        {
            SetNodeActive(true);
            ui.deviceIcon.SetActive(true);
            ui.RareIcon.SetActive(false);

            ui.deviceIcon.SetSpritePath(GetIconPath(detail.PropID));
            ui.managerNode.SetColor( orange );
        }
        else if (detail.PropType == GamePropsTypeEnum.ManagerPiece)
        {
            SetNodeActive(true);
            int type = ManagerCfgHelper.GetManagerCfg(detail.PropID).managerType;

            ui.deviceIcon.SetActive(false);
            ui.RareIcon.SetActive(true);
            ui.RareIcon.SetSpritePath(GetIconPath(detail.PropID));
            if (type == 1)
            {
                ui.managerNode.SetColor(blue);
            }
            else
            {
                ui.managerNode.SetColor(purple);
            }
        }
        else
        {
            SetNodeActive(false);
            ui.propIcon.SetSpritePath(GetIconPath(detail.PropID));
        }
        // The label reads '+' followed by the formatted award count, for every prop type.
        ui.propCount.SetText($"+{UnitUtils.ConvertCurrencyFormat( detail.AwardPropCount, 2)}");
    }

    private void SetNodeActive(bool isActive)
    {
        ui.managerNode.SetActive(isActive);
        ui.propNode.SetActive(!isActive);
    }


    /// <summary>
    /// Looks the type up again from the prop config by id rather than reading it from the detail.
    /// For a device piece, the first config parameter is its device id, which is used to find the
    /// product icon.
    /// </summary>
    private string GetIconPath(int propId)
    {
        string iconPath = "";
        GamePropsTypeEnum type = GamePropCfgHelper.GetPropType(propId);
        if (type == GamePropsTypeEnum.DevicePiece)
        {
            int deviceId = GamePropCfgHelper.GetPropParams(propId)[0];
            iconPath = DeviceCfgExtend.IconPath(DeviceCfgHelper.GetProductCfgByDeviceId(deviceId));
        }
        else if(type == GamePropsTypeEnum.ManagerPiece)
        {
            iconPath = ManagerCfgHelper.GetManagerIconPath(propId);
        }
        else
        {
            iconPath = GamePropCfgHelper.GetPropsIconPath(propId);

        }
        return iconPath;
    }
}
