/*
 * Caches the upgrade push-pack window's child components by fixed paths in Unity's Awake for
 * UISholveUpgradePushPackWindow.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISholveUpgradePushPackWindow: MonoBehaviour
{

    public ButtonPress CloseBtn;
    public MyText CurrRank;
    public MyText NextRank;
    public UnityEngine.UI.VerticalLayoutGroup Content;
    public MyText EndLv;
    public UnityEngine.UI.HorizontalLayoutGroup UIStorePropGroupItem;
    public UnityEngine.UI.Image Btn_Image;
    /// <summary>
    /// Btn carries both an Image and the PurchaseButton, and Price is a text child under it.
    /// </summary>
    public PurchaseButton Btn_PurchaseButton;
    public MyText Price;

    private void Awake()
    {
        // Transform.Find returns null for a missing path, so a renamed child makes this Awake
        // throw.
        this.CloseBtn = this.transform.Find("#/#/CloseBtn").GetComponent<ButtonPress>();
        this.CurrRank = this.transform.Find("#/#Rank/CurrRank").GetComponent<MyText>();
        this.NextRank = this.transform.Find("#/#Rank/#/NextRank").GetComponent<MyText>();
        this.Content = this.transform.Find("#/#RateList/#Viewport/Content").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        this.EndLv = this.transform.Find("#/EndLv").GetComponent<MyText>();
        this.UIStorePropGroupItem = this.transform.Find("#/UIStorePropGroupItem").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        this.Btn_Image = this.transform.Find("#/Btn").GetComponent<UnityEngine.UI.Image>();
        this.Btn_PurchaseButton = this.transform.Find("#/Btn").GetComponent<PurchaseButton>();
        this.Price = this.transform.Find("#/Btn/Price").GetComponent<MyText>();
    }
}
