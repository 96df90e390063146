/*
 * Shows the activity manager tab button with one of three exclusive badges, chosen in priority
 * order. A bouncing green arrow appears when any manager of the current terrain can upgrade;
 * otherwise a shaking red dot appears when any manager may show the orange arrow; otherwise a New
 * mark appears when any manager is new. OnAwake saves the arrow's rest position, registers the
 * button as the fly target for manager-piece props and builds the paused shake sequence before the
 * first refresh. Manager and upgrade-prop events trigger later refreshes.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.UI;
using Dortario.Framework;

public class UIActMainManagerItem : UIMainTabItemBase
{
    [UIViewBinding]
    private uiUIActMainManagerItem ui;

    public override MainTabEnum Tab => MainTabEnum.Manager_Act;

    protected override async ET.ETTask OnAwake()
    {
        base.OnAwake();
        ui.Btn.onClick.AddListener(OnClick);
        // 获取升级所需箭头的初始位置
        curPos = ui.imgGreenArrow.rectTransform.anchoredPosition;
        
        SetAnimTarget();
        InitOrangeAnim();
        UpdateRedDot();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    private Sequence orangeSequence;

    /// <summary>
    /// The same looping shake as the device tab: a 45 degree punch over 1 second, then a 2.5 second
    /// pause. It stays paused until the red dot is chosen.
    /// </summary>
    private void InitOrangeAnim()
    {
        Transform tra = ui.imgRedDot.transform;
        tra.localEulerAngles = Vector3.zero;
        orangeSequence = DOTween.Sequence();
        orangeSequence.Append(tra.DOPunchRotation(Vector3.forward * 45, 1, 2));
        orangeSequence.AppendInterval(2.5f);
        orangeSequence.SetLoops(-1, LoopType.Yoyo);
        orangeSequence.Pause();
    }

    private void UpdateRedDot()
    {
        bool isUpgrade = false;
        bool isOrange = false;
        var mgrIds = ManagerCfgHelper.GetCurTerrainAllManagerIDs();
        // Stops at the first upgradable manager; an empty id list leaves the arrow hidden.
        foreach (int mgrId in mgrIds)
        {
            if (GameEntity.Manager.CanManagerUpgrade(mgrId))
            {
                isUpgrade = true;
                break;
            }
        }

        isOrange = GameEntity.Manager.IsAnyMgrCanShowOrangeArrow();
        bool isNew = GameEntity.DataCtrl.Manager.IsAnyMgrNew();
        ui.imgGreenArrow.SetActive(isUpgrade);
        // The red dot needs no upgrade and an orange-arrow manager; New needs neither of those
        // plus a new manager.
        ui.imgRedDot.SetActive(!isUpgrade & isOrange);
        ui.imgNew.SetActive(!isUpgrade & !isOrange & isNew);
        if (isUpgrade)
        {
            SetGreenArrowAnim();
        }

        // The shake plays only while the red dot is the chosen badge.
        if (!isUpgrade & isOrange)
        {
            orangeSequence.Play();
        }
        else
        {
            orangeSequence.Pause();
        }
    }

    private void SetAnimTarget()
    {
        int[] mgrPieceIds = GamePropCfgHelper.GetPropsByGamePropsType(GamePropsTypeEnum.ManagerPiece);
        foreach (var propId in mgrPieceIds)
        {
            GameEntity.FlyAnim.SetAnimTarget(propId, ui.Btn.transform);
        }
        
        int[] randomMgrPieceIds = GamePropCfgHelper.GetPropsByGamePropsType(GamePropsTypeEnum.RandomManagerPiece);
        foreach (var propId in randomMgrPieceIds)
        {
            GameEntity.FlyAnim.SetAnimTarget(propId, ui.Btn.transform);
        }
    }

    private Tweener arrowTweener;

    private Vector2 curPos;

    /// <summary>
    /// 启动循环动画
    /// </summary>
    private void SetGreenArrowAnim()
    {
        if (arrowTweener != null)
        {
            arrowTweener.Kill();
            arrowTweener = null;
        }

        ui.imgGreenArrow.rectTransform.anchoredPosition = curPos;
        arrowTweener = ui.imgGreenArrow.rectTransform.DOAnchorPosY(curPos.y + 18, 0.7f)
            .SetLoops(-1, LoopType.Yoyo) // 设置无限循环，类型为Yoyo
            .Play();
    }

    /// <summary>
    /// 刷新红点
    /// </summary>
    /// <param name="args"></param>
    [EventBinding(GameEventDefines.Event_UpgradePropNumChange)]
    [EventBinding(GameEventDefines.Manager_Piece_Change)]
    [EventBinding(GameEventDefines.Manager_NewLabel_Change)]
    [EventBinding(GameEventDefines.Manager_Lv_Change)]
    private void OnNeedRefreshRed(BaseEventArgs args)
    {
        UpdateRedDot();
    }
}
