/*
 * Generated view for the Act6 row: Awake caches the bar, its two border containers, the badge, the
 * drill and the head components by path.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

#pragma warning disable CS0108
public class uiUISlotMachineRankItem_Act6 : MonoBehaviour
{
/* Auto binding code. Do not modify. {{{ */
public Image bg;
public RectTransform leftBorder;
public RectTransform rightBorder;
public Image rankBg;
public MyText rankTxt;
public SkeletonGraphic spineDrill;
public MyText rankScore;
public Image headBg;
public Image btnHeadBg;
public Image imgPlayerHead;
public MyText rankName;
public Image tip;

/// <summary>
/// leftBorder and rightBorder are the parents the row element clones its templates into; the
/// templates aren't bound here and are found by the row element in its own OnAwake.
/// </summary>
private void Awake()
{
    bg = transform.Find("bg").GetComponent<Image>();
    leftBorder = transform.Find("bg/#/leftBorder").GetComponent<RectTransform>();
    rightBorder = transform.Find("bg/#/rightBorder").GetComponent<RectTransform>();
    rankBg = transform.Find("bg/rankBg").GetComponent<Image>();
    rankTxt = transform.Find("bg/rankBg/rankTxt").GetComponent<MyText>();
    spineDrill = transform.Find("bg/spineDrill").GetComponent<SkeletonGraphic>();
    rankScore = transform.Find("bg/#/rankScore").GetComponent<MyText>();
    headBg = transform.Find("#/headBg").GetComponent<Image>();
    btnHeadBg = transform.Find("#/btnHeadBg").GetComponent<Image>();
    imgPlayerHead = transform.Find("#/btnHeadBg/imgPlayerHead").GetComponent<Image>();
    rankName = transform.Find("#/rankName").GetComponent<MyText>();
    tip = transform.Find("tip").GetComponent<Image>();
}
/* }}} */
}
