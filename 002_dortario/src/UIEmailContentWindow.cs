/*
 * Shows one mail, passed as args[0] when the window opens. Opening an unread mail moves it on at
 * once: to HasRead if it carries rewards, or to Complete if not. The window then fills in the
 * title, body, inscription, button label and reward grid, and resizes the text area. The confirm
 * button claims unclaimed rewards, shows a tip when they are already claimed, or closes the window
 * when there are none. While the window is open, Event_OnEmailStateChange regrays the button and
 * updates the reward masks without rebuilding the grid.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

    [UIWindowConfigBinding(70)]
    public class UIEmailContentWindow : UIWindow
    {
        [UIViewBinding]
        private uiUIEmailContentWindow ui;
        
        /// <summary>
        /// AdjustTextAreaHeight uses originHeight when the reward grid is shown, and the taller
        /// newHeight when the grid is hidden and its space can go to the text.
        /// </summary>
        private float originHeight = 583; //原来区域 的高度 len————content
        private float newHeight =1010;  //拓展后区域的 高度 len————content+btn

        private MailData itemData;
        /// <summary>
        /// When true, closing the window raises Event_OnEmailStateChange.
        /// </summary>
        private bool isStateChange;
        
        /// <summary>
        /// Minimum gap, in scroll-area units, between the scroll area height and the main text
        /// height for the inscription to use TextCorner2 instead of TextCorner1. Example: 583 - 500
        /// = 83 ≥ 50 picks TextCorner2, while 583 - 560 = 23 picks TextCorner1.
        /// </summary>
        private const float CORNER_THRESHOLD = 50f;
        
        /// <summary>
        /// False when itemData is null, when Reward is null, or when Reward is empty.
        /// </summary>
        private bool HasReward => this.itemData is { Reward: { Count: > 0 } };
        /// <summary>
        /// Read from the mail store on every use, so it picks up changes made by SetEmailState.
        /// </summary>
        private EmailStateEnum State => GameEntity.Email.GetEmailStateEnumById(this.itemData?.Id);
        /// <summary>
        /// Picks the text by the current language's integer value, so Multilingual needs an entry
        /// at that index.
        /// </summary>
        private MultilingualData Content => this.itemData.Multilingual[(int)GameEntity.LanguageCtrl.CurrentLanguage];
        
        protected override async ETTask OnAwake()
        {
            ui.closeBtn.AddListener(ToCloseWindow);
            ui.BtnSure.AddListener(TryGetRewardAndClose);
        }
        
        protected override void OnDestroy()
        {
            itemData = null;
        }

        protected override async ETTask OnAfterShow(object[] args)
        {
            // The first argument must be a MailData, or the cast throws.
            itemData = (MailData)args[0];
            // The read state is updated before drawing so the button and masks reflect the new
            // state.
            SetStateCausedByRead();
            RefreshUI();
            
            await base.OnAfterShow(args);
        }

        private void RefreshUI()
        {
            ui.TextTitle.SetText(Content.Title);
            ui.TextMain.SetText(Content.Content);
            
            ui.TextCorner1.SetText(Content.Inscribe);
            ui.TextCorner2_MyText.SetText(Content.Inscribe);
            
            RefreshBtn();
            RefreshCornerText();
            RefreshRewardNode();
            
            // Runs after RefreshCornerText, so the inscription choice measures the scroll area at
            // the height it had before this resize.
            AdjustTextAreaHeight();
        }
        
        private void RefreshBtn()
        {
            if (HasReward)
            {
                // "Common_2" is used for mails with rewards and "Common_3" for mails without.
                ui.btnText.SetTextID("Common_2");
            }
            else
            {
                ui.btnText.SetTextID("Common_3");
            }
            // The button is grayed only when the rewards have already been claimed. Mails without
            // rewards keep the normal look.
            if (HasReward && State == EmailStateEnum.Complete)
            {
                UIHelper.SetBtnAndText2DOutlineGray(ui.BtnSure, ui.btnText.GetComponent<Text2DOutline>());
            }
            else
            {
                UIHelper.ResetBtnAndText2DOutline(ui.BtnSure, ui.btnText.GetComponent<Text2DOutline>());
            }
        }
        
        private void RefreshCornerText()
        {
            // Height of the measured main text rect. A taller text leaves a smaller gap below.
            var OneRowHeight = ui.TextMain.rectTransform.sizeDelta.y;
            var ScrollHeight = ui.ScrollTextNode.GetComponent<RectTransform>().sizeDelta.y;
            var needShowCorner = ScrollHeight - OneRowHeight >= CORNER_THRESHOLD;
            ui.TextCorner1.SetActive(!needShowCorner);
            ui.TextCorner2_MyText.SetActive(needShowCorner);
        }
        
        private void RefreshRewardNode()
        {
            ui.RewardNode.SetActive(HasReward);
            if (!HasReward)
                return;
            TryInitRewardItem();
            RefreshRewardItem();
        }
        
        private void TryInitRewardItem()
        {
            // Child 0 is the template. It is cloned but never filled, so slots are children 1 to
            // Count. Example: 1 child and 3 rewards makes 3 clones, giving 4 children with 1 to 3
            // active. A later mail with 1 reward clones nothing and hides 2 and 3.
            var currentCount = ui.content.transform.childCount - 1;
            var targetCount = this.itemData.Reward.Count;
            
            for (var i = currentCount; i < targetCount; i++) 
                Object.Instantiate(ui.content.transform.GetChild(0), ui.content.transform);

            for (var i = 1; i < ui.content.transform.childCount; i++) 
                ui.content.transform.GetChild(i).SetActive(i <= targetCount);
        }
        
        private void RefreshRewardItem()
        {
            var index = 1;

            // Slots follow the enumeration order of Reward. Slot numbers start at 1 to skip the
            // template.
            foreach (var (rewardId, rewardCount) in this.itemData.Reward)
            {
                var baseRewardItem = BaseRewardItem.CreateByRewardId(rewardId, rewardCount);

                // A mask over each reward marks it as claimed once the mail is Complete.
                SetItemData(ui.content.transform.GetChild(index), baseRewardItem, this.State == EmailStateEnum.Complete);
                index++;
            }
        }

        /// <summary>
        /// Updates only the masks of slots 1 to Count, keeping their icons and click handlers.
        /// </summary>
        private void RefreshRewardMask()
        {
            for (var index = 1; index <= this.itemData.Reward.Count; index++)
            {
                SetRewardItemMask(ui.content.transform.GetChild(index), this.State == EmailStateEnum.Complete);
            }
        }
        
        [EventBinding(nameof(GameEventDefines.Event_OnEmailStateChange))]
        private void OnEmailStateChange(BaseEventArgs args)
        {
            // Events that arrive while the window is not open are ignored.
            if (!IsOpening)
                return;
            
            // HasRead is already what RefreshUI drew, so only a move to another state, such as
            // Complete after a claim, needs a redraw.
            if (this.State == EmailStateEnum.HasRead)
                return;
            
            RefreshBtn();
            RefreshRewardMask();
        }
        
        private void AdjustTextAreaHeight()
        {
            var scrollTextNodeRect = ui.ScrollTextNode.GetComponent<RectTransform>();
            
            // The local newHeight hides the field of the same name. Example: with rewards the
            // height becomes 583, without them 1010.
            var newHeight = this.HasReward ? this.originHeight : this.newHeight;
            
            scrollTextNodeRect.sizeDelta = new Vector2(scrollTextNodeRect.sizeDelta.x, newHeight);
        }

        private void SetStateCausedByRead()
        {
            // Only unread mails (None) change state. Reopening a mail keeps whatever state it has.
            if (this.State != EmailStateEnum.None)
                return;
            
            // A mail with rewards stops at HasRead so it can still be claimed. A mail without
            // rewards goes straight to Complete.
            var newState = this.HasReward ? EmailStateEnum.HasRead : EmailStateEnum.Complete;
            GameEntity.Email.SetEmailState(this.itemData.Id, newState);
        }

        private void TryGetRewardAndClose()
        {
            //有奖励且未领取
            if (this.HasReward && this.State == EmailStateEnum.HasRead)
            {
                // The window stays open after a claim. It closes only through the no-reward branch
                // or the close button.
                GameEntity.Email.SetEmailState(this.itemData.Id, EmailStateEnum.Complete);
                GameEntity.Email.DisplayAllRewardCache();
            }
            //有奖励且已领取
            else if (this.HasReward && this.State == EmailStateEnum.Complete)
                GameEntity.TipCtrl.Tip("Tips_26");
            //无奖励
            else if (!this.HasReward)
                this.ToCloseWindow();
        }
        
        public override void ToCloseWindow()
        {
            if (this.isStateChange)
            {
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_OnEmailStateChange);
            }
            base.ToCloseWindow();
        }

        private void SetItemData(Transform item, BaseRewardItem prop, bool showMask)
        {
            if (item == null)
                return;

            // Each slot needs children named count, img, mask and printBg/printContent, plus a
            // Button. A missing one makes Find return null and the next call throw.
            var countText = item.Find("count").GetComponent<MyText>();
            var icon = item.Find("img").GetComponent<Image>();
            var mask = item.Find("mask");
            var iconBg = item.Find("printBg").GetComponent<Image>();
            var iconFg = iconBg.transform.Find("printContent").GetComponent<Image>();
            var button = item.GetComponent<Button>();
            
            // Blueprint rewards are drawn as a background plus a foreground image. Every other
            // type uses the single icon.
            var isBlueprint = (prop.RewardType == RewardTypeEnum.Blueprint);
            iconBg.SetActive(isBlueprint);
            icon.SetActive(!isBlueprint);
            if (isBlueprint)
            {
                iconBg.SetSpritePath(prop.IconBgPath);
                iconFg.SetSpritePath(prop.IconPath);
            }
            else
            {
                icon.SetSpritePath(prop.IconPath);
            }
            
            // For example, a count of 5 shows "x5".
            countText.SetText($"x{prop.Count}");
            
            mask.SetActive(showMask);
            
            // Clearing the listeners first stops reused slots from piling up handlers from earlier
            // mails. The new handler captures this slot's reward.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() =>
            {
                prop.OnClick(icon.transform);
            });
        }

        private void SetRewardItemMask(Transform item, bool showMask)
        {
            if (item == null)
                return;
            
            var mask = item.Find("mask");
            mask.SetActive(showMask);
        }
    }

    public class uiUIEmailContentWindow : MonoBehaviour {

        public MyText Title;
        public ButtonPress closeBtn;
        public MyText TextTitle;
        public ScrollRect ScrollTextNode;
        public HyperlinkText TextMain;
        public MyText TextCorner1;
        public MyText TextCorner2_MyText;
        public ContentSizeFitter TextCorner2_ContentSizeFitter;
        public Image RewardNode;
        public GridLayoutGroup content;
        public ButtonPress BtnSure;
        public MyText btnText;

        /// <summary>
        /// Finds every widget by path from the window root.
        /// </summary>
        private void Awake() {
            Title = transform.Find("#Bg/#TitleNode/Title").GetComponent<MyText>();
            closeBtn = transform.Find("#Bg/closeBtn").GetComponent<ButtonPress>();
            TextTitle = transform.Find("#Bg/TextTitle").GetComponent<MyText>();
            ScrollTextNode = transform.Find("#Bg/ScrollTextNode").GetComponent<ScrollRect>();
            TextMain = transform.Find("#Bg/ScrollTextNode/#RectMask/#MainNode/TextMain").GetComponent<HyperlinkText>();
            TextCorner1 = transform.Find("#Bg/ScrollTextNode/#RectMask/#MainNode/TextCorner1").GetComponent<MyText>();
            TextCorner2_MyText = transform.Find("#Bg/ScrollTextNode/TextCorner2").GetComponent<MyText>();
            TextCorner2_ContentSizeFitter = transform.Find("#Bg/ScrollTextNode/TextCorner2").GetComponent<ContentSizeFitter>();
            RewardNode = transform.Find("#Bg/RewardNode").GetComponent<Image>();
            content = transform.Find("#Bg/RewardNode/#ScrollRect/#RectMask/content").GetComponent<GridLayoutGroup>();
            BtnSure = transform.Find("#Bg/#BtnNode/BtnSure").GetComponent<ButtonPress>();
            btnText = transform.Find("#Bg/#BtnNode/BtnSure/btnText").GetComponent<MyText>();
        }
    }
