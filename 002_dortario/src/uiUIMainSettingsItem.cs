/*
 * Binds the settings button and its red dot by path.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable
public class uiUIMainSettingsItem:MonoBehaviour
{
    public  ButtonPress  Btn;
	public  Image  SettingRed;
	private void Awake()
	{
		Btn  = transform.Find("Btn").GetComponent<ButtonPress>();
		SettingRed  = transform.Find("Btn/SettingRed").GetComponent<Image>();
			}
}
