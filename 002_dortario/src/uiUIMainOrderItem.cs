/*
 * Looks up the order item's button, images, progress and cooldown texts and red dot by fixed child
 * paths in Awake, and keeps them in public fields for the script that drives the item.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainOrderItem : MonoBehaviour
{
	public ButtonPress Btn;

	public Image imgBg;

	public Image imgOrder;

	public MyText txtProgress;

	public Image CDNode;

	public MyText txtCDLeftTime;

	public RedDoter RedDot;

	void Awake()
	{
		Btn = this.transform.Find("Btn").GetComponent<ButtonPress>();
		imgBg = this.transform.Find("Btn/imgBg").GetComponent<Image>();
		imgOrder = this.transform.Find("Btn/imgOrder").GetComponent<Image>();
		txtProgress = this.transform.Find("Btn/txtProgress").GetComponent<MyText>();
		CDNode = this.transform.Find("Btn/CDNode").GetComponent<Image>();
		// The cooldown text is a child of CDNode, so deactivating CDNode's GameObject also hides
		// the text.
		txtCDLeftTime = this.transform.Find("Btn/CDNode/txtCDLeftTime").GetComponent<MyText>();
		RedDot = this.transform.Find("RedDot").GetComponent<RedDoter>();
	}
}
