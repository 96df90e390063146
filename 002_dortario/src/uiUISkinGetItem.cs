/*
 * Caches the purchase card's child components by fixed hierarchy paths when the object wakes, for
 * UISkinGetItem to drive. If a path is missing, Find returns null and the following GetComponent
 * call throws, so renaming prefab children means changing these strings. Each field is filled once
 * here and not refreshed later.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUISkinGetItem : MonoBehaviour
{
    public Image        ActiveNode;
    public ButtonPress  Background;
    public Image        SkinBackground;
    public Image        Shading;
    public Image        CharacterSkin;
    /// <summary>
    /// Its children are the star slots that the card clones and repaints.
    /// </summary>
    public HorizontalLayoutGroup StarArea;
    public Image        PurchaseArea_Image;
    /// <summary>
    /// This is the same PurchaseArea object as the image above, reached through its layout
    /// component.
    /// </summary>
    public HorizontalLayoutGroup PurchaseArea_HorizontalLayoutGroup;
    public MyText       Price;
    public MyText       ActivityText;
    public Image        CornerIcon;
    /// <summary>
    /// The card only toggles this node on and off, so the transform alone is cached.
    /// </summary>
    public RectTransform        CornerMark;

	void Awake()
	{
        ActiveNode = transform.Find("ActiveNode").GetComponent<Image>();
        Background = transform.Find("Background").GetComponent<ButtonPress>();
        SkinBackground = transform.Find("Background/SkinBackground").GetComponent<Image>();
        Shading = transform.Find("Background/SkinBackground/Shading").GetComponent<Image>();
        CharacterSkin = transform.Find("Background/SkinBackground/CharacterSkin").GetComponent<Image>();
        StarArea = transform.Find("Background/SkinBackground/StarArea#").GetComponent<HorizontalLayoutGroup>();
        PurchaseArea_Image = transform.Find("Background/PurchaseArea").GetComponent<Image>();
        PurchaseArea_HorizontalLayoutGroup = transform.Find("Background/PurchaseArea").GetComponent<HorizontalLayoutGroup>();
        Price = transform.Find("Background/PurchaseArea/Price").GetComponent<MyText>();
        ActivityText = transform.Find("Background/ActivityText").GetComponent<MyText>();
        CornerIcon = transform.Find("Background/CornerIcon").GetComponent<Image>();
        CornerMark = transform.Find("Background/CornerMark").GetComponent<RectTransform>();
    }
}
