/*
 * Finds the drop-rate row's background, star strip, content layout and rate texts by path on
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUICommonEquipDropRateItem : MonoBehaviour
{
    public Image Bg;
    public HorizontalLayoutGroup UIStarsItem;
    public Image Star;
    public HorizontalLayoutGroup Content;
    public RectTransform Left;
    public MyText CurrRate;
    public Image Right;
    public Image Arrow;
    public MyText NextRate;
    private void Awake()
    {
        Bg = transform.Find("Bg").GetComponent<Image>();
        // This layout group's game object is what UICommonEquipDropRateItem hands to
        // UIStarsItem.Awake.
        UIStarsItem = transform.Find("UIStarsItem").GetComponent<HorizontalLayoutGroup>();
        Star = transform.Find("UIStarsItem/Star").GetComponent<Image>();
        Content = transform.Find("Content").GetComponent<HorizontalLayoutGroup>();
        Left = transform.Find("Content/Left").GetComponent<RectTransform>();
        CurrRate = transform.Find("Content/Left/CurrRate").GetComponent<MyText>();
        // Right contains the arrow and the next-rank rate, so toggling it shows or hides both at
        // once.
        Right = transform.Find("Content/Right").GetComponent<Image>();
        Arrow = transform.Find("Content/Right/Arrow").GetComponent<Image>();
        NextRate = transform.Find("Content/Right/NextRate").GetComponent<MyText>();
    }
}
