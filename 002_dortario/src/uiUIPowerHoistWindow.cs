/*
 * Binds the skeleton and its two value texts during Awake. txt2 is a plain Text, and the window
 * calls SetText and SetAlpha on it as on txt1.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class uiUIPowerHoistWindow : MonoBehaviour
{

public SkeletonGraphic Spine;
public MyText txt1;
public Text txt2;

private void Awake()
{
this.Spine = transform.Find("Spine").GetComponent<SkeletonGraphic>();
txt1 = transform.Find("Spine/#node/txt1").GetComponent<MyText>();
txt2 = transform.Find("Spine/#node/txt2").GetComponent<Text>();

}

}
