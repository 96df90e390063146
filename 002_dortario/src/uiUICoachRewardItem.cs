/*
 * On Awake, caches one reward card's widgets. UICoachRewardItem shows either imgBigIcon or spine,
 * never both, and fills the name and effect texts.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;

public class uiUICoachRewardItem : MonoBehaviour {
	public MyText txtName;
	public Image imgBigIcon;
	public SkeletonGraphic spine;
	public MyText txtEffectName;
	public MyText txtEffectNum;
	private void Awake()
	{
		var tmpref = transform;
		txtName = tmpref.Find("txtName").GetComponent<MyText>();
		imgBigIcon = tmpref.Find("imgBigIcon").GetComponent<Image>();
		spine = tmpref.Find("spine").GetComponent<SkeletonGraphic>();
		txtEffectName = tmpref.Find("#/txtEffectName").GetComponent<MyText>();
		txtEffectNum = tmpref.Find("#/txtEffectNum").GetComponent<MyText>();
	}
}
