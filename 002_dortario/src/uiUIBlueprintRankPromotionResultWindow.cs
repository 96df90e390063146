/*
 * Caches the rank promotion result window's parts by fixed child path when Unity calls Awake.
 * RankUpAnim and ConfirmBtn sit outside Content, so they stay active while the result window hides
 * Content before its animation event fires. EffectItem1 and EffectItem2 are CanvasGroups, so
 * fading their alpha fades every label under them together. Each group holds the previous and
 * current value for one bonus.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Spine.Unity;

public class uiUIBlueprintRankPromotionResultWindow : MonoBehaviour
{
	public UnityEngine.RectTransform Content;
	public UnityEngine.RectTransform lightAnim;
	public MyText RankName;
	public UnityEngine.UI.VerticalLayoutGroup EffectGroup;
	public UnityEngine.CanvasGroup EffectItem1;
	public MyText LastOffLineAddtionalValue;
	public MyText CurrOffLineAddtionlValue;
	public UnityEngine.CanvasGroup EffectItem2;
	public MyText LastRevenueAddtionalValue;
	public MyText CurrRevenueAddtionalValue;
	public SkeletonGraphic RoleSpine;
	public SkeletonGraphic RankUpAnim;
	public ButtonPress ConfirmBtn;
	void Awake()
	{
		Content = ((Component)transform.Find("Content")).GetComponent<UnityEngine.RectTransform>();
		lightAnim = ((Component)transform.Find("Content/lightAnim")).GetComponent<UnityEngine.RectTransform>();
		// "#" is a literal segment of this hierarchy path, matched exactly by Find.
		RankName = ((Component)transform.Find("Content/#/RankName")).GetComponent<MyText>();
		EffectGroup = ((Component)transform.Find("Content/EffectGroup")).GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
		EffectItem1 = ((Component)transform.Find("Content/EffectGroup/EffectItem1")).GetComponent<UnityEngine.CanvasGroup>();
		LastOffLineAddtionalValue = ((Component)transform.Find("Content/EffectGroup/EffectItem1/LastOffLineAddtionalValue")).GetComponent<MyText>();
		CurrOffLineAddtionlValue = ((Component)transform.Find("Content/EffectGroup/EffectItem1/CurrOffLineAddtionlValue")).GetComponent<MyText>();
		EffectItem2 = ((Component)transform.Find("Content/EffectGroup/EffectItem2")).GetComponent<UnityEngine.CanvasGroup>();
		LastRevenueAddtionalValue = ((Component)transform.Find("Content/EffectGroup/EffectItem2/LastRevenueAddtionalValue")).GetComponent<MyText>();
		CurrRevenueAddtionalValue = ((Component)transform.Find("Content/EffectGroup/EffectItem2/CurrRevenueAddtionalValue")).GetComponent<MyText>();
		RoleSpine = ((Component)transform.Find("Content/RoleSpine")).GetComponent<SkeletonGraphic>();
		// RankUpAnim is the SkeletonGraphic whose named animation and event drive the result
		// window's reveal sequence.
		RankUpAnim = ((Component)transform.Find("RankUpAnim")).GetComponent<SkeletonGraphic>();
		ConfirmBtn = ((Component)transform.Find("ConfirmBtn")).GetComponent<ButtonPress>();
	}
}
