/*
 * Caches the level and profit text components that UIIPropProfitItem writes, found by child name
 * on Awake.
 */
using UnityEngine;
using Dortario.Framework;
public class uiUIIPropProfitItem : MonoBehaviour {
	public MyText LvText;
	public MyText ProfitText;

	private void Awake(){
		LvText = transform.Find("LvText").GetComponent<MyText>();
		ProfitText = transform.Find("ProfitText").GetComponent<MyText>();
	}
}
