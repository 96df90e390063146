/*
 * Binding with no fields or lookups; UILoadingTipWindow declares no view field.
 */
using UnityEngine;
public class uiUILoadingTipWindow : MonoBehaviour {

	private void Awake(){
	}
}
