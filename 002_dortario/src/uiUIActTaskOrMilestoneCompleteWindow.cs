/*
 * View holder for the task or milestone completion window. Awake caches the Spine graphic and, for
 * each of the two caption nodes, both its text and the BoneFollowerGraphic on the same object,
 * which ties the caption to a skeleton bone.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
public class uiUIActTaskOrMilestoneCompleteWindow : MonoBehaviour
{
	public SkeletonGraphic spine;
	public MyText txtTaskTip_MyText;
	public BoneFollowerGraphic txtTaskTip_BoneFollowerGraphic;
	public MyText txtMilestoneTip_MyText;
	public BoneFollowerGraphic txtMilestoneTip_BoneFollowerGraphic;
	private void Awake()
	{
		spine = transform.Find("spine").GetComponent<SkeletonGraphic>();
		txtTaskTip_MyText = transform.Find("txtTaskTip").GetComponent<MyText>();
		txtTaskTip_BoneFollowerGraphic = transform.Find("txtTaskTip").GetComponent<BoneFollowerGraphic>();
		txtMilestoneTip_MyText = transform.Find("txtMilestoneTip").GetComponent<MyText>();
		txtMilestoneTip_BoneFollowerGraphic = transform.Find("txtMilestoneTip").GetComponent<BoneFollowerGraphic>();
	}
}
