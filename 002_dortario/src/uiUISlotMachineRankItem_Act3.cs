/*
 * Generated view for one rank row: Awake looks up each child by a fixed path under this transform
 * and caches its component in a public field for the owning row element to use.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

#pragma warning disable CS0108
/// <summary>
/// CS0108 is disabled above so generated field names that hide inherited members compile without
/// warnings.
/// </summary>
public class uiUISlotMachineRankItem_Act3 : MonoBehaviour
{
/* Auto binding code. Do not modify. {{{ */
public Image headBg;
public Image btnHeadBg;
public Image imgPlayerHead;
public MyText rankName;
public MyText score;
public RectTransform woodsNode;
public Image tip;
public RectTransform endPos;
public RectTransform roleNode;
public SkeletonGraphic spineRole;
public SkeletonGraphic bletSpine;
public RectTransform bletWoodNode;
public SkeletonGraphic woodVfxSpine;
public RectTransform dynamicWoodsNode;
public Image orderBg;
public MyText orderTxt;
public Image bletWood;
public RectTransform startPos;

/// <summary>
/// Paths mirror the prefab hierarchy, and "#" is a literal character in node names, as in
/// "woodsNode#". If a node is renamed or moved, Find returns null and the GetComponent call on it
/// throws, so the binding breaks in Awake.
/// </summary>
private void Awake()
{
    headBg = transform.Find("#headNode/headBg").GetComponent<Image>();
    btnHeadBg = transform.Find("#headNode/btnHeadBg").GetComponent<Image>();
    imgPlayerHead = transform.Find("#headNode/btnHeadBg/imgPlayerHead").GetComponent<Image>();
    rankName = transform.Find("#headNode/rankName").GetComponent<MyText>();
    score = transform.Find("#woods/score").GetComponent<MyText>();
    woodsNode = transform.Find("#woods/woodsNode#").GetComponent<RectTransform>();
    tip = transform.Find("tip").GetComponent<Image>();
    endPos = transform.Find("endPos").GetComponent<RectTransform>();
    roleNode = transform.Find("#bletNode/roleNode").GetComponent<RectTransform>();
    spineRole = transform.Find("#bletNode/roleNode/spineRole").GetComponent<SkeletonGraphic>();
    bletSpine = transform.Find("#bletNode/bletSpine").GetComponent<SkeletonGraphic>();
    bletWoodNode = transform.Find("#bletNode/bletWoodNode").GetComponent<RectTransform>();
    woodVfxSpine = transform.Find("#bletNode/bletWoodNode/woodVfxSpine").GetComponent<SkeletonGraphic>();
    dynamicWoodsNode = transform.Find("#bletNode/bletWoodNode/dynamicWoodsNode").GetComponent<RectTransform>();
    orderBg = transform.Find("#bletNode/bletWoodNode/orderBg").GetComponent<Image>();
    orderTxt = transform.Find("#bletNode/bletWoodNode/orderBg/orderTxt").GetComponent<MyText>();
    bletWood = transform.Find("#bletNode/bletWoodNode/bletWood").GetComponent<Image>();
    startPos = transform.Find("#bletNode/bletWoodNode/startPos").GetComponent<RectTransform>();
}
/* }}} */
}
