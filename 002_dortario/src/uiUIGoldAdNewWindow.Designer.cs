using UnityEngine;
using UnityEngine.UI;
public class uiUIGoldAdNewWindow : MonoBehaviour
{
        public Image OptionOneImage;
        public MyText OptionOneText;
        public VideoButton OptionOneButton;
        public Image OptionOneCDButton;
        public MyText txtCDLeftTime;
        public MyText OptionTwoMarkText;
        public Image OptionTwoImage;
        public MyText OptionTwoText;
        public ButtonPress OptionTwoButton;
        public Image OptionTwoButtonIcon;
        public MyText OptionTwoButtonText;
        public MyText OptionThreeMarkText;
        public Image OptionThreeImage;
        public MyText OptionThreeText;
        public ButtonPress OptionThreeButton;
        public Image OptionThreeButtonIcon;
        public MyText OptionThreeButtonText;
        public MyText GetGemDesc;
        public Slider ProgressBar;
        public RectTransform AdIconGroup;
        public MyText GemCount;
        public Button CloseBtn;

        private void Awake()
        {
                OptionOneImage = transform.Find("#Bg/#OptionOne/OptionOneImage").GetComponent<Image>();
                OptionOneText = transform.Find("#Bg/#OptionOne/OptionOneText").GetComponent<MyText>();
                OptionOneButton = transform.Find("#Bg/#OptionOne/OptionOneButton#").GetComponent<VideoButton>();
                OptionOneCDButton = transform.Find("#Bg/#OptionOne/OptionOneCDButton").GetComponent<Image>();
                txtCDLeftTime = transform.Find("#Bg/#OptionOne/OptionOneCDButton/txtCDLeftTime").GetComponent<MyText>();
                OptionTwoMarkText = transform.Find("#Bg/#OptionTwo/#OptionTwoMark/OptionTwoMarkText").GetComponent<MyText>();
                OptionTwoImage = transform.Find("#Bg/#OptionTwo/OptionTwoImage").GetComponent<Image>();
                OptionTwoText = transform.Find("#Bg/#OptionTwo/OptionTwoText").GetComponent<MyText>();
                OptionTwoButton = transform.Find("#Bg/#OptionTwo/OptionTwoButton").GetComponent<ButtonPress>();
                OptionTwoButtonIcon = transform.Find("#Bg/#OptionTwo/OptionTwoButton/OptionTwoButtonIcon").GetComponent<Image>();
                OptionTwoButtonText = transform.Find("#Bg/#OptionTwo/OptionTwoButton/OptionTwoButtonText").GetComponent<MyText>();
                OptionThreeMarkText = transform.Find("#Bg/#OptionThree/#OptionThreeMark/OptionThreeMarkText").GetComponent<MyText>();
                OptionThreeImage = transform.Find("#Bg/#OptionThree/OptionThreeImage").GetComponent<Image>();
                OptionThreeText = transform.Find("#Bg/#OptionThree/OptionThreeText").GetComponent<MyText>();
                OptionThreeButton = transform.Find("#Bg/#OptionThree/OptionThreeButton").GetComponent<ButtonPress>();
                OptionThreeButtonIcon = transform.Find("#Bg/#OptionThree/OptionThreeButton/OptionThreeButtonIcon").GetComponent<Image>();
                OptionThreeButtonText = transform.Find("#Bg/#OptionThree/OptionThreeButton/OptionThreeButtonText").GetComponent<MyText>();
                GetGemDesc = transform.Find("#Bg/#/GetGemDesc").GetComponent<MyText>();
                ProgressBar = transform.Find("#Bg/#/ProgressBar").GetComponent<Slider>();
                AdIconGroup = transform.Find("#Bg/#/AdIconGroup").GetComponent<RectTransform>();
                GemCount = transform.Find("#Bg/#/#Gem/GemCount").GetComponent<MyText>();
                CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<Button>();
        }
}
