/*
 * Hosts the gear screen by awakening four child elements against bound objects and destroying them
 * with the window. Each show may open the instruction window, then rebuilds all blueprints,
 * refreshes the divine stone counter, awaits the dressed-gear refresh and prepares the bag. Hiding
 * clears the new markers, and props-count events for divine stones refresh the counter.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIGearWindow)]
public class UIGearWindow : UIWindow
{
    #region Ui组件

    [UIViewBinding] 
    uiUIGearWindow ui;

    #endregion

    #region 变量

    private UIWeaponShopLvItem uiUIWeaponShopLvItem = new UIWeaponShopLvItem();
    private UIGearIncomeAdditionItem uiUIGearIncomeAdditionItem = new UIGearIncomeAdditionItem();
    private UIDressedGearsItem uiUIDressedGearsItem = new UIDressedGearsItem();
    private UIGearBagItem uiUIGearBagItem = new UIGearBagItem();
    #endregion

    #region 界面按钮及回调

    #endregion

    
    protected override async ETTask OnAwake()
    {
        // While the MakeEquipment guide group is incomplete, the flag is set here so that the
        // check in OnBeforeShow skips the instruction window.
        if (!GameEntity.DataCtrl.Guide.IsGroupComplete(GuideNodeGroup.MakeEquipment))
        {
            GameEntity.DataCtrl.Blueprint.HasOpenedInstructionFlag = true;
        }

        // Each child is awaited before the next starts, so they come up in this order. The income
        // item is given the GameObject behind its bound Image.
        await uiUIWeaponShopLvItem.Awake(ui.UIWeaponShopLvItem.gameObject, this);
        await uiUIGearIncomeAdditionItem.Awake(ui.UIGearIncomeAdditionItem.gameObject, this);
        await uiUIDressedGearsItem.Awake(ui.uiUIDressedGearsItem, this);
        await uiUIGearBagItem.Awake(ui.uiUIGearBagItem, this);
        // Registers the stone counter as the destination for divine stone fly animations.
        GameEntity.FlyAnim.SetAnimTarget(AnimTargetEnum.DivineStone, ui.StoneCount);
    }

    protected override void OnDestroy()
    {
        uiUIWeaponShopLvItem.Destroy();
        uiUIGearIncomeAdditionItem.Destroy();
        uiUIDressedGearsItem.Destroy();
        uiUIGearBagItem.Destroy();
    }

    

    protected override async ETTask OnBeforeShow(object[] args)
    {
        if (!GameEntity.DataCtrl.Blueprint.HasOpenedInstructionFlag)
        {
            GameEntity.UICtrl.OpenWindow<UIGearInstructionWindow>();
        }

        GameEntity.Blueprint.BuildAllDirBlueprint(false);
        UpdateStoneCount();
        await uiUIDressedGearsItem.RefreshUI();
        uiUIGearBagItem.OnBeforeShow();
    }

    protected override async ETTask OnAfterHide()
    {
        GameEntity.Blueprint.ClearPrintNewAndGearNew();
        uiUIGearBagItem.CheckHideFinger();
    }
    
    public void SetBagTab(BagSelectTab tab, bool isShowFiger = false)
    {
        uiUIGearBagItem.SetSelectTab(tab, isShowFiger);
    }

    void UpdateStoneCount()
    {
        // Below level 100 the counter is left as it is. From level 100 up it is shown with the
        // backpack count.
        if (GameEntity.DataCtrl.Blueprint.GetLv() >= 100)
        {
            ui.StoneCount.SetActive(true);
            var num = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.DivineStone);
            ui.txtCount.SetCurrencyCountText(num);
        }
    }

    #region 建造动画

    public async ETTask PlayBuildAnim()
    {
        var firstAnim = "idle_02";
        ui.spineRole.Play(firstAnim, 0, false);
        await new WaitForSeconds(ui.spineRole.GetDuration(firstAnim));
        ui.spineRole.Play("idle_03", 0, true);
    }

    #endregion

    public GameObject Guide_GetGearItemByGearInfo(GearInfo gearInfo)
    {
        return uiUIGearBagItem.Guide_GetGearItemByGearInfo(gearInfo);
    }

    #region 事件处理
    [EventBinding(GameEventDefines.Event_GamePropsNumChanged)]
    void OnGamePropsNumChanged(BaseEventArgs args)
    {
        // A refresh happens only for the three-parameter event whose first value is the divine
        // stone's ID. Any other argument type or prop is ignored.
        var tempArgs = args as EventArgsThree<int, bool, double>;
        if (tempArgs is null)
            return;
        if (tempArgs.param1 != (int)PropsIdEnum.DivineStone)
            return;
        
        UpdateStoneCount();
    }
    #endregion
}
