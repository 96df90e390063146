/*
 * A view holder for a selected equip panel. Awake finds each child by path and caches its
 * component in a public field. The layout follows the tactical info window's: a quality background
 * with icon, stars and level, then effect, HP and ATK rows under #AttrArea. Here the paths are
 * rooted directly at this transform. The panel also has a progress slider with a count text, and
 * take-off, dress and strengthen buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class uiUITacticalSelectedEquipItem : MonoBehaviour
{
    public MyText EquipName;
    public Image QualityBg;
    public Image Icon;
    public HorizontalLayoutGroup UIStarsItem;
    /// <summary>
    /// The two star images under the stars row.
    /// </summary>
    public Image Star;
    public Image Star_1;
    public MyText Level;
    /// <summary>
    /// A slider whose Count text is its child.
    /// </summary>
    public Slider ProgressBar;
    public MyText Count;
    public MyText EffectName_MyText;
    /// <summary>
    /// Shares the EffectName node with EffectName_MyText.
    /// </summary>
    public ContentSizeFitter EffectName_ContentSizeFitter;
    public MyText EffectValue;
    public MyText EffectMaxValue;
    public MyText HP_MyText;
    public ContentSizeFitter HP_ContentSizeFitter;
    public MyText HPValue;
    public MyText ATK_MyText;
    public ContentSizeFitter ATK_ContentSizeFitter;
    public MyText ATKValue;
    /// <summary>
    /// Plain Unity buttons, unlike the ButtonPress close button in the info window.
    /// </summary>
    public Button TakeOffBtn;
    public Button DressBtn;
    public MyText DressBtnTxt;
    public Button StrengthenBtn;

    private void Awake()
    {
        // Paths here have no #bg or #content prefix and resolve against this object's own
        // children.
        EquipName = transform.Find("EquipName").GetComponent<MyText>();
        QualityBg = transform.Find("QualityBg").GetComponent<Image>();
        Icon = transform.Find("QualityBg/Icon").GetComponent<Image>();
        UIStarsItem = transform.Find("QualityBg/UIStarsItem").GetComponent<HorizontalLayoutGroup>();
        Star = transform.Find("QualityBg/UIStarsItem/Star").GetComponent<Image>();
        Star_1 = transform.Find("QualityBg/UIStarsItem/Star_1").GetComponent<Image>();
        Level = transform.Find("QualityBg/Level").GetComponent<MyText>();
        ProgressBar = transform.Find("ProgressBar").GetComponent<Slider>();
        Count = transform.Find("ProgressBar/Count").GetComponent<MyText>();
        EffectName_MyText = transform.Find("#AttrArea/#Effect/EffectName").GetComponent<MyText>();
        EffectName_ContentSizeFitter = transform.Find("#AttrArea/#Effect/EffectName").GetComponent<ContentSizeFitter>();
        // EffectValue is nested under the name node, while EffectMaxValue sits beside it under
        // #Effect.
        EffectValue = transform.Find("#AttrArea/#Effect/EffectName/EffectValue").GetComponent<MyText>();
        EffectMaxValue = transform.Find("#AttrArea/#Effect/EffectMaxValue").GetComponent<MyText>();
        HP_MyText = transform.Find("#AttrArea/#Attr/HP").GetComponent<MyText>();
        HP_ContentSizeFitter = transform.Find("#AttrArea/#Attr/HP").GetComponent<ContentSizeFitter>();
        HPValue = transform.Find("#AttrArea/#Attr/HP/HPValue").GetComponent<MyText>();
        ATK_MyText = transform.Find("#AttrArea/#Attr/ATK").GetComponent<MyText>();
        ATK_ContentSizeFitter = transform.Find("#AttrArea/#Attr/ATK").GetComponent<ContentSizeFitter>();
        ATKValue = transform.Find("#AttrArea/#Attr/ATK/ATKValue").GetComponent<MyText>();
        // The three buttons and the dress button's label sit at the top level or directly under
        // DressBtn.
        TakeOffBtn = transform.Find("TakeOffBtn").GetComponent<Button>();
        DressBtn = transform.Find("DressBtn").GetComponent<Button>();
        DressBtnTxt = transform.Find("DressBtn/DressBtnTxt").GetComponent<MyText>();
        StrengthenBtn = transform.Find("StrengthenBtn").GetComponent<Button>();
    }
}
