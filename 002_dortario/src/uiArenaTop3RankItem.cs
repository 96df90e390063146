/*
 * Finds a rank entry's role and pet spines, rank and VIP images and name text by child name in
 * Awake.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiArenaTop3RankItem: MonoBehaviour
{
	public SkeletonGraphic spine_role;
	public Image           img_rank;
	public Image           img_vip;
	public MyText          txt_name;
	public SkeletonGraphic spine_pet;
	private void Awake()
	{
		var trans = transform;
		// Find returns null for a missing child name, so the GetComponent call that follows
		// throws.
		spine_role = trans.Find("spine_role").GetComponent<SkeletonGraphic>();
		img_rank = trans.Find("img_rank").GetComponent<Image>();
		img_vip = trans.Find("img_vip").GetComponent<Image>();
		txt_name = trans.Find("txt_name").GetComponent<MyText>();
		spine_pet = trans.Find("spine_pet").GetComponent<SkeletonGraphic>();
	}
}
