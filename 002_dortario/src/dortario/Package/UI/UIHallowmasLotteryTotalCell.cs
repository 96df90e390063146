/*
 * Shows one cumulative lottery milestone reward and lets the player claim it once their total draw
 * count reaches the entry's threshold. InitView picks one of three icon layouts by reward type,
 * fills the count and threshold texts, and calls RefreshView. RefreshView picks the claimed,
 * locked or claimable state from HallowmasDataService. Claiming writes the claimed flag to the
 * data service, fires events, grants the reward and refreshes. The big-prize entry takes its own
 * paths: its common background opens a statue info window, and claiming it adds props straight to
 * the backpack and opens an unlock window.
 */
namespace Dortario.Package.UI
{
	using ET;
	using Dortario.Framework;
	using Dortario.PB;
	using Spine.Unity;
	using UnityEngine;
	using UnityEngine.UI;

	public class UIHallowmasLotteryTotalCell : UIElement
	{
		[UIViewBinding]
		private uiUIHallowmasLotteryTotalCell ui;
		private Data_HallowLotteryTotalItem currentConfig;
		private BaseRewardItem reward;
		/// <summary>
		/// Read once when the cell is constructed; every state check and the claim write go through
		/// this service.
		/// </summary>
		private readonly HallowmasDataService dataService = GameEntity.DataCtrl.Hallowmas;

		#region 生命周期
		protected override async ETTask OnAwake()
		{
			#region 初始化UI
			// Both listeners are added here in OnAwake; InitView adds one more common-background
			// listener, only for the big prize.
			this.ui.CommonBackground.AddListener(this.OnClickCommon);
			this.ui.CanReceiveBackground.AddListener(this.OnCLickCanReceive);

			#endregion
		}


		protected override void OnDestroy()
		{

		}
		#endregion


		/// <summary>
		/// 初始化
		/// </summary>
		public void InitView(Data_HallowLotteryTotalItem config)
		{
			this.currentConfig = config;
			this.reward = BaseRewardItem.CreateByRewardId(this.currentConfig.RewardId, this.currentConfig.RewardNumber);
			// There are three layouts: tactical rewards show a quality background, an icon and
			// stars; dynamic-level blueprints show the equipment frame; any other reward shows
			// only the plain icon.
			if (this.reward is TacticalRewardItem tacticalRewardItem)
			{
				this.ui.TacticalBackground_Image.SetActive(true);
				this.ui.EquipBackground_Image.SetActive(false);
				this.ui.Icon.SetActive(false);
				
				EquipQuality quality = tacticalRewardItem.TacticalConfig.Quality;
				// The Star child in StarArea is itself the first star, so GetStar() - 1 copies are
				// added; a 3-star quality yields the template plus 2 clones.
				for (int i = 0; i < quality.GetStar() - 1; i++)
				{
					UnityEngine.Object.Instantiate(this.ui.Star.gameObject, this.ui.StarArea.transform);
				}

				this.ui.TacticalBackground_Image.SetSpritePath(EquipQualityCfgHelper.GetQualityTacBgPath(quality));
				this.ui.TaticalIcon.SetSpritePath(tacticalRewardItem.TacticalConfig.IconPath);
			}
			else if (this.reward is Blueprint_DynamicLv_RewardItem bpReward)
			{
				this.ui.TacticalBackground_Image.SetActive(false);
				this.ui.EquipBackground_Image.SetActive(true);
				this.ui.EquipIcon.SetSpritePath(this.reward.IconPath);
				this.ui.Icon.SetActive(false);
			}	
			else
			{
				this.ui.TacticalBackground_Image.SetActive(false);
				this.ui.EquipBackground_Image.SetActive(false);
				this.ui.Icon.SetSpritePath(this.reward.IconPath);
			}

			this.ui.Count_MyText.SetText("x" + this.currentConfig.RewardNumber);
			// The Point text shows the draw threshold, TotalCount, not the player's progress.
			this.ui.Point_MyText.SetText(this.currentConfig.TotalCount.ToString());

			// 最大奖励
			if (this.currentConfig.Id == HallowmasCfgHelper.LotteryBigPrize.Id)
			{
				// The big prize opens this window when tapped, and OnClickCommon returns early for
				// it so the reward's own click handler does not also run.
				this.ui.CommonBackground.AddListener(() =>
				{
					GameEntity.UICtrl.OpenWindow<UIStatueInfoWindow>(win => win.InitView());
				});
			}

			this.RefreshView();
		}
	

		/// <summary>
		/// 刷新视图
		/// </summary>
		public void RefreshView()
		{
			// The order matters: the claimed flag is checked before the count, so a claimed entry
			// shows as checked even though its threshold is met.
			if (this.dataService.GetTotalRewardState(this.currentConfig.Id))
			{
				this.ui.RedDot.SetActive(false);
				this.ui.CheckedBackground.SetActive(true);
				this.ui.CanReceiveBackground.SetActive(false);
				return;
			}

			// With a TotalCount of 10, 7 draws leaves the cell locked with no overlay; at 10 or
			// more it falls through to the claimable state with a red dot.
			if (this.dataService.TotalDrawTimes < this.currentConfig.TotalCount)
			{
				this.ui.RedDot.SetActive(false);
				this.ui.CheckedBackground.SetActive(false);
				this.ui.CanReceiveBackground.SetActive(false);
				return;
			}

			this.ui.RedDot.SetActive(true);
			this.ui.CheckedBackground.SetActive(false);
			this.ui.CanReceiveBackground.SetActive(true);
		}

		/// <summary>
		/// 点击普通背景
		/// </summary>
		private void OnClickCommon()
		{
			if (this.currentConfig.Id == HallowmasCfgHelper.LotteryBigPrize.Id)
			{
				return;
			}

			this.reward.OnClick(this.ui.CommonBackground.transform);
		}

		/// <summary>
		/// 点击可以领取背景
		/// </summary>
		private void OnCLickCanReceive()
		{
			// Repeats RefreshView's threshold check, so a tap cannot claim before the draw count
			// reaches TotalCount.
			if (this.dataService.TotalDrawTimes < this.currentConfig.TotalCount)
			{
				return;
			}



			// The claimed flag is stored before the events fire, so any listener that reads
			// GetTotalRewardState already sees this entry as claimed.
			this.dataService.SetTotalRewardState(this.currentConfig.Id, true);
			GameEntity.EventCtrl.TriggerEvent("Hallowmas_ReceiveTotalReward");

			// 发送最大奖励事件
			if (this.currentConfig.Id == HallowmasCfgHelper.LotteryBigPrize.Id)
			{
				GameEntity.EventCtrl.TriggerEvent("Hallowmas_ReceiveBigPrize");
				// The big prize is added to the backpack directly here. Other entries go through
				// RewardGet on a fresh reward item, given the button's world position.
				GameEntity.BackpackCtrl.AddProps(this.currentConfig.RewardId, this.currentConfig.RewardNumber);
				GameEntity.UICtrl.OpenWindow<UIGuideUnlockSystemWindow>(win =>
				{
					win.InitView("Assets/GameMain/ArmyRes/UISpritesInAtlas/Hallowmas/Icon_Halloween_Pumpkin.png",
						GameEntity.LanguageCtrl.GetById("Halloween_3"), GameEntity.LanguageCtrl.GetById("Halloween_4")); 
				});
			}
			else
			{
				BaseRewardItem rewardItem = BaseRewardItem.CreateByRewardId(this.currentConfig.RewardId, this.currentConfig.RewardNumber);
				rewardItem.RewardGet(true, 1, this.ui.CanReceiveBackground.transform.position);
			}

			// Switches this cell to the checked state now that the flag is set.
			this.RefreshView();
		}

		/// <summary>
		/// Each cell re-runs RefreshView when the big-prize event fires, so its overlays follow the
		/// data service.
		/// </summary>
		[EventBinding("Hallowmas_ReceiveBigPrize")]
		private void OnReceiveBigPrize(BaseEventArgs args)
		{
			this.RefreshView();
		}
	}

	
	public class uiUIHallowmasLotteryTotalCell : MonoBehaviour
	{
		public MyText Point_MyText;
		public ContentSizeFitter Point_ContentSizeFitter;
		public ButtonPress CommonBackground;
		public ButtonPress CanReceiveBackground;
		public SkeletonGraphic SpineNode;
		public Image TacticalBackground_Image;
		public CanvasGroup TacticalBackground_CanvasGroup;
		public Image TaticalIcon;
		public HorizontalLayoutGroup StarArea;
		public Image Star;
		public Image EquipBackground_Image;
		public CanvasGroup EquipBackground_CanvasGroup;
		public Image EquipIcon;
		public Image Icon;
		public MyText Count_MyText;
		public ContentSizeFitter Count_ContentSizeFitter;
		public RectTransform CheckedBackground;
		public Image RedDot;
		/// <summary>
		/// Every field is resolved from a fixed child path, so the prefab hierarchy must keep these
		/// names.
		/// </summary>
		private void Awake()
		{
			this.Point_MyText = this.transform.Find("Point").GetComponent<MyText>();
			this.Point_ContentSizeFitter = this.transform.Find("Point").GetComponent<ContentSizeFitter>();
			this.CommonBackground = this.transform.Find("CommonBackground").GetComponent<ButtonPress>();
			this.CanReceiveBackground = this.transform.Find("CanReceiveBackground").GetComponent<ButtonPress>();
			this.SpineNode = this.transform.Find("CanReceiveBackground/SpineNode").GetComponent<SkeletonGraphic>();
			this.TacticalBackground_Image = this.transform.Find("TacticalBackground").GetComponent<Image>();
			this.TacticalBackground_CanvasGroup = this.transform.Find("TacticalBackground").GetComponent<CanvasGroup>();
			this.TaticalIcon = this.transform.Find("TacticalBackground/TaticalIcon").GetComponent<Image>();
			this.StarArea = this.transform.Find("TacticalBackground/StarArea").GetComponent<HorizontalLayoutGroup>();
			this.Star = this.transform.Find("TacticalBackground/StarArea/Star").GetComponent<Image>();
			this.EquipBackground_Image = this.transform.Find("EquipBackground").GetComponent<Image>();
			this.EquipBackground_CanvasGroup = this.transform.Find("EquipBackground").GetComponent<CanvasGroup>();
			this.EquipIcon = this.transform.Find("EquipBackground/EquipIcon").GetComponent<Image>();
			this.Icon = this.transform.Find("Icon").GetComponent<Image>();
			this.Count_MyText = this.transform.Find("Count").GetComponent<MyText>();
			this.Count_ContentSizeFitter = this.transform.Find("Count").GetComponent<ContentSizeFitter>();
			this.CheckedBackground = this.transform.Find("CheckedBackground").GetComponent<RectTransform>();
			this.RedDot = this.transform.Find("RedDot").GetComponent<Image>();
		}
	}
}
