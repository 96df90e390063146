/*
 * Holds references to the Act1 row's child components, found by fixed paths in Awake. The stove
 * sits at the root, the role, belt and spawn parent under #bletNode, the head and name under
 * #headNode, and the startPos and endPos markers bound the sliding items.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using UnityEngine.U2D;

/// <summary>
/// 由工具自动生成，请不要编辑/删除该文件
/// </summary>
public class uiUISlotMachineRankItem_Act1 : MonoBehaviour
{
	public SkeletonGraphic stoveNode;
	public SkeletonGraphic spineRole;
	public SkeletonGraphic bletSpine;
	public RectTransform dynamicWoodsNode;
	public Image orderBg;
	public MyText orderTxt;
	public Image btnHeadBg;
	public Image imgPlayerHead;
	public MyText rankName;
	public MyText score;
	public Image tip;
	public RectTransform endPos;
	public RectTransform startPos;

	/// <summary>
	/// The paths must match the prefab hierarchy exactly; a missing child makes Find return null
	/// and the GetComponent call that follows throw. endPos and startPos serve only as position
	/// markers.
	/// </summary>
	private void Awake()
	{
		stoveNode = transform.Find("stoveNode").GetComponent<SkeletonGraphic>();
		spineRole = transform.Find("#bletNode/spineRole").GetComponent<SkeletonGraphic>();
		bletSpine = transform.Find("#bletNode/bletSpine").GetComponent<SkeletonGraphic>();
		dynamicWoodsNode = transform.Find("#bletNode/dynamicWoodsNode").GetComponent<RectTransform>();
		orderBg = transform.Find("#bletNode/orderBg").GetComponent<Image>();
		orderTxt = transform.Find("#bletNode/orderBg/orderTxt").GetComponent<MyText>();
		btnHeadBg = transform.Find("#headNode/btnHeadBg").GetComponent<Image>();
		imgPlayerHead = transform.Find("#headNode/btnHeadBg/imgPlayerHead").GetComponent<Image>();
		rankName = transform.Find("#headNode/rankName").GetComponent<MyText>();
		score = transform.Find("score").GetComponent<MyText>();
		tip = transform.Find("tip").GetComponent<Image>();
		endPos = transform.Find("endPos").GetComponent<RectTransform>();
		startPos = transform.Find("startPos").GetComponent<RectTransform>();
	}
}
