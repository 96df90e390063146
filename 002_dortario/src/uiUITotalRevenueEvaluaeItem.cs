/*
 * Binds the revenue evaluation widget in Awake. It holds the revenue number row, the Evaluate rect
 * with its section area image and arrow, and two arrow texts. Each field is found by child path,
 * so renaming a prefab child breaks the lookup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
public class uiUITotalRevenueEvaluaeItem : UnityEngine.MonoBehaviour
{
	public UnityEngine.UI.HorizontalLayoutGroup RevenueItem;
	public MyText RevenueNum_MyText;
	public UnityEngine.UI.ContentSizeFitter RevenueNum_ContentSizeFitter;
	public UnityEngine.RectTransform Evaluate;
	public UnityEngine.UI.Image NormalSectionArea;
	public UnityEngine.UI.Image Arrow;
	public MyText NormalArrowTxt;
	public MyText GoodArrowTxt;
	private void Awake()
	{
		this.RevenueItem = base.transform.Find("RevenueItem").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
		this.RevenueNum_MyText = base.transform.Find("RevenueItem/RevenueNum").GetComponent<MyText>();
		// RevenueNum gives both the text and its ContentSizeFitter from the same object.
		this.RevenueNum_ContentSizeFitter = base.transform.Find("RevenueItem/RevenueNum").GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.Evaluate = base.transform.Find("Evaluate").GetComponent<UnityEngine.RectTransform>();
		this.NormalSectionArea = base.transform.Find("Evaluate/NormalSectionArea").GetComponent<UnityEngine.UI.Image>();
		this.Arrow = base.transform.Find("Evaluate/Arrow").GetComponent<UnityEngine.UI.Image>();
		// The normal and good arrow texts each sit under their own node inside Evaluate.
		this.NormalArrowTxt = base.transform.Find("Evaluate/#NormalArrowNode/NormalArrowTxt").GetComponent<MyText>();
		this.GoodArrowTxt = base.transform.Find("Evaluate/#GoodArrowNode/GoodArrowTxt").GetComponent<MyText>();
	}
}
