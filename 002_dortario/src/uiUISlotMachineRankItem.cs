/*
 * Holds references to the rank row's child components for UISlotMachineRankItem, resolved by fixed
 * hierarchy paths in Awake. The # node carries the head, name and score, while rankState1 and
 * rankState2 are the two alternative rank displays.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

/// <summary>
/// 由工具自动生成，请不要编辑/删除该文件
/// </summary>
public class uiUISlotMachineRankItem : MonoBehaviour
{
	public Image bg;
	public Image chairIcon;
	public SkeletonGraphic spineRole;
	public Image fishNode;
	public SkeletonGraphic fishingrodSpine;
	public SkeletonSubmeshGraphic Renderer0;
	public Image btnHeadBg;
	public Image imgPlayerHead;
	public MyText rankName;
	public Image rankState1;
	public Image rankState2;
	public MyText rankStateTxt;
	public Image tip;
	public MyText rankScore;


	/// <summary>
	/// Each lookup depends on the exact child path. If a child is renamed or moved, Find returns
	/// null and the GetComponent call on it throws.
	/// </summary>
	private void Awake()
	{
		bg = transform.Find("bg").GetComponent<Image>();
		chairIcon = transform.Find("bg/chairIcon").GetComponent<Image>();
		spineRole = transform.Find("bg/chairIcon/spineRole").GetComponent<SkeletonGraphic>();
		fishNode = transform.Find("bg/fishNode").GetComponent<Image>();
		fishingrodSpine = transform.Find("bg/fishingrodSpine").GetComponent<SkeletonGraphic>();
		Renderer0 = transform.Find("bg/fishingrodSpine/Renderer0").GetComponent<SkeletonSubmeshGraphic>();
		btnHeadBg = transform.Find("#/btnHeadBg").GetComponent<Image>();
		imgPlayerHead = transform.Find("#/btnHeadBg/imgPlayerHead").GetComponent<Image>();
		rankName = transform.Find("#/rankName").GetComponent<MyText>();
		rankState1 = transform.Find("rankState1").GetComponent<Image>();
		rankState2 = transform.Find("rankState2").GetComponent<Image>();
		rankStateTxt = transform.Find("rankState2/rankStateTxt").GetComponent<MyText>();
		tip = transform.Find("tip").GetComponent<Image>();
		rankScore = transform.Find("#/rankScore").GetComponent<MyText>();
	}
}
