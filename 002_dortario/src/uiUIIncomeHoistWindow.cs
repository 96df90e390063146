/*
 * Caches the Spine skeleton and two texts under it; txt1 is a MyText and txt2 a plain Text, and
 * UIIncomeHoistWindow fades both.
 */
using Dortario.Framework;
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
public class uiUIIncomeHoistWindow : MonoBehaviour {
	public SkeletonGraphic Spine;
	public MyText txt1;
	public Text txt2;

	private void Awake(){
		Spine = transform.Find("Spine").GetComponent<SkeletonGraphic>();
		txt1 = transform.Find("Spine/#node/txt1").GetComponent<MyText>();
		txt2 = transform.Find("Spine/#node/txt2").GetComponent<Text>();
	}
}
