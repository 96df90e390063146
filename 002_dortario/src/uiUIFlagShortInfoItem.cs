/*
 * Resolves the short-info panel's widgets by fixed child paths when Unity calls Awake and exposes
 * them as public fields for UIFlagShortInfoItem. The paths mirror the prefab hierarchy, so
 * renaming or moving a child makes its Find return null.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
using Dortario.Framework;
using Spine.Unity;


public class uiUIFlagShortInfoItem : MonoBehaviour
{
    public RectTransform FlagNode;
    public UnityEngine.UI.Image imgBg;
    public UnityEngine.UI.Image imgFlag;
    public MyText txtFlagName;
    public SkeletonGraphic upgradeAnim;
    public MyText txtLv;
    public ButtonPress BtnLvInfo;
    public RectTransform HPNode;
    public RectTransform ATKNode;

    void Awake()
    {
        FlagNode = transform.Find("FlagNode").GetComponent<RectTransform>();
        imgBg = transform.Find("FlagNode/imgBg").GetComponent<UnityEngine.UI.Image>();
        imgFlag = transform.Find("FlagNode/imgFlag").GetComponent<UnityEngine.UI.Image>();
        txtFlagName = transform.Find("FlagNode/txtFlagName").GetComponent<MyText>();
        upgradeAnim = transform.Find("FlagNode/upgradeAnim").GetComponent<SkeletonGraphic>();
        txtLv = transform.Find("txtLv").GetComponent<MyText>();
        BtnLvInfo = transform.Find("#infoBg/#TittleNode/BtnLvInfo").GetComponent<ButtonPress>();
        // The HP and ATK nodes are stored only as RectTransforms; their inner widgets are found by
        // name each time the attributes are drawn.
        HPNode = transform.Find("#infoBg/HPNode").GetComponent<RectTransform>();
        ATKNode = transform.Find("#infoBg/ATKNode").GetComponent<RectTransform>();
    }
}
