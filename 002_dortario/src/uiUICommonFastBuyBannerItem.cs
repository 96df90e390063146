/*
 * Finds the banner's jump button, icon, count, buy button and price text by path on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUICommonFastBuyBannerItem : MonoBehaviour
{
    public ButtonPress btnJump;
    public Image imgIcon;
    public MyText txtCount;
    public ButtonPress btnBuy;
    public MyText txtPrice;
    private void Awake()
    {
        btnJump = transform.Find("btnJump").GetComponent<ButtonPress>();
        imgIcon = transform.Find("btnJump/#/imgIcon").GetComponent<Image>();
        txtCount = transform.Find("btnJump/#/txtCount").GetComponent<MyText>();
        // The buy button sits inside the jump button, which gives it its own click target separate
        // from the jump.
        btnBuy = transform.Find("btnJump/btnBuy").GetComponent<ButtonPress>();
        txtPrice = transform.Find("btnJump/btnBuy/txtPrice").GetComponent<MyText>();
    }
}
