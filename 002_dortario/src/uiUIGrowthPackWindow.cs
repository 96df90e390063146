/*
 * Holds the growth pack window's close button, scroll view, content column and buy button with its
 * price. Awake finds each one by path.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIGrowthPackWindow : MonoBehaviour
{
	public ButtonPress BtnClose;
	public ScrollRect SV;
	public VerticalLayoutGroup Content;
	public ButtonPress BtnBuy;
	public MyText txtPrice;

	void Awake()
	{
		BtnClose = transform.Find("#Top/BtnClose").GetComponent<ButtonPress>();
		SV = transform.Find("#Bottom/SV").GetComponent<ScrollRect>();
		// Reward items are created under this node and it is what gets scrolled.
		Content = transform.Find("#Bottom/SV/#ViewPort/Content").GetComponent<VerticalLayoutGroup>();
		BtnBuy = transform.Find("#Bottom/BtnBuy").GetComponent<ButtonPress>();
		txtPrice = transform.Find("#Bottom/BtnBuy/txtPrice").GetComponent<MyText>();
	}
}
