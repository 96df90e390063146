/*
 * Binds the summary item's nodes by path in Awake, replacing any inspector values in the public
 * fields. UIFlagShortInfo2Item reads these fields after binding.
 */
using UnityEngine;
using UnityEngine.UI;


public class uiUIFlagShortInfo2Item : MonoBehaviour
{
	public RectTransform FlagNode;
	public Image imgBg;
	public Image imgFlag;
	public MyText txtFlagName;
	public MyText txtLv;
	public RectTransform SpeAttrNode;
	public RectTransform ComAttrNode;

	private void Awake()
	{		
		FlagNode = transform.Find("FlagNode").GetComponent<RectTransform>();
		imgBg = transform.Find("FlagNode/imgBg").GetComponent<Image>();
		imgFlag = transform.Find("FlagNode/imgFlag").GetComponent<Image>();
		txtFlagName = transform.Find("txtFlagName").GetComponent<MyText>();
		txtLv = transform.Find("txtLv").GetComponent<MyText>();
		// Both attribute rows sit under #infoBg; UIFlagShortInfo2Item looks up their inner ##
		// child later.
		SpeAttrNode = transform.Find("#infoBg/SpeAttrNode").GetComponent<RectTransform>();
		ComAttrNode = transform.Find("#infoBg/ComAttrNode").GetComponent<RectTransform>();
	}
}
