/*
 * Exposes gear building to the rest of the game: a manual single build, start and stop for the
 * AutoBuildGear state machine it creates, and the checks and UI steps that machine calls back
 * into. Gear that passes is compared with the gear worn in the same slot, but only while the
 * GearBag tab is open. Otherwise the gear is cached and "Blueprint_AutoBuildGoodGear" is raised,
 * and the parameterless TryShowUIGearCompareWindow opens it later. EndBuild raises the event the
 * state machine waits on between gear.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.PB;

public class AutoBuildGearCtrl : BaseCtrl
{
    /// <summary>
    /// GearInfo is a struct, since it is wrapped in Nullable, so this holds a copy; only one gear
    /// is cached and a later one replaces an earlier one.
    /// </summary>
    private GearInfo? cachedBuildGearInfo = null;

    /// <summary>
    /// 是否正在打造神器
    /// </summary>
    private bool m_isBuilding = false;
    /// <summary>
    /// Raises "Blueprint_IsBuilding_ValueChange" only on an actual change; PlayBuildAnim sets it
    /// true, and it is cleared after each manual build or auto batch.
    /// </summary>
    public bool IsBuilding
    {
        get { return m_isBuilding; }
        set
        {
            if (!m_isBuilding.Equals(value))
            { 
                m_isBuilding = value;
                GameEntity.EventCtrl.TriggerEvent("Blueprint_IsBuilding_ValueChange");
            } 
        }
    }

    /// <summary>
    /// 自动打造神器时间，大于0才打造，小于0只能手动打造
    /// </summary>
    public bool HaveAutoBuildTime
    {
        get 
        {
            // Compares points in time, not a duration: true while the current game time is earlier
            // than the end time stored in the blueprint data.
            DateTime endTime = GameEntity.DataCtrl.Blueprint.GetAutoBuildEndTime();
            return GameEntity.DateTime.Now < endTime;
        }
    }

    /// <summary>
    /// 打造用的 状态机
    /// </summary>
    public AutoBuildGear AutoBuildGear { get;private set; } = new AutoBuildGear();


    public async ETTask PlayBuildAnim()
    {
        IsBuilding = true;
        // Expects UIGearWindow to be open, since its animation is awaited directly.
        var window = GameEntity.UICtrl.GetOpenWindow<UIGearWindow>();
        await window.PlayBuildAnim();
    }

    /// <summary>
    /// Manual build: unlike the automatic path, it neither checks the settings nor raises the end
    /// event, and it clears IsBuilding right after showing or caching the gear.
    /// </summary>
    public async ETTask BuildOnce()
    {
        await PlayBuildAnim();
        GearInfo gearInfo = GameEntity.Blueprint.BuildOneRandomBlueprint();
        GameEntity.AutoBuildGear.TryShowUIGearCompareWindow(gearInfo);

        IsBuilding = false;
    }

    public void StartAutoBuild()
    {
        AutoBuildGear.StartAutoBuild();
    }

    public void EndAutoBuild()
    {
        AutoBuildGear.EndAutoBuild();
    }

    /// <summary>
    /// Quality must be at least the minimum. With the income rule on, the gear also needs a
    /// strictly higher IncomeAdditionPercent than the gear worn in its slot, so 12 against a worn
    /// 12 fails; an empty slot passes the income check.
    /// </summary>
    public bool IsGearMeetAutoBuildSettings(GearInfo gearInfo)
    {
        EquipQuality minimumQuality = GameEntity.AutoBuildGear.AutoBuildGear.GetMinimumGearQuality();
        bool isMetQuality = gearInfo.Quality >= minimumQuality;

        bool isMetIncome = true;
        bool needHigherIncomeGear = GameEntity.AutoBuildGear.AutoBuildGear.IsNeedHigherIncomeGear();
        if (needHigherIncomeGear)
        {
            int slod = BlueprintCfgHelper.GetSlotIdByGearId(gearInfo.GearId);
            // The out value is only compared once IsExistGearInSlot confirms the slot holds gear.
            GameEntity.DataCtrl.Blueprint.TryGetGearInfoBySlotId(slod, out GearInfo curDressGear);
            if (GameEntity.DataCtrl.Blueprint.IsExistGearInSlot(slod))
            {
                isMetIncome = gearInfo.IncomeAdditionPercent > curDressGear.IncomeAdditionPercent;
            }
        }

        return isMetQuality && isMetIncome;
    }

    public void BuildEndAndDecomposeGear(GearInfo gearInfo)
    {
        // The state machine calls this for rejected gear; EndBuild then tells it to move on.
        GameEntity.Blueprint.DecomposePropByGearInfo(gearInfo);
        EndBuild();
    }

    public void EndBuild()
    {
        GameEntity.EventCtrl.TriggerEvent("Blueprint_OnceAutoBuildEnd");
    }

    public void TryShowUIGearCompareWindow(GearInfo gearInfo)
    {
        if (GameEntity.MainTab.CurrentTab == MainTabEnum.GearBag)
        {
            int slot = BlueprintCfgHelper.GetSlotIdByGearId(gearInfo.GearId);
            GameEntity.DataCtrl.Blueprint.TryGetGearInfoBySlotId(slot, out GearInfo curDressGear);
            GameEntity.UICtrl.OpenWindow<UIGearCompareWindow>((win) => { win.InitView(curDressGear, gearInfo); });
            return;
        }

        // Cached instead of opening the window on another tab; the event lets listeners react to
        // good gear that is waiting.
        cachedBuildGearInfo = gearInfo;
        GameEntity.EventCtrl.TriggerEvent("Blueprint_AutoBuildGoodGear");
    }

    // 由于主角要转头，会导致UI界面关闭
    // 所以需要在回到 神器展示界面 的那一刹那，主动打开神器比较界面
    public void TryShowUIGearCompareWindow()
    {
        // Both guards leave the cache intact so a later tab switch can retry; the cache is cleared
        // just before the window opens.
        if (!cachedBuildGearInfo.HasValue) {return;}
        if(GameEntity.MainTab.CurrentTab != MainTabEnum.GearBag) { return; }
        GearInfo gearInfo = cachedBuildGearInfo.Value;
        cachedBuildGearInfo = null;

        int slot = BlueprintCfgHelper.GetSlotIdByGearId(gearInfo.GearId);
        GameEntity.DataCtrl.Blueprint.TryGetGearInfoBySlotId(slot, out GearInfo curDressGear);
        GameEntity.UICtrl.OpenWindow<UIGearCompareWindow>((win) => { win.InitView(curDressGear, gearInfo); });
    }

    /// <summary>
    /// True while a good gear is cached and not yet shown.
    /// </summary>
    public bool HaveGoodGear()
    {
        return cachedBuildGearInfo.HasValue;
    }
}
