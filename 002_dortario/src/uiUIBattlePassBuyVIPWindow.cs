/*
 * Caches the VIP purchase window's widgets by looking up fixed child paths under this object when
 * it wakes.
 */
using Dortario;

using UnityEngine;
using UnityEngine.UI;

public class uiUIBattlePassBuyVIPWindow : MonoBehaviour
{
    public UnityEngine.UI.Button MaskBtn;
    public Image windowBg;
    public Image ImporveBg;
    public MyText UpgradeText;
    public ButtonPress closeBtn;
    public ContentSizeFitter content;
    public Image Panel1;
    public GridLayoutGroup Grid1;
    public Image Panel2;
    public GridLayoutGroup Grid2;
    public PurchaseButton BtnBuy_PurchaseButton;
    public Image BtnBuy_Image;
    public MyText valueRatio;
    public MyText priceText;

    /// <summary>
    /// The paths mirror the prefab hierarchy, so renaming or moving a node makes Find return null
    /// and GetComponent throw. Grid1 and Grid2 are children of Panel1 and Panel2, which the window
    /// resizes and moves, and both panels sit under the content node. The purchase button and its
    /// image are two components read from the same BtnBuy node.
    /// </summary>
    private void Awake()
    {
        MaskBtn = this.transform.Find("MaskBtn").GetComponent<UnityEngine.UI.Button>();
        windowBg = this.transform.Find("#Bg/#UpNode/windowBg").GetComponent<Image>();
        ImporveBg = this.transform.Find("#Bg/#UpNode/ImporveBg").GetComponent<Image>();
        UpgradeText = this.transform.Find("#Bg/#UpNode/ImporveBg/UpgradeText").GetComponent<MyText>();
        closeBtn = this.transform.Find("#Bg/closeBtn").GetComponent<ButtonPress>();
        content = this.transform.Find("#Bg/#rewardDispNode/#RectMask/content").GetComponent<ContentSizeFitter>();
        Panel1 = this.transform.Find("#Bg/#rewardDispNode/#RectMask/content/Panel1").GetComponent<Image>();
        Grid1 = this.transform.Find("#Bg/#rewardDispNode/#RectMask/content/Panel1/Grid1").GetComponent<GridLayoutGroup>();
        Panel2 = this.transform.Find("#Bg/#rewardDispNode/#RectMask/content/Panel2").GetComponent<Image>();
        Grid2 = this.transform.Find("#Bg/#rewardDispNode/#RectMask/content/Panel2/Grid2").GetComponent<GridLayoutGroup>();
        BtnBuy_PurchaseButton = this.transform.Find("#Bg/BtnBuy").GetComponent<PurchaseButton>();
        BtnBuy_Image = this.transform.Find("#Bg/BtnBuy").GetComponent<Image>();
        valueRatio = this.transform.Find("#Bg/BtnBuy/#/valueRatio").GetComponent<MyText>();
        priceText = this.transform.Find("#Bg/BtnBuy/priceText").GetComponent<MyText>();
    }
}
