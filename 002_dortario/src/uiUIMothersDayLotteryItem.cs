/*
 * Caches the Image on the child named Icon when this component wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMothersDayLotteryItem : MonoBehaviour {
	public Image Icon;

	private void Awake() {
		this.Icon = this.transform.Find("Icon").GetComponent<Image>();
	}
}
