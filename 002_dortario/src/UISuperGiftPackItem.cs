/*
 * Fills one reward cell of a super gift pack from an ItemPropInfo. The info type picks which child
 * nodes of the bound ui are shown and how they are filled. A plain prop shows a name, icon and
 * count. A device shows its renovation level and income multiplier before and after the reward
 * pieces. A rare or epic manager shows a card with its level and buff multiplier. The device and
 * manager paths also fill a shared piece progress bar, comparing the backpack count with the
 * pieces needed, and set the piece icon.
 */
using Dortario.Framework;
using UnityEngine;

public class UISuperGiftPackItem : UIElement
{
    [UIViewBinding]
    private uiUISuperGiftPackItem ui;

    /// <summary>
    /// Set first in InitView. SetCommond and SetPropIconPath read it, so they work only after that
    /// assignment.
    /// </summary>
    private UIActivitySuperGiftPackWindow.ItemPropInfo info;

    protected override async ET.ETTask OnAwake()
    {
    }


    protected override void OnDestroy()
    {
    }

    public void InitView(UIActivitySuperGiftPackWindow.ItemPropInfo info)
    {
        this.info = info;
        // Any type not listed in the switch leaves the nodes as they were.
        switch (info.type)
        {
            case UIActivitySuperGiftPackWindow.ItemPropType.None:
                ShowEmpty();
                break;
            case UIActivitySuperGiftPackWindow.ItemPropType.Prop:
                InitPropNode();
                break;
            case UIActivitySuperGiftPackWindow.ItemPropType.Device:
                InitDeviceNode();
                break;
            case UIActivitySuperGiftPackWindow.ItemPropType.RareMgr:
                InitRareManagerNode();
                break;
            case UIActivitySuperGiftPackWindow.ItemPropType.EpicMgr:
                InitEpicManagetNode();
                break;
        }
    }

    /// <summary>
    /// After the normal fill, hides ManagerDeviceNode, darkens the income background and shrinks
    /// the whole cell to 0.8. The passed scale is applied only to PropCount.
    /// </summary>
    public void InitView(UIActivitySuperGiftPackWindow.ItemPropInfo info, Vector3 scale)
    {
        InitView(info);
        ui.ManagerDeviceNode.SetActive(false);
        ui.IncomeNodeBg.SetColor(new Color(0, 0, 0, 0.4f));
        ui.gameObject.transform.localScale = Vector3.one * 0.8f;
        ui.PropCount.transform.localScale = scale;
    }

    private void InitPropNode()
    {
        ui.IncomeNode.SetActive(false);
        ui.ManagerNode.SetActive(false);
        ui.PropNode.SetActive(true);
        ui.DeviceNode.SetActive(false);
        ui.CommondNode.SetActive(false);
        ui.PropName.SetTextID(GamePropCfgHelper.GetPropName(info.propId));
        ui.PropIcon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(info.propId));
        ui.PropCount.SetText("x" + UnitUtils.ConvertCurrencyFormat(info.rewardCount));
    }

    private void InitEpicManagetNode()
    {
        // Epic card: SkillIconBg is shown and SkillIconBg2 (which holds SkillIcon) is hidden, the
        // reverse of the rare card.
        ui.IncomeNode.SetActive(true);
        ui.ManagerNode.SetActive(true);
        ui.PropNode.SetActive(false);
        ui.DeviceNode.SetActive(false);
        ui.CommondNode.SetActive(true);
        ui.ManagerDeviceNode.SetActive(false);
        ui.SkillIconBg2.SetActive(false);
        ui.SkillIconBg.SetActive(true);
        ui.AutoIcon.SetActive(false);
        Data_Manager mgrCfg = ManagerCfgHelper.GetManagerCfg(info.propId);
        ui.RewardCount.SetText("x" + UnitUtils.ConvertCurrencyFormat(info.rewardCount));
        ui.ManagerBg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Manager/Common/Img_Activity1_MgrCard1.png");
        ui.UpNodeBg.SetColor(ColorUtils.HexToColor("41D853"));
        ui.SkillName.SetTextID(mgrCfg.skillName);
        ui.SkillName.SetColor(ColorUtils.HexToColor("0C6D15"));
        ui.SkillIconBg.SetSpritePath(mgrCfg.skillsIconPath);
        ui.ManagerIcon.SetSpritePath(mgrCfg.iconPath);
        ui.ManagerName.SetTextID(mgrCfg.managerName);
        ui.ManagerMask.SetColor(ColorUtils.HexToColor("E765FF"));
        var level = GameEntity.DataCtrl.Manager.GetManagerLv(info.propId);
        // A level of 0 is shown as 1, and that 1 is also used for the multiplier and upgrade
        // lookups.
        level = level == 0 ? 1 : level;
        // The level reached after adding rewardCount pieces, which is shown as the next level.
        var beforeLevel = ManagerCfgHelper.GetLvIfAddSomePiece(info.propId, (int)info.rewardCount);
        // Manager type 3 gets the time icon; every other type gets the elevator or coin-up icon.
        if (mgrCfg.managerType == 3)
            ui.IcomeSkillIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/UpgradeWindow/Icon_Time.png");
        else
            ui.IcomeSkillIcon.SetDynamicIconPath(ManagerCfgHelper.IsElevatorManager(info.propId)
                ? DynamicImageEnum.Elevator : DynamicImageEnum.CoinUp);
        SetCommond(level, beforeLevel);
        SetPropIconPath();
    }

    private void InitRareManagerNode()
    {
        ui.IncomeNode.SetActive(true);
        ui.ManagerNode.SetActive(true);
        ui.CommondNode.SetActive(true);
        ui.PropNode.SetActive(false);
        ui.SkillIconBg.SetActive(false);
        ui.SkillIconBg2.SetActive(true);
        ui.DeviceNode.SetActive(false);
        Data_Manager mgrCfg = ManagerCfgHelper.GetManagerCfg(info.propId);
        ui.RewardCount.SetText("x" + UnitUtils.ConvertCurrencyFormat(info.rewardCount));
        var level = GameEntity.DataCtrl.Manager.GetManagerLv(info.propId);
        level = level == 0 ? 1 : level;
        var beforelevel = ManagerCfgHelper.GetLvIfAddSomePiece(info.propId, (int)info.rewardCount);
        // Example: with autoLevel 5, current level 3 and level 6 after the pieces, the auto icon
        // shows; at current level 5 it stays hidden.
        var needIcon = level < mgrCfg.autoLevel && beforelevel >= mgrCfg.autoLevel; //当前等级小于解锁自动的等级 并 附加碎片后的等级大于了等于解锁自动的等级
        ui.ManagerDeviceNode.SetActive(needIcon);
        ui.AutoIcon.SetActive(needIcon);
        ui.ManagerBg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Manager/Common/Img_Activity1_MgrCard2.png");
        ui.UpNodeBg.SetColor(ColorUtils.HexToColor("BBDCEF"));
        var deviceCfg = DeviceCfgHelper.GetProductCfgByDeviceId(mgrCfg.correspondDeviceID);
        ui.SkillName.SetTextID(mgrCfg.skillName);
        ui.SkillIcon.SetSpritePath(mgrCfg.skillsIconPath);
        ui.ManagerIcon.SetSpritePath(mgrCfg.iconPath);
        ui.ManagerName.SetTextID(mgrCfg.managerName);
        ui.ManagerMask.SetColor(ColorUtils.HexToColor("39C5FF"));
        ui.IcomeSkillIcon.SetDynamicIconPath(ManagerCfgHelper.IsElevatorManager(info.propId)
            ? DynamicImageEnum.Elevator : DynamicImageEnum.CoinUp);
        SetCommond(level, beforelevel);
        SetPropIconPath();
    }

    private void InitDeviceNode()
    {
        ui.IncomeNode.SetActive(true);
        ui.ManagerNode.SetActive(false);
        ui.DeviceNode.SetActive(true);
        ui.CommondNode.SetActive(true);
        ui.PropNode.SetActive(false);
        // param[0] is used as the device id, so an empty params array throws here.
        int[] param = GamePropCfgHelper.GetPropParams(info.propId);
        var deviceCfg = DeviceCfgHelper.GetProductCfgByDeviceId(param[0]);
        ui.DeviceName.SetTextID(deviceCfg.Name());
        ui.DeviceIcon.SetSpritePath(deviceCfg.IconPath());
        int lv = GameEntity.DataCtrl.ActivityTerrain.GetDeviceRenovateLv(param[0]);
        ui.RewardCount.SetText("x" + UnitUtils.ConvertCurrencyFormat(info.rewardCount));
        lv = lv == 0 ? 1 : lv;
        // Level the device would reach once the reward pieces are added, shown as the next level.
        var targetLv = DeviceRenovateCfgHelper.GetDeviceRenovateTargetLvAfterGetPiece(param[0], info.rewardCount);
        ui.ManagerCurLv.SetText($"Lv.{lv}");
        ui.ManagerNextLv.SetText($"Lv.{targetLv}");
        ui.IcomeSkillIcon.SetDynamicIconPath(DynamicImageEnum.Coin);
        ui.IncomeCurLv.SetText("x" + UnitUtils.ConvertCurrencyFormat(DeviceRenovateCfgHelper.GetDeviceRenovateIncomeMultiplier(param[0], lv)));
        ui.IncomeNextLv.SetText("x" + UnitUtils.ConvertCurrencyFormat(DeviceRenovateCfgHelper.GetDeviceRenovateIncomeMultiplier(param[0], targetLv)));
        var mathsGem = GameEntity.BackpackCtrl.GetPropsCount(info.propId, true);
        var (needPropIds, pieceDevice) = DeviceRenovateCfgHelper.GetDeviceRenovateNeedProps(param[0], lv);
        // If no props are required, the need is 0 and the quotient is 1, so the bar is full.
        // Example: 12 owned of 20 needed gives 0.6 and a width of 167.4.
        var needPieceDevice = needPropIds.Length == 0 || pieceDevice.Length == 0 ? 0 : (float)pieceDevice[0];
        var quotient = needPropIds.Length == 0 || pieceDevice.Length == 0 ? 1 : (float)mathsGem / needPieceDevice;
        quotient = Mathf.Clamp01(quotient);
        // A full bar is 279 units wide and the height stays 34. The width is set on the
        // RectMask2D, which clips the fill image.
        ui.ProgressBar.rectTransform.sizeDelta = new Vector2(279f * quotient, 34f);
        ui.PieceNum.SetText($"{mathsGem}/{needPieceDevice}");
        // The upgrade arrow shows once owned ≥ needed, so it is always on when the need is 0.
        ui.upgradeArrow.SetActive(mathsGem >= needPieceDevice);
        SetPropIconPath();
    }

    //公共的设置
    private void SetCommond(int curLv, int nextLv)
    {
        ui.ManagerCurLv.SetText($"Lv.{curLv}");
        ui.ManagerNextLv.SetText($"Lv.{nextLv}");
        ui.IncomeCurLv.SetText("x" + UnitUtils.ConvertCurrencyFormat(ManagerCfgHelper.GetBuffMultuplier(info.propId, curLv)));
        ui.IncomeNextLv.SetText("x" + UnitUtils.ConvertCurrencyFormat(ManagerCfgHelper.GetBuffMultuplier(info.propId, nextLv)));
        var mathsGem = GameEntity.BackpackCtrl.GetPropsCount(info.propId, true);
        // Pieces needed to upgrade from the current level. A negative value is clamped to 0, which
        // gives a full bar and shows the arrow.
        var needGem = ManagerCfgHelper.GetManagerUpgradeCfg(info.propId, curLv).CardNum2Upgrade;
        needGem = Mathf.Max(0, needGem);
        // Example: 5 owned of 10 needed gives 0.5, then 139.5 units of width.
        var quotient = needGem == 0 ? 1f : (float)mathsGem / needGem;
        quotient = Mathf.Clamp01(quotient);
        ui.ProgressBar.rectTransform.sizeDelta = new Vector2(279f * quotient, 34f);
        ui.PieceNum.SetText($"{mathsGem}/{needGem}");
        ui.upgradeArrow.SetActive(mathsGem >= needGem);
    }

    //通用设置收集图像路径
    private void SetPropIconPath()
    {
        string path = "";
        // Only Device, RareMgr and EpicMgr set a path; any other type keeps the initial value.
        switch (info.type)
        {
            case UIActivitySuperGiftPackWindow.ItemPropType.Device:
                path = ActivityTerrainCfgHelper.GetCurDevicePieceIconPath();
                break;
            case UIActivitySuperGiftPackWindow.ItemPropType.RareMgr:
            case UIActivitySuperGiftPackWindow.ItemPropType.EpicMgr:
                path = ActivityTerrainCfgHelper.GetCurManagerPieceIconPath();
                break;
        }

        // The same piece icon is used on the income row and on the progress bar.
        ui.IncomeIcon.SetSpritePath(path);
        ui.PieceImg.SetSpritePath(path);
    }

    public void ShowEmpty()
    {
        // Hides the five top-level nodes; nodes inside them, such as ManagerDeviceNode, are hidden
        // along with their parent.
        ui.IncomeNode.SetActive(false);
        ui.DeviceNode.SetActive(false);
        ui.ManagerNode.SetActive(false);
        ui.PropNode.SetActive(false);
        ui.CommondNode.SetActive(false);
    }
}
