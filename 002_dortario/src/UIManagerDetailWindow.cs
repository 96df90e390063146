/*
 * Shows one manager's detail panel: profile, quality and piece progress at the top, skill and
 * multiplier range in the middle, and upgrade costs with the upgrade button at the bottom. Setting
 * ManagerID loads config and level data into shared fields and redraws every section, so the
 * components cached in OnAwake must already exist by then. The event handlers reread level and
 * piece data and redraw only the progress and button sections. Banner visibility is rechecked
 * separately, on piece and prop events. Tapping upgrade asks the manager system to upgrade, and a
 * refusal opens a shortage window for the same manager.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(113)]
public class UIManagerDetailWindow : UIWindow
{
    [UIViewBinding] ui.uiUIManagerDetailWindow ui = null;

    /// <summary>
    /// Profile card built and awaited in OnAwake on the #ManagerDirItem# child, then fed the
    /// manager ID each time the profile section redraws.
    /// </summary>
    UIManagerDirItem managerItemScript;
    /// <summary>
    /// Banner whose visibility CheckShowBanner controls; OnDestroy destroys it and sets it to null.
    /// </summary>
    UIManagerBanner managerBanner = null;

    Text2DOutline upgradeOutliner;
    Text2DOutline qualityOutline;
    RectTransform bgRTran;

    /// <summary>
    /// The ManagerID setter caches these values. OnNeedRefresh recomputes the level and piece
    /// values, but cfg and maxLv change only when ManagerID is set again.
    /// </summary>
    Data_Manager cfg;
    Data_ActivityTerrain terrCfg;
    int managerID;
    int curLv;
    int nextLv;
    int maxLv;
    int curPieceNum;
    int pieceNum2Upgrade;
    public int ManagerID
    {
        get { return managerID; }
        // Order matters here: cfg and maxLv come first, then nextLv, which feeds the piece cost,
        // and RefreshUI runs last once every field holds the new manager's values. A missing cfg
        // is logged, but the refresh still runs.
        set
        {
            managerID = value;
            cfg = ManagerCfgHelper.GetManagerCfg(value);
            if(cfg == null)
            {
                Debug.LogError(string.Format("经理ID = {0} 的cfg为null", managerID));
            }
            curLv = GameEntity.DataCtrl.Manager.GetManagerLv(managerID);
            maxLv = ManagerCfgHelper.GetManagerMaxLv(managerID);
            // nextLv stops at the cap, so cost lookups never ask for a level past maxLv. For
            // example, curLv 4 with maxLv 10 gives 5, and curLv 10 with maxLv 10 gives 10.
            nextLv = curLv + 1 > maxLv ? maxLv : curLv + 1;
            curPieceNum = GameEntity.DataCtrl.Manager.GetManagerPieceNum(managerID);
            pieceNum2Upgrade = ManagerCfgHelper.GetUpgradePieceNum(managerID, nextLv);
            RefreshUI();
        }
    }

    /// <summary>
    /// The backpack count of this prop is compared against the prop cost in RefreshBtnNode.
    /// </summary>
    int CurUpgradePropId => GameEntity.Manager.CurUpgradePropId;

    /// <summary>
    /// Wires the three buttons and caches the outline and rect components before awaiting the two
    /// sub-views, which the refresh methods then use.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        managerItemScript = new UIManagerDirItem();
        managerBanner = new UIManagerBanner();

        bgRTran = ui.Bg.GetComponent<RectTransform>();
        qualityOutline = ui.Quality.GetComponent<Text2DOutline>();
        upgradeOutliner = ui.UpgradeBtnTxt.GetComponent<Text2DOutline>();
        ui.BtnInfo.AddListener(OnClickPrRofitInfo);
        ui.closeBtn.AddListener(ToCloseWindow);

        ui.BtnUpgrade.AddListener(OnTryUpgrade);

        await managerItemScript.Awake(transform.Find("Bg/#UpNode/#ManagerDirItem#").gameObject);
        await managerBanner.Awake(ui.BannerNode.transform.Find("#UIManagerBanner#").gameObject);
    }

    protected override void OnDestroy()
    {
        if (managerItemScript != null)
            managerItemScript.Destroy();
        if (managerBanner != null)
        {
            managerBanner.Destroy();
            managerBanner = null;
        }
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        
    }

    /// <summary>
    /// Redraws all sections. The button section is hidden while curLv is below 1, so a level-0
    /// manager shows no costs; the banner is rechecked last.
    /// </summary>
    private void RefreshUI()
    {
        //上半部分
        RefreshProfileNode();
        //中间部分
        RefreshMidNode();
        //下半部分
        RefreshBtnNode(curLv < 1);

        CheckShowBanner();
    }

    void RefreshProfileNode()
    {
        managerItemScript.ManagerID = ManagerID;
        managerItemScript.SetInfo4Detail(managerID);
        SetProgress();
        SetQuality(cfg.managerQuality);
        ui.ManagerName.SetTextID(cfg.managerName);
        ui.ManagerDesc.SetTextID(cfg.managerDesc);

        ui.ManagerNickname.SetTextID(cfg.managerFeatures);
    }

    void RefreshMidNode()
    {
        // Type 1 managers are tied to a device. The device ID is mapped to its product's equipment
        // name, which fills the skill text. The skill icon becomes a fixed frame with the config
        // icon in SkillIcon2. Other types put the config icon on SkillIcon itself and hide
        // SkillIcon2.
        if (cfg.managerType == 1)
        {
            string deviceName = EquipCfgHelper.GetEquipName(DeviceCfgHelper.GetProductCfgByDeviceId(ManagerCfgHelper.GetDeviceId(managerID)).EquipId);
            ui.SkillText.SetTextID(cfg.mangerFunction, deviceName);
            ui.SkillIcon.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Manager/Common/Img_Activity1_ItmBtm.png");
            ui.SkillIcon2.SetSpritePath(cfg.skillsIconPath);
            ui.SkillIcon.color = ColorUtils.HexToColor("BBDCEF");
        }
        else
        {
            ui.SkillText.SetTextID(cfg.mangerFunction);
            ui.SkillIcon.SetSpritePath(cfg.skillsIconPath);
            ui.SkillIcon.color = ColorUtils.HexToColor("FFFFFF");
        }
        ui.SkillIcon2.SetActive(cfg.managerType == 1);

        // Shows the cap level; for example, maxLv 10 gives "Lv10".
        ui.ProfitLv.SetText(string.Format("Lv{0}", maxLv));
        RefreshFromToText();
    }

    private void RefreshFromToText()
    {
        // The right-hand multiplier is normally the next level's. Level 0 jumps to level 2, and a
        // maxed manager shows its own level on both sides. With maxLv 10: curLv 0 gives 2, curLv 4
        // gives 5, and curLv 10 gives 10.
        int matchL = curLv + 1;
        if (curLv == 0)
            matchL = 2;
        else if (curLv == maxLv)
            matchL = maxLv;

        double curMul = ManagerCfgHelper.GetBuffMultuplier(ManagerID, curLv);
        double nextMul = ManagerCfgHelper.GetBuffMultuplier(ManagerID, matchL);
        // Multipliers under 1000 show at most one decimal: 2.5 becomes "x2.5" and 3 becomes "x3".
        // Larger values use the shared currency formatting.
        if (curMul < 1000)
            ui.TextFrom_MyText.SetText("x" + curMul.ToString("0.#"));
        else
            ui.TextFrom_MyText.SetText("x" + curMul.ConvertCurrencyFormatDynamic());
        if (nextMul < 1000)
            ui.TextTo_MyText.SetText("x" + nextMul.ToString("0.#"));
        else
            ui.TextTo_MyText.SetText("x" + nextMul.ConvertCurrencyFormatDynamic());
        // The max-level multiplier always uses the currency formatting, whatever its size.
        ui.MaxPrecent.SetText("x" + ManagerCfgHelper.GetBuffMultuplier(ManagerID, maxLv).ConvertCurrencyFormatDynamic());
    }

    void RefreshBtnNode(bool isHide)
    {
        ui.BtnNode.SetActive(!isHide);
        // Background height depends on the layout: 765 when the button section is hidden, 890 at
        // max level, and 1040 otherwise. The height is set before the early return, so the hidden
        // layout is sized as well.
        Vector2 bgSize = bgRTran.sizeDelta;
        if (isHide)
            bgSize.y = 765;
        else if (curLv == maxLv)
            bgSize.y = 890;
        else
            bgSize.y = 1040;
        bgRTran.sizeDelta = bgSize;

        if (isHide)
            return;
        //经理碎片图标
        int propID = ActivityTerrainCfgHelper.GetCurUpgradePropId();
        // The icon's prop ID comes from the activity terrain config. The counts below use
        // CurUpgradePropId from the manager system instead.
        ui.RIcon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(propID));
        string pieceIconPath = ActivityTerrainCfgHelper.GetManagerPieceIconPath(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
        ui.LIcon.SetSpritePath(pieceIconPath);
        ui.NotUplimit.SetActive(curLv < maxLv);
        ui.ReachUplimit.SetActive(curLv == maxLv);
        if (curLv < maxLv)
        {
            //左侧 升级所需数量UI
            // 右侧 升级所需资源数量UI
            double curPieceNum = GameEntity.BackpackCtrl.GetPropsCount(CurUpgradePropId);
            // On the right side only the required prop amount is shown. It is styled as short when
            // the backpack holds fewer than that.
            int needPieceNum = ManagerCfgHelper.GetUpgradePropNum(ManagerID, nextLv);
            if (curPieceNum < needPieceNum)
            {
                CountWithNotEnoughFormat(ui.NeedCountR, ui.NeedCountR.GetComponent<Text2DOutline>(), needPieceNum);
            }
            else
            {
                CountWithEnoughFormat(ui.NeedCountR, ui.NeedCountR.GetComponent<Text2DOutline>(), needPieceNum);
            }

            // On the left side, the manager's pieces are counted in the backpack under ManagerID.
            // The count is shown with "/need" after it; for example, 30 of 50 shows "30" styled as
            // short, followed by "/50".
            double managerCoinCur = GameEntity.BackpackCtrl.GetPropsCount(ManagerID);
            int needManagerCoinNum = ManagerCfgHelper.GetUpgradePieceNum(ManagerID, nextLv);
            ui.NeedCountL2.SetText("/" + ((double)needManagerCoinNum).ConvertCurrencyFormatDynamic());
            if (managerCoinCur < needManagerCoinNum)
            {
                CountWithNotEnoughFormat(ui.NeedCountL, ui.NeedCountL.GetComponent<Text2DOutline>(), managerCoinCur);
            }
            else
            {
                CountWithEnoughFormat(ui.NeedCountL, ui.NeedCountL.GetComponent<Text2DOutline>(), managerCoinCur);
            }
            // Button text styling follows CanManagerUpgrade, not the two comparisons above.
            bool enoughToUpgrade = GameEntity.Manager.CanManagerUpgrade(ManagerID);
            ui.UpgradeBtnTxt.color = enoughToUpgrade 
                ? Color.white 
                : ColorUtils.HexToColor("FF5050");
            if (enoughToUpgrade)
                UIHelper.ResetText2DOutlineColor(upgradeOutliner);
            else
                UIHelper.SetText2DOutlineColorDarkRed(upgradeOutliner);
        }

        // At max level the button is hidden and ReachUplimit shows in place of the cost row.
        ui.BtnUpgrade.SetActive(curLv < maxLv);
    }

    private void SetProgress()
    {
        //进度条
        double cur = GameEntity.BackpackCtrl.GetPropsCount(ManagerID);
        // At max level only the count is shown and the bar is full. Otherwise the text reads
        // "count/target" and the bar fills by their ratio.
        int target = ManagerCfgHelper.GetUpgradePieceNum(ManagerID, nextLv);
        if(curLv == maxLv)
        {
            ui.PieceNum.SetText(UnitUtils.ConvertCurrencyFormatDynamic(cur) ?? "");
            SetProgressBar(1,1);
        }
        else
        {
            ui.PieceNum.SetText(UnitUtils.ConvertCurrencyFormatDynamic(cur) + "/" + UnitUtils.ConvertCurrencyFormatDynamic(target));
            SetProgressBar((float)cur, target);
        }
    }

    private void SetProgressBar(float curNum, int targetNum)
    {
        // Fill width is the parent width minus 10, scaled by the ratio clamped to 0..1. For
        // example, a parent of 310 with 25 of 50 pieces gives 150. Counts over the target still
        // give a full bar.
        float maxW = ui.ProgressBar.transform.parent.GetComponent<RectTransform>().sizeDelta.x - 10;
        float progress = Mathf.Clamp01((float)curNum / targetNum);
        RectTransform rt = ui.ProgressBar.GetComponent<RectTransform>();
        rt.sizeDelta = new Vector2(maxW * progress, rt.sizeDelta.y);
    }

    private void SetQuality(EquipQuality quality)
    {
        // Name, name color and outline color come from the quality config. A missing config logs
        // an error and leaves the previous styling in place.
        Data_EquipQuality cfg = EquipQualityCfgHelper.GetQualityCfg(quality);
        if (cfg == null)
        {
            Debug.LogError(string.Format("无法获取到{0}的cfg", quality));
            return;
        }
        ui.Quality.SetTextID(cfg.Name);
        ui.Quality.SetColor(cfg.NameColor);
        qualityOutline.OutlineColor = cfg.OutlineColor;
    }

    /// <summary>
    /// Used for both cost counts. The not-enough and enough variants differ only in their text and
    /// outline colors.
    /// </summary>
    private void CountWithNotEnoughFormat(MyText content, Text2DOutline outliner, double num)
    {
        content.color = ColorUtils.HexToColor("FF5050");
        outliner.OutlineColor = ColorUtils.HexToColor("661D1B");
        content.SetCurrencyCountText(num);
    }

    private void CountWithEnoughFormat(MyText content, Text2DOutline outliner, double num)
    {
        content.color = Color.white;
        outliner.OutlineColor = ColorUtils.HexToColor("583B1B");
        content.SetCurrencyCountText(num);
    }

    /// <summary>
    /// 收益详情Btn
    /// </summary>
    void OnClickPrRofitInfo()
    {
        // The profit window receives this manager's ID through the open callback.
        GameEntity.UICtrl.OpenWindow<UIManagerProfitWindow>(win =>
        {
            win.RefreshUIByManagerId(ManagerID);
        });
    }

    void OnTryUpgrade()
    {
        // TryUpgradeManager both checks and performs the upgrade. A false result opens the
        // shortage window with the same manager ID.
        if (!GameEntity.Manager.TryUpgradeManager(ManagerID))
        {
            GameEntity.UICtrl.OpenWindow<UIManagerUpgradeLackWindow>(a => {
                a.ManagerID = ManagerID;
            });
        }
    }

    void CheckShowBanner()
    {
        // Shows the banner and tells it which shortage applies: false means pieces, true means
        // upgrade props.
        void OpenBanner(bool isUpgradeNotEnough)
        {
            managerBanner.SetActivatedState(true);
            managerBanner.InitView(managerID, isUpgradeNotEnough);
        }

        // 修改条件 1.经理已解锁。2.经理未满级
        if(!GameEntity.DataCtrl.Manager.IsManagerUnlocked(managerID) || ManagerCfgHelper.IsManagerLvMax(managerID))
        {
            if(managerBanner != null)
                managerBanner.SetActivatedState(false);
            return;
        }

        // Past the unlocked and not-max gate, the banner is hidden first, so it stays hidden
        // unless one of the cases below reopens it.
        if (managerBanner != null)
            managerBanner.SetActivatedState(false);

        // 判断是否在 经理半价售卖礼包中 （只有 在售卖礼包里的经理才会有banner)
        if (!GameEntity.DataCtrl.ActBundle.ManagerIsInSellBundle(managerID, out int _))
            return;

        // 获取我相关的必要数据 
        double managerPieceCur = GameEntity.BackpackCtrl.GetPropsCount(ManagerID);
        // Pieces are checked before props. When both are short, the banner opens with false; when
        // both are enough, it stays hidden.
        int needManagerPieceNum = ManagerCfgHelper.GetUpgradePieceNum(ManagerID, nextLv);

        // 碎片不足
        if (managerPieceCur < needManagerPieceNum)
        {            
            OpenBanner(false);
            return;
        }

        // 材料不足
        int curUpgradePropId = ActivityTerrainCfgHelper.GetUpgradePropId(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
        double curUpgradePropNum = GameEntity.BackpackCtrl.GetPropsCount(curUpgradePropId);
        int needUpgradePropNum = ManagerCfgHelper.GetUpgradePropNum(ManagerID, nextLv);
        if (curUpgradePropNum < needUpgradePropNum)
        {
            OpenBanner(true);
            return;
        }
    }

    /// <summary>
    /// 监听 章节道具更新 显示紫色道具数量
    /// </summary>
    /// <param name="args"></param>
    [EventBinding("Manager_Piece_Change")]
    [EventBinding("Event_UpgradePropNumChange")]
    [EventBinding("Manager_Lv_Change")]
    [EventBinding("Manager_Piece_Change")]
    private void OnNeedRefresh(BaseEventArgs args)
    {
        // Rereads level and pieces but keeps the cfg and maxLv set by ManagerID, then redraws only
        // the progress and button sections.
        curLv = GameEntity.DataCtrl.Manager.GetManagerLv(managerID);
        nextLv = curLv + 1 > maxLv ? maxLv : curLv + 1;
        curPieceNum = GameEntity.DataCtrl.Manager.GetManagerPieceNum(managerID);
        pieceNum2Upgrade = ManagerCfgHelper.GetUpgradePieceNum(managerID, nextLv);
        SetProgress();
        RefreshBtnNode(curLv < 1);
    }

    [EventBinding("Manager_Piece_Change")]
    [EventBinding("Event_UpgradePropNumChange")]
    private void OnCheckShowBanner(BaseEventArgs args)
    {
        CheckShowBanner();
    }
}
