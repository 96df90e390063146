/*
 * Holds the Christmas pass panel's component references, found once in Awake by paths below this
 * object's transform. UIChristmasPassElement reads them through its bound ui field.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario;
using Spine.Unity;

public class uiUIChristmasPassElement : MonoBehaviour
{
	public Slider              slider;
	public MyText              sliderTxt;
	public Image               flyNode;
	public MyText              currentLvTxt;
	public ScrollRect          scrollRect;
	public RectTransform       rewardList;
	public Image               seperateLine;
	public ButtonPress         addIcon;
	public RectTransform       specialNode;
	public Image               hasgainAllNode;
	public Image               btnBuy_Image;
	public PurchaseButton      btnBuy_PurchaseButton;
	public MyText              buyTxt;
	public MyText              valueRatio;

	private void Awake()
	{
		slider = transform.Find("#expNode/slider").GetComponent<Slider>();
		sliderTxt = transform.Find("#expNode/slider/sliderTxt").GetComponent<MyText>();
		flyNode = transform.Find("#expNode/flyNode").GetComponent<Image>();
		currentLvTxt = transform.Find("#expNode/#lv/currentLvTxt").GetComponent<MyText>();
		scrollRect = transform.Find("#mid/scrollRect").GetComponent<ScrollRect>();
		rewardList = transform.Find("#mid/scrollRect/#Viewport/rewardList").GetComponent<RectTransform>();
		seperateLine = transform.Find("#mid/scrollRect/#Viewport/seperateLine").GetComponent<Image>();
		// addIcon is a child of seperateLine, so it moves and hides along with the line.
		addIcon = transform.Find("#mid/scrollRect/#Viewport/seperateLine/addIcon").GetComponent<ButtonPress>();
		specialNode = transform.Find("specialNode").GetComponent<RectTransform>();
		hasgainAllNode = transform.Find("specialNode/hasgainAllNode").GetComponent<Image>();
		// btnBuy_Image and btnBuy_PurchaseButton are two components on the same btnBuy object.
		btnBuy_Image = transform.Find("#bottomNode/btnBuy").GetComponent<Image>();
		btnBuy_PurchaseButton = transform.Find("#bottomNode/btnBuy").GetComponent<PurchaseButton>();
		buyTxt = transform.Find("#bottomNode/btnBuy/buyTxt").GetComponent<MyText>();
		valueRatio = transform.Find("#bottomNode/btnBuy/#/valueRatio").GetComponent<MyText>();
	}
}
