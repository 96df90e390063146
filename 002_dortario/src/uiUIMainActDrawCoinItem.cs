/*
 * Caches the button, prop icon and count text of the draw-coin slot; the icon and count sit under
 * the button.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
public class uiUIMainActDrawCoinItem : MonoBehaviour {
	public ButtonPress Btn;
	public Image imgProp;
	public Text txtCount;

	private void Awake(){
		
		Btn = transform.Find("Btn").GetComponent<ButtonPress>();
		imgProp = transform.Find("Btn/imgProp").GetComponent<Image>();
		txtCount = transform.Find("Btn/txtCount").GetComponent<Text>();
	}
}
