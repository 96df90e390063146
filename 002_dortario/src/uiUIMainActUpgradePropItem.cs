/*
 * Caches the button, the imgTarget icon used as the fly target, and the count text, with the icon
 * and count found under the button.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
public class uiUIMainActUpgradePropItem : MonoBehaviour {
	public ButtonPress Btn;
	public Image imgTarget;
	public Text txtCount;

	private void Awake(){
		
		Btn = transform.Find("Btn").GetComponent<ButtonPress>();
		imgTarget = transform.Find("Btn/imgTarget").GetComponent<Image>();
		txtCount = transform.Find("Btn/txtCount").GetComponent<Text>();
	}
}
