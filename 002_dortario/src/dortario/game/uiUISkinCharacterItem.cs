/*
 * Binds one skin card's widgets by fixed paths under its transform when Awake runs, and
 * UISkinCharacterItem fills them in. Every node sits under Background, whose ButtonPress receives
 * the card's click. StarArea must contain at least one child, because the star refresh clones
 * child 0 to reach five slots.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Coffee.UIExtensions;


namespace Dortario.Game;

public class uiUISkinCharacterItem : MonoBehaviour
{
    public ButtonPress Background;
    public Image SkinBackground;
    public Image Shading;
    public Image CharacterSkin;
    public HorizontalLayoutGroup StarArea;
    public Image UpgradeProgressBar;
    public Image UpgradeFiller;
    public MyText UpgradeText;
    public Image UpgradeIcon;
    public MyText MaxText_MyText;
    public ContentSizeFitter MaxText_ContentSizeFitter;
    public Image LockNode;
    public RectTransform SelectNode;
    public Image CornerIcon;
    public Image NewIcon;



    void Awake()
    {
        Background = transform.Find("Background").GetComponent<ButtonPress>();
        SkinBackground = transform.Find("Background/SkinBackground").GetComponent<Image>();
        Shading = transform.Find("Background/SkinBackground/Shading").GetComponent<Image>();
        CharacterSkin = transform.Find("Background/SkinBackground/CharacterSkin").GetComponent<Image>();
        StarArea = transform.Find("Background/SkinBackground/StarArea#").GetComponent<HorizontalLayoutGroup>();
        UpgradeProgressBar = transform.Find("Background/UpgradeProgressBar").GetComponent<Image>();
        UpgradeFiller = transform.Find("Background/UpgradeProgressBar/UpgradeFiller").GetComponent<Image>();
        UpgradeText = transform.Find("Background/UpgradeProgressBar/UpgradeText").GetComponent<MyText>();
        // UpgradeIcon is a child of UpgradeProgressBar, so in Unity it is also hidden whenever the
        // bar is deactivated at max stars.
        UpgradeIcon = transform.Find("Background/UpgradeProgressBar/UpgradeIcon").GetComponent<Image>();
        MaxText_MyText = transform.Find("Background/MaxText").GetComponent<MyText>();
        MaxText_ContentSizeFitter = transform.Find("Background/MaxText").GetComponent<ContentSizeFitter>();
        LockNode = transform.Find("Background/LockNode").GetComponent<Image>();
        // This node is fetched only as a RectTransform because the card toggles nothing on it but
        // its active state.
        SelectNode = transform.Find("Background/SelectNode").GetComponent<RectTransform>();
        CornerIcon = transform.Find("Background/CornerIcon").GetComponent<Image>();
        NewIcon = transform.Find("Background/NewIcon").GetComponent<Image>();
    }
}
