/*
 * Draws one row of the mail list. Assigning ItemData redraws the row: the title, the reward
 * previews, the time left, and the read or claimed look. Clicking the row opens
 * UIEmailContentWindow with this mail. Reward previews reuse the children of content, and child 0
 * is both the template and the first slot. _slotRewards maps each slot to its current reward, so a
 * handler added once stays correct when the slot is reused.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

    public class UIEmailItem: UIElement
    {
        [UIViewBinding]
        private uiUIEmailItem ui;
        
        private MailData _itemData;
        // The reward currently shown by each preview slot; a slot's click handler reads it here.
        private readonly Dictionary<Transform, BaseRewardItem> _slotRewards = new Dictionary<Transform, BaseRewardItem>();
        public MailData ItemData
        {
            get => _itemData;
            // Every assignment redraws the whole row, even when the same mail is assigned again.
            set
            {
                _itemData = value;
                RefreshUI();
            }
        }
        
        private EmailStateEnum State => GameEntity.DataCtrl.Email.GetEmailStateEnumById(ItemData.Id);
        private MultilingualData Content => ItemData.Multilingual[(int)GameEntity.LanguageCtrl.CurrentLanguage];

        protected override async ETTask OnAwake()
        {
            transform.GetComponent<ButtonPress>().AddListener(OpenThisEmail);
        }

        protected override void OnDestroy()
        {
        }

        private void RefreshUI()
        {
            SetTitleText(Content.Title);
            RefreshReward();
            RefreshLeftTime();
            SetHasRead();
        }

        private void RefreshReward()
        {
            // Without a first child there is nothing to clone, so no previews are drawn.
            if (ui.content.transform.childCount < 1)
                return;
            
            // Unlike the content window, child 0 counts as a slot here. Example: 1 child and 3
            // rewards clones 2, giving 3 children, all active. A later mail with 1 reward keeps
            // only child 0 active.
            if (ui.content.transform.childCount < ItemData.Reward.Count)
            {
                int createCount = ItemData.Reward.Count - ui.content.transform.childCount;
                for (int i = 0; i < createCount; i++)
                {
                    UnityEngine.Object.Instantiate(ui.content.transform.GetChild(0), ui.content.transform);
                }
            }

            for (int i = 0; i < ui.content.transform.childCount; i++)
            {
                ui.content.transform.GetChild(i).SetActive(i < ItemData.Reward.Count);
            }

            int index = 0;
            // Keys are sorted ascending so previews appear in reward-id order whatever the
            // dictionary order is.
            var keyList = new List<int>(ItemData.Reward.Keys);
            keyList.Sort();
            
            foreach (var key in keyList)
            {
                double propAmout = ItemData.Reward[key];
                var itemTF = ui.content.transform.GetChild(index);
                SetRewardItem(itemTF, key, propAmout);
                index++;
            }
        }

        private void RefreshLeftTime()
        {
            // LeftTime is compared with the server timestamp as an end time. A past end is clamped
            // to 0, e.g. 1000 - 1200 = -200 becomes 0.
            var timeGap = ItemData.LeftTime - GameEntity.DateTimeServer.TimeStamp;
            if (timeGap < 0)
            {
                timeGap = 0;
            }

            // The formatted duration is inserted into the localized "UIEmail_3" text.
            string timeStr = GameEntity.LanguageCtrl.GetById("UIEmail_3", TimeFormatUtils.ToString((double)timeGap, default(TimeUnit)));
            ui.TimeText.SetText(timeStr);
        }

        private void SetTitleText(string text)
        {
            ui.Title_MyText.SetText(text);
        }

        private void SetTextWithOmit(MyText textTemp, Vector2 size, string text)
        {
           textTemp.text = text;
           var textSize = textTemp.GetComponent<RectTransform>().sizeDelta;
        }

        private void SetHasRead()
        {
            // HasRead and Complete both count as read, which picks the icon. The dimming mask
            // appears only for Complete.
            bool hasRead = State != EmailStateEnum.None;
            
            ui.Mask.SetActive(State == EmailStateEnum.Complete);
            
            ui.StateIcon.SetSpritePath(GameEntity.Email.GetEmailIcon(ItemData.IconType, hasRead));
        }
        
        private void OpenThisEmail()
        {
            // The mail is passed as args[0], which the window casts back to MailData.
            GameEntity.UICtrl.OpenWindow<UIEmailContentWindow>(new object[] { ItemData });
        }
        
        private void SetRewardItem(Transform tf, int rewardId, double count)
        {
            var button = tf.GetComponent<ButtonPress>();
            var icon = tf.Find("icon").GetComponent<Image>();
            var numText = tf.Find("num").GetComponent<MyText>();
            var iconBg = tf.Find("printBg").GetComponent<Image>();
            var iconFg = iconBg.transform.Find("printContent").GetComponent<Image>();
            
            var prop = BaseRewardItem.CreateByRewardId(rewardId, count);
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
            
            // The count is formatted with ConvertCurrencyFormatDynamic and prefixed with "x".
            numText.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(count, false, false));
            // Each slot gets one click handler, added the first time it is drawn; it uses the
            // slot's current reward.
            if (!_slotRewards.ContainsKey(tf))
                button.AddListener(()=> {_slotRewards[tf].OnClick(tf);});
            // The assignment comes after the ContainsKey check, so a slot seen for the first time
            // gets both its handler and its entry.
            _slotRewards[tf] = prop;
        }
    }

    public class uiUIEmailItem : MonoBehaviour {

        public Image StateIcon;
        public MyText Title_MyText;
        public ITextScroll Title_ITextScroll;
        public MyText TimeText;
        public GridLayoutGroup content;
        public Image Mask;
        public Image emailIcon;

        /// <summary>
        /// Finds each widget by path from the row root.
        /// </summary>
        private void Awake() {
            StateIcon = transform.Find("#LeftIcon/StateIcon").GetComponent<Image>();
            Title_MyText = transform.Find("#MidNode/#/Title").GetComponent<MyText>();
            Title_ITextScroll = transform.Find("#MidNode/#/Title").GetComponent<ITextScroll>();
            TimeText = transform.Find("#MidNode/TimeText").GetComponent<MyText>();
            content = transform.Find("#MidNode/#ScrollRect/#RectMask/content").GetComponent<GridLayoutGroup>();
            Mask = transform.Find("Mask").GetComponent<Image>();
            emailIcon = transform.Find("Mask/emailIcon").GetComponent<Image>();
        }
    }
