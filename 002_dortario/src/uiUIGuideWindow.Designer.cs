using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/*此文件为自动生成，请勿更改*/
public class uiUIGuideWindow : MonoBehaviour
{
	public Image dark;
	public AreaPointerRetargetCenter PointerRetarget_AreaPointerRetargetCenter;
	public Image PointerRetarget_Image;
	public HollowOutMask hollowMask_HollowOutMask;
	public ButtonPress hollowMask_ButtonPress;
	public RectTransform hollow;
	public SkeletonGraphic spineHollow;
	public Image finger;
	public MyText tapContinue;
	public Image wordPanel_Image;
	public UIGradient wordPanel_UIGradient;
	public Image icon;
	public Text say;
	public MyText name;
	public ButtonPress jumpBtn;
	private void Awake()
	{
		dark = transform.Find("dark").GetComponent<Image>();
		PointerRetarget_AreaPointerRetargetCenter = transform.Find("dark/PointerRetarget").GetComponent<AreaPointerRetargetCenter>();
		PointerRetarget_Image = transform.Find("dark/PointerRetarget").GetComponent<Image>();
		hollowMask_HollowOutMask = transform.Find("dark/hollowMask").GetComponent<HollowOutMask>();
		hollowMask_ButtonPress = transform.Find("dark/hollowMask").GetComponent<ButtonPress>();
		hollow = transform.Find("dark/hollow").GetComponent<RectTransform>();
		spineHollow = transform.Find("dark/hollow/spineHollow").GetComponent<SkeletonGraphic>();
		finger = transform.Find("dark/finger").GetComponent<Image>();
		tapContinue = transform.Find("tapContinue").GetComponent<MyText>();
		wordPanel_Image = transform.Find("wordPanel").GetComponent<Image>();
		wordPanel_UIGradient = transform.Find("wordPanel").GetComponent<UIGradient>();
		icon = transform.Find("wordPanel/#/icon").GetComponent<Image>();
		say = transform.Find("wordPanel/#/#/say").GetComponent<Text>();
		name = transform.Find("wordPanel/#/#/#1/name").GetComponent<MyText>();
		jumpBtn = transform.Find("jumpBtn").GetComponent<ButtonPress>();
	}
}
