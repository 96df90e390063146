/*
 * Renders one reward card of an activity gift pack in one of four layouts, chosen by the item
 * type: a plain prop, a rare manager, an epic manager or a device. InitView stores the item info
 * and its prop detail, then calls the builder for that type. Each builder toggles which child
 * nodes are visible and fills icons and texts from config helpers. Manager and device cards also
 * draw a piece-collection bar that compares the backpack count with the next upgrade's
 * requirement, and they set a piece icon. TryGetRewardPropId and PlayAnim read the stored detail
 * and start the spine reveal after setup.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class FlyRewardItemInActivity : UIElement
{
    [UIViewBinding] private uiFlyRewardItemInActivity ui;
    private UIActivitySuperGiftPackWindow.ItemPropInfo info;
    private BasePropDetail detail;
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(UIActivitySuperGiftPackWindow.ItemPropInfo info, BasePropDetail detail)
    {
        this.info = info;
        this.detail = detail;
        // Types outside these four cases build no layout, so node visibility stays as it already
        // was.
        switch (info.type)
        {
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
    /// The prop layout shows only PropNode and has no progress bar. Its count uses 0 decimal
    /// places, while the other layouts use 2.
    /// </summary>
    private void InitPropNode()
    {
        ui.IncomeNode.SetActive(false);
        ui.ManagerNode.SetActive(false);
        ui.PropNode.SetActive(true);
        ui.DeviceNode.SetActive(false);
        ui.CommondNode.SetActive(false);
        ui.PropIcon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(info.propId));
        ui.PropCount.SetText("x"+UnitUtils.ConvertCurrencyFormat(info.rewardCount,0,false,false));
    }

    //史诗管理器
    private void InitEpicManagetNode()
    {
        // The epic layout shows the SkillIconBg frame and puts the skill icon into it. The rare
        // layout does the reverse and writes into SkillIcon under SkillIconBg2.
        ui.IncomeNode.SetActive(true);
        ui.ManagerNode.SetActive(true);
        ui.PropNode.SetActive(false);
        ui.DeviceNode.SetActive(false);
        ui.CommondNode.SetActive(true);
        ui.SkillIconBg2.SetActive(false);
        ui.SkillIconBg.SetActive(true);
        Data_Manager mgrConfig = ManagerCfgHelper.GetManagerCfg(info.propId);
        ui.RewardCount.SetText("x"+UnitUtils.ConvertCurrencyFormat(info.rewardCount,2,false,false));
        ui.ManagerBg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Manager/Common/Img_Activity1_MgrCard1.png");
        ui.UpNodeBg.SetColor(ColorUtils.HexToColor("41D853"));
        ui.SkillName.SetTextID(mgrConfig.skillName);
        ui.SkillName.SetColor(ColorUtils.HexToColor("0C6D15"));
        ui.SkillIconBg.SetSpritePath(mgrConfig.skillsIconPath);
        ui.ManagerIcon.SetSpritePath(mgrConfig.iconPath);
        ui.ManagerName.SetTextID(mgrConfig.managerName);
        var mgrId = info.propId;
        int curManagerLv = GameEntity.DataCtrl.Manager.GetManagerLv(mgrId);
        // A level of 0 becomes 1 so that SetCommond looks up the upgrade cost from level 1. For
        // example, 0 becomes 1 and 3 stays 3.
        curManagerLv = curManagerLv == 0 ? 1 : curManagerLv;
        SetCommond(curManagerLv);
        SetPropIconPath();
    }

    //稀有管理器
    private void InitRareManagerNode()
    {
        ui.IncomeNode.SetActive(true);
        ui.ManagerNode.SetActive(true);
        ui.CommondNode.SetActive(true);
        ui.PropNode.SetActive(false);
        ui.SkillIconBg.SetActive(false);
        ui.SkillIconBg2.SetActive(true);
        ui.DeviceNode.SetActive(false);
        Data_Manager mgrConfig = ManagerCfgHelper.GetManagerCfg(info.propId); 
        ui.RewardCount.SetText("x"+UnitUtils.ConvertCurrencyFormat(info.rewardCount,2,false,false));
        var mgrId = info.propId;
        int curManagerLv = GameEntity.DataCtrl.Manager.GetManagerLv(mgrId);
        curManagerLv = curManagerLv == 0 ? 1 : curManagerLv;
        // The rare card uses card background 2 and a pale blue header. It does not recolor
        // SkillName, so that text keeps whatever color it already had.
        ui.ManagerBg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Manager/Common/Img_Activity1_MgrCard2.png");
        ui.UpNodeBg.SetColor(ColorUtils.HexToColor("BBDCEF"));
        ui.SkillName.SetTextID(mgrConfig.skillName);
        ui.SkillIcon.SetSpritePath(mgrConfig.skillsIconPath);
        ui.ManagerIcon.SetSpritePath(mgrConfig.iconPath);
        ui.ManagerName.SetTextID(mgrConfig.managerName);
        SetCommond(curManagerLv);
        SetPropIconPath();
    }

    //建筑节点
    private void InitDeviceNode()
    {
        ui.IncomeNode.SetActive(true);
        ui.ManagerNode.SetActive(false);
        ui.DeviceNode.SetActive(true);
        ui.CommondNode.SetActive(true);
        ui.PropNode.SetActive(false);
        ui.SkillIconBg2.SetActive(false);
        // The first prop parameter is used as the device id. It selects the icon, the renovate
        // level, the manager whose skill name is shown and the renovate requirement.
        var paramArr = GamePropCfgHelper.GetPropParams(info.propId);
        var device = DeviceCfgHelper.GetProductCfgByDeviceId(paramArr[0]);
        ui.DeviceIcon.SetSpritePath(device.IconPath());
        int devLv = GameEntity.DataCtrl.ActivityTerrain.GetDeviceRenovateLv(paramArr[0]);
        ui.RewardCount.SetText("x"+UnitUtils.ConvertCurrencyFormat(info.rewardCount,2,false,false));
        ui.UpNodeBg.SetColor(ColorUtils.HexToColor("D2D8DB"));
        var cfg = ManagerCfgHelper.GetManagerCfgByDeviceId(paramArr[0]);
        ui.SkillName.SetTextID(cfg.skillName);
        ui.SkillName.SetColor(ColorUtils.HexToColor("583B1B"));
        ui.SkillIconBg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/MainWindow/Icon_Activity1_Main_Dev.png");
        // Applies the same floor as the manager cards, after the level is read and before the
        // renovate lookup uses it.
        devLv = devLv == 0 ? 1 : devLv;
        var ownCount = GameEntity.BackpackCtrl.GetPropsCount(info.propId, true);
        var csv = DeviceRenovateCfgHelper.GetDeviceRenovateNeedProps(paramArr[0], devLv);
        // Only Item2[0] is read as the required piece count. If either array is empty, the
        // requirement is 0, the bar is full and the upgrade arrow shows, because any owned count
        // is at least 0.
        float maxNum = csv.Item1.Length == 0 || csv.Item2.Length == 0 ? 0 : (float)csv.Item2[0];
        // Example: 30 owned of 120 needed gives 0.25, which is a bar 69.75 wide. Owning 150 gives
        // 1.25, which is clamped to 1.
        float progress = csv.Item1.Length == 0 || csv.Item2.Length == 0 ? 1 : (float)ownCount / maxNum;
        progress = Mathf.Clamp01(progress);
        // Sets the mask's width to 279 times the progress at a fixed height of 34, so the mask
        // reveals that share of the bar.
        ui.ProgressBar.rectTransform.sizeDelta = new Vector2(279 * progress, 34);
        ui.PieceNum.SetText($"{ownCount}/{maxNum}");
        ui.upgradeArrow.SetActive(ownCount >= maxNum);
        SetPropIconPath();
    }

    /// <summary>
    /// Applies the same bar logic to manager cards, using the card count needed to upgrade from
    /// curLv.
    /// </summary>
    private void SetCommond(int curLv)
    {
        var curCount = GameEntity.BackpackCtrl.GetPropsCount(info.propId, true);
        var nextLvNeedCount = ManagerCfgHelper.GetManagerUpgradeCfg(info.propId, curLv).CardNum2Upgrade;
        // Negative requirements are raised to 0, and a requirement of 0 means a full bar and a
        // visible arrow. For example, 5 owned of 20 needed gives 0.25.
        nextLvNeedCount = Mathf.Max(0,nextLvNeedCount);
        var progress = nextLvNeedCount == 0 ? 1 : (float)curCount / nextLvNeedCount;
        progress = Mathf.Clamp01(progress);
        ui.ProgressBar.rectTransform.sizeDelta = new Vector2(279 * progress, 34);
        ui.PieceNum.SetText($"{curCount}/{nextLvNeedCount}");
        ui.upgradeArrow.SetActive(curCount >= nextLvNeedCount);
    }

    /// <summary>
    /// Picks the piece icon from the current activity terrain config: a device icon for device
    /// cards and a manager icon for both manager types. Only the device and manager builders call
    /// this method.
    /// </summary>
    private void SetPropIconPath()
    {
        string pieceIconPath = "";
        switch (info.type)
        {
            case UIActivitySuperGiftPackWindow.ItemPropType.Device:
                pieceIconPath = ActivityTerrainCfgHelper.GetCurDevicePieceIconPath();
                break;
            case UIActivitySuperGiftPackWindow.ItemPropType.RareMgr:
            case UIActivitySuperGiftPackWindow.ItemPropType.EpicMgr:
                pieceIconPath = ActivityTerrainCfgHelper.GetCurManagerPieceIconPath();
                break;
        }

        ui.PieceImg.SetSpritePath(pieceIconPath);
    }

    /// <summary>
    /// Returns the award id and count from the detail passed to InitView, or 0 and 0 when that
    /// detail was null.
    /// </summary>
    public void TryGetRewardPropId(out int propId, out double propCount)
    {
        if (detail == null)
        {
            propId = 0;
            propCount = 0;
            return;
        }
        propId = detail.AwardPropID;
        propCount = detail.AwardPropCount;
    }

    public void PlayAnim()
    {
        // this == null uses Unity's overloaded comparison, which is true once the component is
        // destroyed, so calling this on a destroyed card does nothing.
        if (this == null || gameObject == null)
        {
            return;
        }
        ui.SpineRewardShow.Play("start");
    }
}
