/*
 * Binds the role button's button, portrait node, level text and red dot by path under "Btn".
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable
public class uiUIMainRoleItem:MonoBehaviour
{
    public  ButtonPress  Btn;
	public  RectTransform  CommonPlayerItem;
	public  MyText  txtLv;
	public  Image  RedDot;
	private void Awake()
	{
		Btn  = transform.Find("Btn").GetComponent<ButtonPress>();
		CommonPlayerItem  = transform.Find("Btn/CommonPlayerItem#").GetComponent<RectTransform>();
		txtLv  = transform.Find("Btn/#lvBg/txtLv").GetComponent<MyText>();
		RedDot  = transform.Find("Btn/RedDot").GetComponent<Image>();
			}
}
