/*
 * Binds the detail window's prefab nodes by fixed paths in Awake. If a node is renamed or moved,
 * Find returns null and the GetComponent call throws. Public fields are overwritten here,
 * replacing any inspector values.
 */
using UnityEngine;
using UnityEngine.UI;


public class uiUIFlagDetailWindow : MonoBehaviour
{
	public Image MainContent;
	public ButtonPress BtnClose;
	public ButtonPress BtnUnlock;
	public MyText txtUpgradeNeed;
	public GameObject uiUIFlagShortInfo2Item;
	public GameObject uiUIFlagDetailInfoItem;

	private void Awake()
	{		
		MainContent = transform.Find("MainContent").GetComponent<Image>();
		BtnClose = transform.Find("MainContent/BtnClose").GetComponent<ButtonPress>();
		BtnUnlock = transform.Find("MainContent/BtnUnlock").GetComponent<ButtonPress>();
		// The price text sits inside the unlock button, under a child named #.
		txtUpgradeNeed = transform.Find("MainContent/BtnUnlock/#/txtUpgradeNeed").GetComponent<MyText>();
		uiUIFlagShortInfo2Item = transform.Find("MainContent/ui#UIFlagShortInfo2Item").gameObject;
		uiUIFlagDetailInfoItem = transform.Find("MainContent/ui#UIFlagDetailInfoItem").gameObject;
	}
}
