/*
 * Holds references to the flip-box window's widgets: close and claim buttons, a video
 * double-reward button, the stage bar and points, the reward grid and two Spine animations.
 */
using ET;
using UnityEngine;
using UnityEngine.UI;

public class uiUIFlipBoxWindow:UnityEngine.MonoBehaviour
{
	public ButtonPress CloseBtn;
	public Image Bar;
	public HorizontalLayoutGroup PointNode;
	public ButtonPress TakeRewardBtn;
	public VideoButton ADDoubleBtn;
	public MyText firstTipTxt;
	public Image GameObject;
	public GridLayoutGroup RewardNode;
	public RectTransform targets;
	public Spine.Unity.SkeletonGraphic BlackHoleSpine;
	public Spine.Unity.SkeletonGraphic spine;

	/// <summary>
	/// Each widget is looked up by a fixed path under this transform. If a path is renamed in the
	/// prefab, Find returns null and the GetComponent call after it throws.
	/// </summary>
	private void Awake()
	{
		CloseBtn = transform.Find("#TopPin/CloseBtn").GetComponent<ButtonPress>();
		Bar = transform.Find("#TopPin/#StagesNode/#BarNode/Bar").GetComponent<Image>();
		PointNode = transform.Find("#TopPin/#StagesNode/PointNode").GetComponent<HorizontalLayoutGroup>();
		// The segment named "#" is a literal child name in these paths, not a wildcard.
		TakeRewardBtn = transform.Find("#BottomPin/#BottomBgNode/#/TakeRewardBtn").GetComponent<ButtonPress>();
		ADDoubleBtn = transform.Find("#BottomPin/#BottomBgNode/#/ADDoubleBtn#").GetComponent<VideoButton>();
		firstTipTxt = transform.Find("#BottomPin/#BottomBgNode/#/firstTipTxt").GetComponent<MyText>();
		GameObject = transform.Find("#BottomPin/#BottomBgNode/#/GameObject").GetComponent<Image>();
		RewardNode = transform.Find("#BottomPin/RewardNode").GetComponent<GridLayoutGroup>();
		targets = transform.Find("#CenterPin/targets").GetComponent<RectTransform>();
		BlackHoleSpine = transform.Find("#CenterPin/BlackHoleSpine#").GetComponent<Spine.Unity.SkeletonGraphic>();
		spine = transform.Find("#CenterPin/spine#").GetComponent<Spine.Unity.SkeletonGraphic>();
	}
}
