/*
 * Shows the activity-terrain device tab button and keeps one badge current. A bouncing green arrow
 * appears when an unlocked device in the current scene has every prop for its next renovation
 * level. Otherwise a periodically shaking red dot appears when DeviceRenovateCfgHelper reports any
 * device can renovate, and otherwise a New mark. OnAwake records the arrow's rest position,
 * registers the button as the fly target for device-piece props and builds the paused red-dot
 * sequence before the first refresh. The arrow check also stores the chosen device id, which
 * OnClick passes on when opening the device tab.
 */
using Dortario.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIActMainDeviceItem : UIMainTabItemBase
{
    [UIViewBinding]
    private uiUIActMainDeviceItem ui;

    public override MainTabEnum Tab => MainTabEnum.Device_Act;

    protected override async ET.ETTask OnAwake()
    {
        base.OnAwake();
        // 获取升级所需箭头的初始位置
        curPos = ui.imgGreenArrow.rectTransform.anchoredPosition;
        ui.Btn.onClick.AddListener(OnClick);
        
        // Device-piece and random device-piece props fly to this button when collected.
        SetAnimTarget();
        // The sequence must exist before UpdateRedDot runs, because that call plays or pauses it.
        InitRedDotAnim();
        UpdateRedDot();
        // Runs after UpdateRedDot because it reads the isRedDotShow flag that call sets.
        UpdateNew();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    protected override void OnClick()
    {
        // A locked tab only shows the lock tip and does not switch tabs.
        if (!MainTabCfgHelper.IsTabUnlock(Tab))
        {
            GameEntity.TipCtrl.TabLockTip(Tab);
            return;
        }

        // Clicking while this tab is open toggles back to the terrain view. Otherwise the tab
        // opens with deviceId, which is the device picked by the last refresh, or -1 when none
        // qualified.
        if (GameEntity.MainTab.CurrentTab.Equals(Tab))
        {
            GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
        }
        else
        {
            GameEntity.MainTab.SetTab(MainTabEnum.Device_Act, deviceId);
        }
    }

    /// <summary>
    /// True whenever the arrow or the red dot is visible; UpdateNew reads it so the New mark
    /// appears only when neither is.
    /// </summary>
    private bool isRedDotShow = false;
    private bool isNewShow = false;
    private Sequence m_Sequence;

    /// <summary>
    /// Builds a looping shake: a 45 degree punch around Z over 1 second, then a 2.5 second rest,
    /// repeated forever. It stays paused until UpdateRedDot finds a renovatable device.
    /// </summary>
    private void InitRedDotAnim()
    {
        Transform tra = ui.imgRedDot.transform;
        tra.localEulerAngles = Vector3.zero;
        m_Sequence = DOTween.Sequence();
        m_Sequence.Append(tra.DOPunchRotation(Vector3.forward * 45, 1, 2));
        m_Sequence.AppendInterval(2.5f);
        m_Sequence.SetLoops(-1, LoopType.Yoyo);
        m_Sequence.Pause();
    }
    
    private void UpdateRedDot()
    {
        // Also writes deviceId as a side effect, which OnClick later uses.
        bool isNeedShowGreenArrow = CheckDeviceIsMaxUpgrade();
        ui.imgGreenArrow.SetActive(isNeedShowGreenArrow);
        ui.imgRedDot.SetActive( !isNeedShowGreenArrow);
        if (isNeedShowGreenArrow)
        {
            // The arrow counts as a shown badge here, so UpdateNew hides the New mark.
            isRedDotShow = true;
            SetGreenArrowAnim();
            return;
        }

        // Reached only when no device has all props for its next level; the red dot then follows
        // the renovation config's own check.
        isRedDotShow = DeviceRenovateCfgHelper.IsAnyDeviceCanRenovate();
        ui.imgRedDot.SetActive(isRedDotShow);
        if (isRedDotShow)
        {
            m_Sequence.Play();
        }
        else
        {
            m_Sequence.Pause();
        }
    }

    private void UpdateNew()
    {
        // Badges are exclusive: while the arrow or red dot is up, New stays hidden.
        if (isRedDotShow)
            isNewShow = false;
        else
            isNewShow = ActivityTerrainCfgHelper.IsAnyUnlockedDeviceHaveNew();
        ui.imgNew.SetActive(isNewShow);
    }

    private void SetAnimTarget()
    {
        int[] devicePieceIds = GamePropCfgHelper.GetPropsByGamePropsType(GamePropsTypeEnum.DevicePiece);
        foreach (var propId in devicePieceIds)
        {
            GameEntity.FlyAnim.SetAnimTarget(propId, ui.Btn.transform);
        }
        
        int[] randomDevicePieceIds = GamePropCfgHelper.GetPropsByGamePropsType(GamePropsTypeEnum.RandomDevicePiece);
        foreach (var propId in randomDevicePieceIds)
        {
            GameEntity.FlyAnim.SetAnimTarget(propId, ui.Btn.transform);
        }
    }

    /// <summary>
    /// -1 means no device currently qualifies for the arrow.
    /// </summary>
    private int deviceId = -1;

    /// <summary>
    /// 检查设备是可升级,并赋值最大可升级的设备ID
    /// </summary>
    /// <returns></returns>
    private bool CheckDeviceIsMaxUpgrade()
    {
        deviceId = GetMaxUpgradeDeviceId();
        if (deviceId == -1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 获取可升级且收益变化最大的设备ID
    /// </summary>
    /// <returns></returns>
    private int GetMaxUpgradeDeviceId()
    {
        // 当前场景中解锁设备
        List<int> unlockDeviceIdList = DeviceCfgHelper.GetAllDeviceIdInTerrain(GameEntity.DataCtrl.TerrainData.CurrentScene)
            .Where(x => GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(GameEntity.DataCtrl.TerrainData.CurrentScene, x))
            .ToList();
        // Empty when the current scene has no unlocked devices, which leaves no arrow.
        if (unlockDeviceIdList == null || unlockDeviceIdList.Count == 0)
            return -1;

        // 至少有一个设备可升级才行
        if (!IsAllDeviceCanUP(unlockDeviceIdList))
            return -1;

        // 可升级且变化最大的设备
        unlockDeviceIdList.Sort(SortUnlockDevice);
        // Takes the first upgradable device in sorted order. List.Find returns 0 when nothing
        // matches, so the next line re-checks the id and also rejects a device at max renovation
        // level.
        int deviceId = unlockDeviceIdList.Find(IsDeviceUpgrade);
        if (!IsDeviceUpgrade(deviceId) || DeviceRenovateCfgHelper.IsDeviceRenovateLvMax(deviceId))
            return -1;

        return deviceId;
    }

    /// <summary>
    /// Orders devices for the arrow, largest value first. Two upgradable devices compare their
    /// upgrade income change, and two non-upgradable ones compare current Profit. A mixed pair
    /// compares one device's change against the other's Profit. For example, upgradable x with a
    /// change of 50 and non-upgradable y with Profit 30 returns -1, so x sorts first.
    /// </summary>
    private int SortUnlockDevice(int x, int y)
    {
        bool isDeviceXUpgrade = IsDeviceUpgrade(x);
        bool isDeviceYUpgrade = IsDeviceUpgrade(y);
        if (isDeviceXUpgrade && isDeviceYUpgrade)
        {
            if (GetUpgradeIncome(x) >= GetUpgradeIncome(y))
                return -1;
            return 1;    
        }
        else if (isDeviceXUpgrade && !isDeviceYUpgrade)
        {
            if (GetUpgradeIncome(x) >= GameEntity.Device.GetDeviceById(y).Profit)
                return -1;
            return 1; 
        }
        else if (isDeviceYUpgrade && !isDeviceXUpgrade)
        {
            if (GetUpgradeIncome(y) >= GameEntity.Device.GetDeviceById(x).Profit)
                return 1;
            return -1; 
        }
        else
        {
            if (GameEntity.Device.GetDeviceById(x).Profit >= GameEntity.Device.GetDeviceById(y).Profit)
                return -1;
            return 1;
        }
    }

    /// <summary>
    /// 检查设备是否可升级
    /// </summary>
    /// <returns></returns>
    private bool IsDeviceUpgrade(int deviceId)
    {
        // A device at max renovation level never counts as upgradable, whatever props are held.
        if (DeviceRenovateCfgHelper.IsDeviceRenovateLvMax(deviceId))
            return false;

        // Requirements are looked up for the device's current renovation level, and propIDs and
        // needNumList are read as parallel arrays, index by index.
        var (propIDs, needNumList) = DeviceRenovateCfgHelper.GetDeviceRenovateNeedProps(deviceId,
            GameEntity.DataCtrl.ActivityTerrain.GetDeviceRenovateLv(deviceId));
        for (int i = 0; i < propIDs.Length; i++)
        {
            // One short prop is enough to make the device not upgradable.
            if (GameEntity.BackpackCtrl.GetPropsCount(propIDs[i], true) < needNumList[i])
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 检查是否有任一设备可升级
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    private bool IsAllDeviceCanUP(List<int> list)
    {
        // Returns at the first upgradable device; an empty list gives false.
        for (int i = 0; i < list.Count; i++)
        {
            if (IsDeviceUpgrade(list[i]))
                return true;
        }

        return false;
    }

    /// <summary>
    /// 检查设备升级变化值
    /// </summary>
    /// <param name="deviceId"></param>
    /// <returns></returns>
    private double GetUpgradeIncome(int deviceId)
    {
        // The next renovation level's multiplier is applied to DeviceCfgHelper's profit for the
        // device's level in the current terrain.
        int RenovateLv = GameEntity.DataCtrl.ActivityTerrain.GetDeviceRenovateLv(deviceId);
        double IncomeMultiplier = DeviceRenovateCfgHelper.GetDeviceRenovateIncomeMultiplier(deviceId, RenovateLv + 1);
        double curDeviceProfit = DeviceCfgHelper.GetDeviceProfitActivityIngoneMultiple(deviceId,
                                     GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(
                                         GameEntity.Terrain.CurrentTerrainId, deviceId)) *
                                 IncomeMultiplier;
        // The absolute gap between the device's live Profit and that projected profit; for
        // example, Profit 100 and a projected 130 give 30.
        return Math.Abs(GameEntity.Device.GetDeviceById(deviceId).Profit - curDeviceProfit);
    }

    private Tweener arrowTweener;

    private Vector2 curPos;

    /// <summary>
    /// 启动循环动画
    /// </summary>
    private void SetGreenArrowAnim()
    {
        // Kills any running arrow tween first, so repeated refreshes do not stack tweens on the
        // same RectTransform.
        if (arrowTweener != null)
        {
            arrowTweener.Kill();
            arrowTweener = null;
        }

        // Resets to the stored rest position, then bobs 18 units up and back every 0.7 seconds
        // without end.
        ui.imgGreenArrow.rectTransform.anchoredPosition = curPos;
        arrowTweener = ui.imgGreenArrow.rectTransform.DOAnchorPosY(curPos.y + 18, 0.7f)
            .SetLoops(-1, LoopType.Yoyo) // 设置无限循环，类型为Yoyo
            .Play();
    }

    /// <summary>
    /// 刷新红点
    /// </summary>
    /// <param name="args"></param>
    [EventBinding(GameEventDefines.Event_OnDeviceBuild)]
    [EventBinding(GameEventDefines.DeviceRenovate_LvChange)]
    [EventBinding(GameEventDefines.Event_DevicePieceNumChanged)]
    [EventBinding(GameEventDefines.Event_UpgradePropNumChange)]
    [EventBinding(GameEventDefines.ActivityTerrain_DeviceHaveNew_Change)]
    private void OnNeedUpdateRedDot(BaseEventArgs args)
    {
        // Events that arrive outside the activity terrain are ignored, so the badges keep their
        // last state.
        if(!GameEntity.Terrain.IsActivityTerrain) return;
        
        UpdateRedDot();
        UpdateNew();
    }
}
