/*
 * Pairs the dressed-gear card with the newly built one in one window. Both card controllers are
 * created with the window, bound to their objects in OnAwake without waiting, and destroyed with
 * it.
 */
using ET;
using Dortario.Framework;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIGearCompare)]
public class UIGearCompareWindow : UIWindow
{
    [UIViewBinding] private uiUIGearCompareWindow ui;

    private CurGearItem uiCurGearItem = new CurGearItem();
    private BuildGearItem uiBuildGearItem = new BuildGearItem();

    protected override async ETTask OnAwake()
    {
        uiCurGearItem.Awake(ui.uiCurGearItem).Coroutine();
        uiBuildGearItem.Awake(ui.uiBuildGearItem).Coroutine();
    }

    protected override void OnDestroy()
    {
        uiCurGearItem.Destroy();
        uiBuildGearItem.Destroy();
    }

    public void InitView(GearInfo curGearInfo, GearInfo buildGearInfo)
    {
        int slotId = BlueprintCfgHelper.GetSlotIdByGearId(buildGearInfo.GearId);
        bool isExistGearInSlot = GameEntity.DataCtrl.Blueprint.IsExistGearInSlot(slotId);

        ui.uiCurGearItem.SetActive(isExistGearInSlot);
        ui.uiBuildGearItem.SetActive(true);

        // The slot is looked up from the built gear. When it is empty, the current card stays
        // hidden and curGearInfo goes unused.
        if (isExistGearInSlot)
        {
            uiCurGearItem.InitView(curGearInfo);
        }
        uiBuildGearItem.InitView(buildGearInfo);
    }
}
