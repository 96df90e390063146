using UnityEngine;
using UnityEngine.UI;
public class uiUIGoldAdWindow : MonoBehaviour
{
        public Image GoldItem2;
        public MyText GoldCount2;
        public MyText DiamondCount;
        public Image GoldItem;
        public MyText GoldCount1;
        public RectTransform ExtraAwardNode;
        public Image weeklyNode;
        public MyText txtWeeklyRankPoint;
        public ButtonPress BtnWeeklyRankInfo;
        public Image christmasNode;
        public MyText christmasReward;
        public VideoButton GetRewardBtn;
        public RectTransform WatchAdArea;
        public RectTransform UseTicketArea;
        public Button CloseBtn;
        public MyText GetGemDesc;
        public Slider ProgressBar;
        public RectTransform AdIconGroup;
        public MyText GemCount;

        private void Awake()
        {
                GoldItem2 = transform.Find("GoldItem2").GetComponent<Image>();
                GoldCount2 = transform.Find("GoldItem2/GoldCount2").GetComponent<MyText>();
                DiamondCount = transform.Find("GoldItem2/DiamondCount").GetComponent<MyText>();
                GoldItem = transform.Find("GoldItem").GetComponent<Image>();
                GoldCount1 = transform.Find("GoldItem/GoldCount1").GetComponent<MyText>();
                ExtraAwardNode = transform.Find("ExtraAwardNode").GetComponent<RectTransform>();
                weeklyNode = transform.Find("ExtraAwardNode/weeklyNode").GetComponent<Image>();
                txtWeeklyRankPoint = transform.Find("ExtraAwardNode/weeklyNode/txtWeeklyRankPoint").GetComponent<MyText>();
                BtnWeeklyRankInfo = transform.Find("ExtraAwardNode/weeklyNode/BtnWeeklyRankInfo").GetComponent<ButtonPress>();
                christmasNode = transform.Find("ExtraAwardNode/christmasNode").GetComponent<Image>();
                christmasReward = transform.Find("ExtraAwardNode/christmasNode/christmasReward").GetComponent<MyText>();
                GetRewardBtn = transform.Find("GetRewardBtn").GetComponent<VideoButton>();
                WatchAdArea = transform.Find("GetRewardBtn/#btn/WatchAdArea").GetComponent<RectTransform>();
                UseTicketArea = transform.Find("GetRewardBtn/#btn/UseTicketArea").GetComponent<RectTransform>();
                CloseBtn = transform.Find("CloseBtn").GetComponent<Button>();
                GetGemDesc = transform.Find("#/GetGemDesc").GetComponent<MyText>();
                ProgressBar = transform.Find("#/ProgressBar").GetComponent<Slider>();
                AdIconGroup = transform.Find("#/AdIconGroup").GetComponent<RectTransform>();
                GemCount = transform.Find("#/#Gem/GemCount").GetComponent<MyText>();
        }
}
