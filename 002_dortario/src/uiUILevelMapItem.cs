/*
 * Caches the map icon group, whose children UILevelMapItem indexes per terrain, and the Tip marker
 * it moves.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUILevelMapItem : MonoBehaviour {
	public RectTransform MapIconGroup;
	public Image Tip;

	private void Awake(){
		MapIconGroup = transform.Find("MapIconGroup").GetComponent<RectTransform>();
		Tip = transform.Find("#TipNode/Tip").GetComponent<Image>();
	}
}
