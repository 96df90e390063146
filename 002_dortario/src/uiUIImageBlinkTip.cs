/*
 * Caches the tipLight Image that UIImageBlinkTip sizes, tints and fades.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIImageBlinkTip : MonoBehaviour {
	public Image tipLight;

	private void Awake(){
		tipLight = transform.Find("tipLight").GetComponent<Image>();
	}
}
