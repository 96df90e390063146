/*
 * One award node on a submit progress track, set up from either a personal or a global config. The
 * InitView overload that is called decides which kind the node is and sets its Lv. UpdateView
 * compares a candy count with the level's threshold and the claimed flag. UpdateItem then shows
 * one of three states: claimed (mask), reached but unclaimed (red dot and spine), or not reached
 * (lock button). Tapping the background requests this level's reward, and tapping the lock button
 * passes the tap to the reward item.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;
using DG.Tweening;
using Dortario.Game;
using UnityEngine.Events;

#region 脚手架脚本
public class UIBirthdayOneServerSubmitProgressAward : UIElement
{
	[UIViewBinding] private uiUIBirthdayOneServerSubmitProgressAward ui;
    
	///是个人奖励
	private bool isPersonal;
	///个人奖励配置
	private Data_BirthdayOneSubmitPersonal cfgPersonal;
	///全服奖励配置
	private Data_BirthdayOneSubmitGlobal globalConfig;
	private BaseRewardItem rewardItem;
	/// <summary>
	/// Level of the bound config; the owning panels match it against the current level to place the
	/// slider.
	/// </summary>
	public int Lv { get; private set; }

	protected override async ETTask OnAwake()
	{
		ui.normalBg.AddListener(OnClickNormalBg);
		ui.normalLockBtn.AddListener(OnClickNormalLockBtn);
	}

	protected override void OnDestroy()
	{
	}

	public RectTransform GetNodeTrans()
	{
		return ui.nodeImg.rectTransform;
	}

	public void InitView(Data_BirthdayOneSubmitPersonal cfg)
	{
		isPersonal = true;
		cfgPersonal = cfg;
		Lv = cfg.Lv;

		rewardItem = BaseRewardItem.CreateByRewardId(cfg.RewardId, cfg.RewardNum);
		SetItemNode(rewardItem, ui.awardIcon1, ui.printBg1, ui.printIncon1, ui.rewardNum1);
		ui.lvText.SetText(UnitUtils.ConvertCurrencyFormat(cfg.CandyCount));
		ui.normalBg.image.SetSpritePath(rewardItem.IconBgPath);
	}

	public void InitView(Data_BirthdayOneSubmitGlobal cfg, int maxCandies)
	{
		isPersonal = false;
		globalConfig = cfg;
		Lv = cfg.Lv;

		rewardItem = BaseRewardItem.CreateByRewardId(cfg.RewardId, cfg.RewardNum);
		SetItemNode(rewardItem, ui.awardIcon1, ui.printBg1, ui.printIncon1, ui.rewardNum1);
		// The label shows the level's share of the max-level goal: 300 candies against 1200 shows
		// 25%.
		ui.lvText.SetText($"{(100f * cfg.CandyCount / maxCandies):F0}%");
		ui.normalBg.image.SetSpritePath(rewardItem.IconBgPath);
	}

	public void UpdateView(double currentCandies)
	{
		if (isPersonal)
		{
			bool isGet = GameEntity.DataCtrl.BirthdayOne.IsPersonalRewardGet(cfgPersonal.Lv);
			bool isArrive = currentCandies >= cfgPersonal.CandyCount;
			// Reached nodes are tinted. Unreached ones use white scaled by about two thirds, which
			// also lowers alpha because Color multiplication scales all four channels.
			UpdateItem(isGet, isArrive, isArrive ? new Color(0.14901961f, 0.96862745f, 1) : Color.white * 0.6666667f);
		}
		else
		{
			bool isGet = GameEntity.DataCtrl.BirthdayOne.IsGlobalRewardGet(globalConfig.Lv);
			bool isArrive = currentCandies >= globalConfig.CandyCount;
			UpdateItem(isGet, isArrive, isArrive ? new Color(1, 0.7254902f, 0) : Color.white * 0.6666667f);
		}
	}

	private void UpdateItem(bool isGet, bool isArrive, Color nodeColor)
	{
		bool normalRedFlag = !isGet && isArrive;

		ui.item1Mask.SetActive(isGet);
		ui.nodeImg.SetColor(nodeColor);

		ui.normalRed.SetActive(normalRedFlag);
		ui.spineAnim.gameObject.SetActive(normalRedFlag);
		// A claimed node shows none of the lock, red dot or spine, whether or not it is reached.
		ui.normalLockBtn.gameObject.SetActive(!isGet && !isArrive);
	}

	private void SetItemNode(BaseRewardItem item, UnityEngine.UI.Image icon, UnityEngine.UI.Image printBg, UnityEngine.UI.Image printIcon, MyText text)
	{
		bool isBlueprint = item.RewardType == RewardTypeEnum.Blueprint;
		icon.SetActive(!isBlueprint);
		printBg.SetActive(isBlueprint);

		if (isBlueprint)
		{
			printBg.SetSpritePath(item.IconBgPath);
			printIcon.SetSpritePath(item.IconPath);
		}
		else
		{
			icon.SetSpritePath(item.IconPath);
		}

		text.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(item.AwardPropCount));
	}

	private void OnClickNormalBg()
	{
		if (isPersonal)
			GameEntity.BirthdayOne.GetPersonalReward(cfgPersonal.Lv, ui.normalBg.transform.position);
		else
			GameEntity.BirthdayOne.GetGlobalReward(globalConfig.Lv, ui.normalBg.transform.position);
	}
    
	private void OnClickNormalLockBtn()
	{
		rewardItem?.OnClick(ui.normalBg.transform);
	}
}
#endregion
