/*
 * Shows one lottery prize slot. InitView binds a config entry to the UI: it tints the background
 * by a color index, shows the reward icon and an "x" count, and opens a prop bubble when tapped.
 * PlayStartAnimation and PlayGetAnimation drive the Spine node, and PlayGetAnimation reports
 * completion through a callback. The view fields come from uiUIHallowmasLotteryCell, which looks
 * up its children by path in Awake.
 */
namespace Dortario.Package.UI
{
	using ET;
	using Dortario.Framework;
	using Spine.Unity;
	using System;
	using UnityEngine;
	using UnityEngine.UI;

	public class UIHallowmasLotteryCell : UIElement
	{
		[UIViewBinding]
		private uiUIHallowmasLotteryCell ui;

		private Data_HallowLotteryItem currentConfig;

		#region 生命周期
		protected override async ETTask OnAwake()
		{

		}


		protected override void OnDestroy()
		{

		}
		#endregion


		/// <summary>
		/// 初始化
		/// </summary>
		public void InitView(Data_HallowLotteryItem config)
		{
			this.currentConfig = config;

			// The handler reads currentConfig when tapped, not when it is added, so it uses
			// whatever entry InitView last stored.
			this.ui.Background.AddListener(() =>
			{
				GameEntity.TipCtrl.ShowCommonPropBubbleWindow(this.currentConfig.RewardId, this.ui.Background.transform);
			});

			// Indexes 0 to 4 each pick a fixed tint, and any other value falls back to black.
			this.ui.Background.image.color = config.BackgroundColor switch
			{
				0 => new Color32(164, 176, 193, 255),
				1 => new Color(101 / 255f, 184 / 255f, 1, 1),
				2 => new Color(227 / 255f, 145 / 255f, 244 / 255f, 1),
				3 => new Color(254 / 255f, 205 / 255f, 56 / 255f, 1),
				4 => new Color32(218, 98, 94, 255),
				_ => Color.black,
			};

			BaseRewardItem rewardItem = BaseRewardItem.CreateByRewardId(this.currentConfig.RewardId, this.currentConfig.RewardNumber);
			this.ui.Icon.SetSpritePath(rewardItem.IconPath, false);
			// The count is prefixed with "x", so a RewardNumber of 5 shows as "x5".
			this.ui.Count_MyText.SetText("x" + this.currentConfig.RewardNumber);

			if (this.currentConfig.IsRare)
			{
				this.ui.Tag.SetActive(true);
			}
		}

		/// <summary>
		/// 播放开始动画
		/// </summary>
		public void PlayStartAnimation()
		{
			this.ui.SpineNode.Play("start", 0, false);
		}

		/// <summary>
		/// 播放领取动画
		/// </summary>
		public void PlayGetAnimation(Action callBack)
		{
			// The Complete handler runs the caller's callback first. It then sets an empty
			// animation on track 0 with zero mix time, so the get pose is cleared at once.
			this.ui.SpineNode.Play("get", 0, false).Complete += _ =>
			{
				callBack?.Invoke();
				this.ui.SpineNode.AnimationState.SetEmptyAnimation(0, 0);
			};
		}
	}


	public class uiUIHallowmasLotteryCell : MonoBehaviour
	{
		public ButtonPress Background;
		public Image Tag;
		public Image Icon;
		public MyText Count_MyText;
		public ContentSizeFitter Count_ContentSizeFitter;
		public SkeletonGraphic SpineNode;
		/// <summary>
		/// Each field is found by a fixed child path, so renaming or moving these nodes in the
		/// prefab breaks the lookup.
		/// </summary>
		private void Awake()
		{
			this.Background = this.transform.Find("Background").GetComponent<ButtonPress>();
			this.Tag = this.transform.Find("Background/Tag").GetComponent<Image>();
			this.Icon = this.transform.Find("Background/Icon").GetComponent<Image>();
			this.Count_MyText = this.transform.Find("Background/Count").GetComponent<MyText>();
			this.Count_ContentSizeFitter = this.transform.Find("Background/Count").GetComponent<ContentSizeFitter>();
			this.SpineNode = this.transform.Find("Background/SpineNode").GetComponent<SkeletonGraphic>();
		}
	}
}
