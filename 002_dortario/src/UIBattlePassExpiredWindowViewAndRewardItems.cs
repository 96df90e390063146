/*
 * Binds and drives the battle-pass reward views. uiUIBattlePassExpiredWindow and
 * uiUIBattlePassItemReward find their children by path in Awake and keep them as fields.
 * UIBattlePassItemReward shows one BaseRewardItem and passes taps on to it. UIBattlePassRewardItem
 * is one pass level with Normal, LowVip and HighVip columns: callers set its level with SetLvNode,
 * fill the columns with SetRewardItem, and set its progress, masks, red dots and locks. A tap on a
 * column background asks BattlePassCtrl to claim that tier at the stored level, and a tap on a
 * lock button shows that reward's info.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class uiUIBattlePassExpiredWindow:MonoBehaviour
{
    public Button MaskBtn;
	public ButtonPress closeBtn;
	public Image MainPanel;
	public ScrollRect UpNode;
	public GridLayoutGroup UpGrid;
	public ScrollRect DownNode;
	public GridLayoutGroup DownGrid;
	public MyText AllGainText;
	public ButtonPress BtnGet;
	public MyText GreenBtnText;
	public ButtonPress BtnGetAll;
	public MyText BtnGainAll;

    /// <summary>
    /// Each path must exist under this object's transform, because Transform.Find returns null for
    /// a missing path and the chained GetComponent call then throws.
    /// </summary>
    private void Awake()
     {
var trans=transform;
        MaskBtn=trans.Find("MaskBtn").GetComponent<Button>();
        closeBtn=trans.Find("#Bg/closeBtn").GetComponent<ButtonPress>();
        MainPanel=trans.Find("#Bg/MainPanel").GetComponent<Image>();
        UpNode=trans.Find("#Bg/MainPanel/UpNode").GetComponent<ScrollRect>();
        UpGrid=trans.Find("#Bg/MainPanel/UpNode/#RectMask/UpGrid").GetComponent<GridLayoutGroup>();
        DownNode=trans.Find("#Bg/MainPanel/DownNode").GetComponent<ScrollRect>();
        DownGrid=trans.Find("#Bg/MainPanel/DownNode/#RectMask/DownGrid").GetComponent<GridLayoutGroup>();
        AllGainText=trans.Find("#Bg/MainPanel/AllGainText").GetComponent<MyText>();
        BtnGet=trans.Find("#Bg/#BtnGroup/BtnGet").GetComponent<ButtonPress>();
        GreenBtnText=trans.Find("#Bg/#BtnGroup/BtnGet/GreenBtnText").GetComponent<MyText>();
        BtnGetAll=trans.Find("#Bg/#BtnGroup/BtnGetAll").GetComponent<ButtonPress>();
        BtnGainAll=trans.Find("#Bg/#BtnGroup/BtnGetAll/BtnGainAll").GetComponent<MyText>();
     }
}

public class uiUIBattlePassItemReward:MonoBehaviour
{
	public Image icon;
	public MyText count;
	public Image printBg;
	public Image printIncon;

    private void Awake()
     {
var trans=transform;
        icon=trans.Find("icon").GetComponent<Image>();
        count=trans.Find("count").GetComponent<MyText>();
        printBg=trans.Find("printBg").GetComponent<Image>();
        // printIncon is looked up under printBg, so the blueprint layer must be nested there.
        printIncon=trans.Find("printBg/printIncon").GetComponent<Image>();
     }
}

public class UIBattlePassItemReward: UIElement
{
	#region Constant && Field & Property

	#region UI Field
	#endregion
	[UIViewBinding]
	private uiUIBattlePassItemReward ui;
	#region innerField
	/// <summary>
	/// Set by SetData and used by OnClickItem, so SetData must run before the first tap.
	/// </summary>
	private BaseRewardItem thisRewardItem;
	
	private Image rewardBg;

	#endregion

	#endregion

	#region Basic Method

	#region Life Cycle

	/// <summary>
	/// SetData reads rewardBg, so OnAwake must have run before SetData is called.
	/// </summary>
	protected override async ETTask OnAwake()
	{
		rewardBg =transform.GetComponent<Image>();
		transform.GetComponent<ButtonPress>().AddListener(OnClickItem);
	}
    protected override void OnDestroy()   { }

    #endregion

    #endregion

    #region InnerMethod

	public void SetData(BaseRewardItem item, bool isPurpleBg = true)
	{
		thisRewardItem = item;
		
		var isPrint= item.RewardType == RewardTypeEnum.Blueprint;
		ui.icon.SetActive(!isPrint);
		ui.printBg.SetActive(isPrint);
		// isPurpleBg true picks ItemBox2; false picks ItemBox3.
		rewardBg.SetSpritePath(isPurpleBg ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_Passport_ItemBox2.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_Passport_ItemBox3.png");
		if (isPrint)
		{
			ui.printBg.SetSpritePath(item.IconBgPath);
			ui.printIncon.SetSpritePath(item.IconPath);
		}
		else
			ui.icon.SetSpritePath(item.IconPath);
		ui.count.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(item.AwardPropCount));
	}
	#endregion
	

    #region BtnMethod
	private void OnClickItem() => thisRewardItem.OnClick(transform);
	#endregion
	
}

public class UIBattlePassRewardItem: UIElement
{
    #region Constant && Field && Property

    #region UI Field

    #endregion

    [UIViewBinding]
    private uiUIBattlePassRewardItem ui;

    #region innerField
    /// <summary>
    /// When true, tapping a VIP lock shows the reward info even if the player owns that tier.
    /// </summary>
    public bool ignoreVIPState;
    private Data_PassLevel curTaskData;
    private readonly Color lvOutlineGray = "3E4658".HexToColor();
    private readonly Color lvOutlineGreen = "145714".HexToColor();
    /// <summary>
    /// Level of this row. It starts at 1 and is replaced by SetLvNode; the click lambdas read it at
    /// tap time, so a later SetLvNode changes what they claim.
    /// </summary>
    private int itemLv = 1;
    private BattlePassInfo BattlePassInfo => GameEntity.DataCtrl.BattlePassData.BattlePassInfo;
    private int curLv => BattlePassInfo.Level;
    #endregion

    #endregion

    #region Basic Method

    #region Life Cycle

    protected override async ETTask OnAwake()
    {
        // Unless SetLvNode ran first, itemLv is still 1 here, so this loads the first level's
        // data; OnClickLockedItem reloads it for the current level.
        curTaskData = BattlePassCfgHelper.GetBatllePassLevelByPassId(GameEntity.DataCtrl.BattlePassData.curPassID)[itemLv - 1];
        // A background tap always sends a claim request for that tier; BattlePassCtrl decides
        // whether it succeeds.
        ui.normalBg.AddListener(() => GameEntity.BattlePassCtrl.TryGetBattlePassReward(BattlePassVIPEnum.Normal, itemLv, ui.normalBg.transform.position, 1));
        ui.vipLowBg.AddListener(() => GameEntity.BattlePassCtrl.TryGetBattlePassReward(BattlePassVIPEnum.LowVip, itemLv, ui.vipLowBg.transform.position, 1));
        ui.vipHighBg.AddListener(() => GameEntity.BattlePassCtrl.TryGetBattlePassReward(BattlePassVIPEnum.HighVip, itemLv, ui.vipHighBg.transform.position, 1));
        ui.normalLockBtn.AddListener(() => OnClickLockedItem(BattlePassVIPEnum.Normal));
        ui.lowLockBtn.AddListener(() => OnClickLockedItem(BattlePassVIPEnum.LowVip));
        ui.highLockBtn.AddListener(() => OnClickLockedItem(BattlePassVIPEnum.HighVip));
    }
    protected override void OnDestroy()   { }
    #endregion

    #endregion

    #region InnerMethod
    public void SetNormalTip(bool isActive) => ui.normalLockBtn.SetActive(isActive);
	
    public void SetRewardItem(BattlePassVIPEnum item, PropsIdEnum idEnum, int num, bool autoSetlock = true)
    {
        // Defaults to the Normal column, so any tier value outside the three cases fills column 1.
        Image icon = ui.awardIcon1;
        MyText rewardNum = ui.rewardNum1;
        Image printBg = ui.printBg1;
        Image printIcon = ui.printIncon1;

        // Built from id and count, so the blueprint check, the icon paths and the shown count all
        // come from BaseRewardItem.
        var rewardItem = BaseRewardItem.CreateByRewardId((int) idEnum, num);
        
        switch (item) {
			case BattlePassVIPEnum.Normal:
				icon = ui.awardIcon1;
				rewardNum = ui.rewardNum1;
				printBg = ui.printBg1;
                printIcon = ui.printIncon1;
				break;
			case BattlePassVIPEnum.LowVip:
				icon = ui.awardIcon2;
				rewardNum = ui.rewardNum2;
				printBg = ui.printBg2;
                printIcon = ui.printIncon2;
                // The lock shows only when autoSetlock is true and the tier is not owned; with
                // autoSetlock false it is hidden. Normal rewards never touch a lock.
                ui.lowLock.SetActive(autoSetlock && !BattlePassInfo.IsLowVIP);
				break;
			case BattlePassVIPEnum.HighVip:
				icon = ui.awardIcon3;
				rewardNum = ui.rewardNum3;
				printBg = ui.printBg3;
                printIcon = ui.printIncon3;
                ui.highLock.SetActive(autoSetlock && !BattlePassInfo.IsHighVIP);
 				break;
		}
        PropDisplaySetter(rewardItem, icon, printBg, printIcon);
		rewardNum.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(rewardItem.AwardPropCount));
	}

    /// <param name="state">进度条状态  1表示顶部进度条 2表示中间进度条 3表示底部进度条</param>
	public void SetProgressBarState(int state, bool isGreen = false)
	{
		// Exactly one segment shows for state 1, 2 or 3, and none for any other value; that
		// segment's green fill shows only when isGreen is true. Example: state 2 with isGreen
		// false shows progressMid alone.
		ui.progressUp.SetActive(state == 1);
		ui.progressMid.SetActive(state == 2);
		ui.progressDown.SetActive(state == 3);
		ui.progressBarUp.SetActive(state == 1 & isGreen);
		ui.progressBarMid.SetActive(state == 2 & isGreen);
		ui.progressBarDown.SetActive(state == 3 & isGreen);
	}

    /// <summary>
    /// 设置等级节点
    /// </summary>
    public void SetLvNode(int lv, bool isGreen)
    {
        // isGreen selects LevelPoint1 and the green outline; otherwise LevelPoint2 and the gray
        // outline are used.
        string spritePath = isGreen
            ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint1.png"
            : "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint2.png";
        ui.lvNode.SetSpritePath(spritePath);
        ui.lvText.GetComponent<Text2DOutline>().OutlineColor = isGreen ? lvOutlineGreen : lvOutlineGray;
        ui.lvText.SetText(lv.ToString());
        // Stored so that clicks and RefreshAlreadyGetmask use this level.
        itemLv = lv;
    }

    public void SetCannotGetMask(bool enableMask)=>ui.mask.SetActive(enableMask);
    /// <summary>
    /// 已领取的渐变
    /// </summary>
    public void SetAlreadyMask(BattlePassVIPEnum rewardType, bool enableMask)
    {
        // Values other than the three tiers change nothing.
        switch (rewardType)
        {
            case BattlePassVIPEnum.Normal:
                ui.item1Mask.SetActive(enableMask);
                break;
            case BattlePassVIPEnum.LowVip:
                ui.item2Mask.SetActive(enableMask);
                break;
            case BattlePassVIPEnum.HighVip:
                ui.item3Mask.SetActive(enableMask);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// 设置是否被领取的显示
    /// </summary>
    internal void RefreshAlreadyGetmask()
    {
        // For each tier, a claimed reward gets its mask, and an unclaimed one gets a red dot once
        // the player's level has reached this row; VIP tiers also need that tier to be owned.
        // Example: at level 5 with Normal unclaimed, row 3 shows the dot and row 6 does not.
        bool isGained = GameEntity.DataCtrl.BattlePassData.IsRewardAlreadyGet(BattlePassVIPEnum.Normal, itemLv);
        ui.item1Mask.SetActive(isGained);
        ui.normalRed.SetActive(!isGained && itemLv <= curLv);
        bool isGained2 = GameEntity.DataCtrl.BattlePassData.IsRewardAlreadyGet(BattlePassVIPEnum.LowVip, itemLv);
        ui.item2Mask.SetActive(isGained2);
        ui.vipLowRed.SetActive(!isGained2 && BattlePassInfo.IsLowVIP && itemLv <= curLv);
        bool isGained3 = GameEntity.DataCtrl.BattlePassData.IsRewardAlreadyGet(BattlePassVIPEnum.HighVip, itemLv);
        ui.item3Mask.SetActive(isGained3);
        ui.vipHighRed.SetActive(!isGained3 && BattlePassInfo.IsHighVIP && itemLv <= curLv);
    }

    private void OpenBuyBPLvInfo()
    {
        GameEntity.UICtrl.OpenWindow<UIBattlePassBuyLevelWindow>();
    }
    #endregion

    #region OtherExternalInvoke
    /// <summary>
    /// Only the Normal column is disabled; the VIP backgrounds stay tappable.
    /// </summary>
    public void DisableRewardBtnClick()=> ui.normalBg.SetPressEnable(false);
    /// <summary>
    /// 设置没领取时点击按钮的信息提示
    /// </summary>
    public void SetItemInfoBtn()
    {
        // The lock objects are made visible while their enabled flag is turned off.
        ui.lowLock.SetActive(true);
        ui.lowLock.enabled = false;
        ui.highLock.SetActive(true);
        ui.highLock.enabled = false;
    }
    
    public void RefreshLockIcon()
    {
        // Unlike SetRewardItem, this sets the locks from ownership alone, with no autoSetlock
        // switch.
        ui.lowLock.SetActive(!BattlePassInfo.IsLowVIP);
        ui.highLock.SetActive(!BattlePassInfo.IsHighVIP);
    }
    
    /// <summary>
    /// 点击未解锁的奖励item会弹出奖励信息
    /// </summary>
    private void OnClickLockedItem(BattlePassVIPEnum e)
    {
        // The level data is reloaded on each tap so it matches the current itemLv. Index itemLv-1
        // means level 3 reads entry 2, so itemLv must lie between 1 and the number of entries.
        curTaskData = BattlePassCfgHelper.GetBatllePassLevelByPassId(GameEntity.DataCtrl.BattlePassData.curPassID)[itemLv - 1];
        // Normal rewards always show their info; VIP tiers skip it when the tier is owned, unless
        // ignoreVIPState is set.
        if (e == BattlePassVIPEnum.Normal)
        {
            BaseRewardItem.CreateByRewardId(curTaskData.NormalReward, curTaskData.NormalRewardNums).OnClick(ui.normalBg.transform);
        }
        else if (e == BattlePassVIPEnum.LowVip)
        {
            if (BattlePassInfo.IsLowVIP && !ignoreVIPState)
            {
                return;
            }

            BaseRewardItem.CreateByRewardId(curTaskData.LowVIPReward, curTaskData.LowVIPRewardNums).OnClick(ui.vipLowBg.transform);
        }
        else if (e == BattlePassVIPEnum.HighVip)
        {
            if (BattlePassInfo.IsHighVIP && !ignoreVIPState)
            {
                return;
            }
            BaseRewardItem.CreateByRewardId(curTaskData.HighVIPReward, curTaskData.HighVIPRewardNums).OnClick(ui.vipHighBg.transform);
        }
    }

      
    #endregion

    #region Helper Method
    /// <summary>
    /// Same blueprint rule as in the expired window and UIBattlePassItemReward: a blueprint shows
    /// printBg with its background and icon, and any other reward shows the plain icon.
    /// </summary>
    private void PropDisplaySetter(BaseRewardItem rewardItem, Image icon, Image printBg, Image printIcon)
    {
        var isPrint = rewardItem.RewardType == RewardTypeEnum.Blueprint;
        icon.SetActive(!isPrint);
        printBg.SetActive(isPrint);
        if (isPrint)
        {
            printBg.SetSpritePath(rewardItem.IconBgPath);
            printIcon.SetSpritePath(rewardItem.IconPath);
        }
        else icon.SetSpritePath(rewardItem.IconPath);
    }
    #endregion

}
