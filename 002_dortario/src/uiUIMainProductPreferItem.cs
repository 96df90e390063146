/*
 * Binds a product slot's button, icon background, icon, empty-state image and countdown image in
 * Awake, by path under this transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainProductPreferItem : MonoBehaviour
{
	public ButtonPress btn;

	public Image iconBg;

	public Image icon;

	public Image imgEmpty;

	public Image countDownImage;

	void Awake()
	{
		btn = this.transform.Find("btn").GetComponent<ButtonPress>();
		iconBg = this.transform.Find("btn/iconBg").GetComponent<Image>();
		// The icon is nested in iconBg, so it moves and hides with its background.
		icon = this.transform.Find("btn/iconBg/icon").GetComponent<Image>();
		imgEmpty = this.transform.Find("btn/imgEmpty").GetComponent<Image>();
		countDownImage = this.transform.Find("btn/countDownImage").GetComponent<Image>();
	}
}
