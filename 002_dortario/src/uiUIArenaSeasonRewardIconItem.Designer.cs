using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using DG.Tweening;

public class uiUIArenaSeasonRewardIconItem : MonoBehaviour
{

	public Image imgQuality;
	public Image streamLight;
	public Image imgPropIcon_Image;
	public Rect2Circle imgPropIcon_Rect2Circle;
	public MyText txtPropCount;
	public Spine.Unity.SkeletonGraphic spine;
	public ButtonPress btnPropInfo;
	public HorizontalLayoutGroup StarList;


	void Awake()
	{
		imgQuality = transform.Find("imgQuality").GetComponent<Image>();
		streamLight = transform.Find("imgQuality/streamLight").GetComponent<Image>();
		imgPropIcon_Image = transform.Find("imgQuality/imgPropIcon").GetComponent<Image>();
		imgPropIcon_Rect2Circle = transform.Find("imgQuality/imgPropIcon").GetComponent<Rect2Circle>();
		txtPropCount = transform.Find("imgQuality/txtPropCount").GetComponent<MyText>();
		spine = transform.Find("imgQuality/spine").GetComponent<Spine.Unity.SkeletonGraphic>();
		btnPropInfo = transform.Find("imgQuality/btnPropInfo").GetComponent<ButtonPress>();
		StarList = transform.Find("imgQuality/StarList").GetComponent<HorizontalLayoutGroup>();
	}
}
