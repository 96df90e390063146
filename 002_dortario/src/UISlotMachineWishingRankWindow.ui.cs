/*
 * Looks up the wishing rank window's four reward containers, the countdown text, the close image,
 * the jump button and the scroll container for player rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISlotMachineWishingRankWindow : MonoBehaviour
{

public RectTransform RewardContent1;
public RectTransform RewardContent2;
public RectTransform RewardContent3;
public RectTransform RewardContent4;
public MyText CountDown;
public Image CloseButton;
public HLButton JumpButton;
public RectTransform Container;

void Awake()
{
    // The four containers line up with the four rank reward tiers, which the window fills in index
    // order 0 to 3.
    this.RewardContent1 = this.transform.Find("Background/#Left/Image (1)/#RankReq1/BG/RewardContent").GetComponent<RectTransform>();
    this.RewardContent2 = this.transform.Find("Background/#Left/Image (1)/#RankReq2/BG/RewardContent").GetComponent<RectTransform>();
    this.RewardContent3 = this.transform.Find("Background/#Left/Image (1)/#RankReq3/BG/RewardContent").GetComponent<RectTransform>();
    this.RewardContent4 = this.transform.Find("Background/#Left/Image (1)/#RankReq4/BG/RewardContent").GetComponent<RectTransform>();
    this.CountDown = this.transform.Find("Background/#Left/Image (1)/RemainText").GetComponent<MyText>();
    this.CloseButton = this.transform.Find("Background/#TitleRoot/TitleBG/CloseButton").GetComponent<Image>();
    this.JumpButton = this.transform.Find("Background/#Left/Image (1)/BarInfoPanel/HLButton").GetComponent<HLButton>();
    this.Container = this.transform.Find("#Right/#ScrollView/Viewport/Container").GetComponent<RectTransform>();
}
}
