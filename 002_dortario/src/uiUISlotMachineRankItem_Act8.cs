/*
 * Generated view for the Act8 row: Awake caches the road, car, badge and head components by path
 * under this transform.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

#pragma warning disable CS0108
public class uiUISlotMachineRankItem_Act8 : MonoBehaviour
{
/* Auto binding code. Do not modify. {{{ */
public SkeletonGraphic roadSpine;
public RectTransform carNode;
public Image rankBg;
public MyText rankTxt;
public SkeletonGraphic carSpine;
public MyText rankScore;
public Image headBg;
public Image btnHeadBg;
public Image imgPlayerHead;
public MyText rankName;
public Image tip;

/// <summary>
/// Same layout as the Act5 view without the zombie nodes; rankScore sits under a node literally
/// named "#" inside carNode, so it moves with the car.
/// </summary>
private void Awake()
{
    roadSpine = transform.Find("roadSpine").GetComponent<SkeletonGraphic>();
    carNode = transform.Find("carNode").GetComponent<RectTransform>();
    rankBg = transform.Find("carNode/rankBg").GetComponent<Image>();
    rankTxt = transform.Find("carNode/rankBg/rankTxt").GetComponent<MyText>();
    carSpine = transform.Find("carNode/carSpine").GetComponent<SkeletonGraphic>();
    rankScore = transform.Find("carNode/#/rankScore").GetComponent<MyText>();
    headBg = transform.Find("#/headBg").GetComponent<Image>();
    btnHeadBg = transform.Find("#/btnHeadBg").GetComponent<Image>();
    imgPlayerHead = transform.Find("#/btnHeadBg/imgPlayerHead").GetComponent<Image>();
    rankName = transform.Find("#/rankName").GetComponent<MyText>();
    tip = transform.Find("tip").GetComponent<Image>();
}
/* }}} */
}
