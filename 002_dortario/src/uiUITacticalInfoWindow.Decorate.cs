/*
 * A view holder for the tactical info window. Awake finds each widget by its hierarchy path under
 * this transform and caches the component in a public field for UITacticalInfoWindow. Paths start
 * at #bg, with the content and attribute widgets nested under #bg/#content. The effect, HP and ATK
 * name nodes are each fetched twice, once as text and once as a size fitter. The fields are filled
 * only in Awake, and a node moved or renamed in the hierarchy is no longer found at its path.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class uiUITacticalInfoWindow : MonoBehaviour
{
    public ButtonPress btnClose;
    public MyText nameTxt;
    public Image QualityBg;
    public Image Icon;
    /// <summary>
    /// The stars row. The window passes its GameObject to a stars element.
    /// </summary>
    public HorizontalLayoutGroup UIStarsItem;
    /// <summary>
    /// The two star images inside the stars row.
    /// </summary>
    public Image Star;
    public Image Star_1;
    public MyText Level;
    public MyText EffectName_MyText;
    /// <summary>
    /// Same node as EffectName_MyText, read as a different component.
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
    private void Awake()
    {
        // Every path is relative to this component's transform.
        btnClose = transform.Find("#bg/btnClose").GetComponent<ButtonPress>();
        nameTxt = transform.Find("#bg/#content/nameTxt").GetComponent<MyText>();
        QualityBg = transform.Find("#bg/#content/QualityBg").GetComponent<Image>();
        Icon = transform.Find("#bg/#content/QualityBg/Icon").GetComponent<Image>();
        UIStarsItem = transform.Find("#bg/#content/QualityBg/UIStarsItem").GetComponent<HorizontalLayoutGroup>();
        Star = transform.Find("#bg/#content/QualityBg/UIStarsItem/Star").GetComponent<Image>();
        Star_1 = transform.Find("#bg/#content/QualityBg/UIStarsItem/Star_1").GetComponent<Image>();
        Level = transform.Find("#bg/#content/QualityBg/Level").GetComponent<MyText>();
        EffectName_MyText = transform.Find("#bg/#content/#AttrArea/#Effect/EffectName").GetComponent<MyText>();
        EffectName_ContentSizeFitter = transform.Find("#bg/#content/#AttrArea/#Effect/EffectName").GetComponent<ContentSizeFitter>();
        // EffectValue sits under the EffectName node, while EffectMaxValue is a sibling of it
        // under #Effect.
        EffectValue = transform.Find("#bg/#content/#AttrArea/#Effect/EffectName/EffectValue").GetComponent<MyText>();
        EffectMaxValue = transform.Find("#bg/#content/#AttrArea/#Effect/EffectMaxValue").GetComponent<MyText>();
        HP_MyText = transform.Find("#bg/#content/#AttrArea/#Attr/HP").GetComponent<MyText>();
        HP_ContentSizeFitter = transform.Find("#bg/#content/#AttrArea/#Attr/HP").GetComponent<ContentSizeFitter>();
        HPValue = transform.Find("#bg/#content/#AttrArea/#Attr/HP/HPValue").GetComponent<MyText>();
        ATK_MyText = transform.Find("#bg/#content/#AttrArea/#Attr/ATK").GetComponent<MyText>();
        ATK_ContentSizeFitter = transform.Find("#bg/#content/#AttrArea/#Attr/ATK").GetComponent<ContentSizeFitter>();
        ATKValue = transform.Find("#bg/#content/#AttrArea/#Attr/ATK/ATKValue").GetComponent<MyText>();
    }
}
