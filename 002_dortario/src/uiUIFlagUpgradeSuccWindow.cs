/*
 * Binds the level-up result window's nodes by path in Awake, replacing any inspector values in the
 * public fields.
 */
using UnityEngine;
using UnityEngine.UI;


public class uiUIFlagUpgradeSuccWindow : MonoBehaviour
{
	public RectTransform lightAnim;
	public MyText FlagName;
	public MyText FlagQuality;
	public Image FlagIcon;
	public RectTransform Hp;
	public RectTransform Attack;
	public ButtonPress ConfirmBtn;

	private void Awake()
	{		
		lightAnim = transform.Find("lightAnim").GetComponent<RectTransform>();
		FlagName = transform.Find("FlagName").GetComponent<MyText>();
		FlagQuality = transform.Find("FlagQuality").GetComponent<MyText>();
		FlagIcon = transform.Find("FlagIcon").GetComponent<Image>();
		// Hp and Attack are row containers under #AttrGroup; each must hold #AttrName, #PreValue
		// and #CurrValue children for SetAttrInfo.
		Hp = transform.Find("#AttrGroup/Hp").GetComponent<RectTransform>();
		Attack = transform.Find("#AttrGroup/Attack").GetComponent<RectTransform>();
		ConfirmBtn = transform.Find("ConfirmBtn").GetComponent<ButtonPress>();
	}
}
