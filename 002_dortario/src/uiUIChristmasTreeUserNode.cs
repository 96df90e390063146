/*
 * Caches the user node's spine graphic, its tap button and its name label, each found by child
 * path in Awake.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class uiUIChristmasTreeUserNode : MonoBehaviour
{
	public SkeletonGraphic spineAnim_SkeletonGraphic;
	public ButtonPress spineAnim_ButtonPress;
	public MyText nameTxt;
  
	// auto generate [ViewElement][ ""spineAnim"", ""nameTxt"" ]
	private void Awake()
	{
    	spineAnim_SkeletonGraphic = this.transform.Find("spineAnim").GetComponent<SkeletonGraphic>();
    	// The button comes from the same spineAnim node as the graphic, so taps land on the
    	// animated figure.
    	spineAnim_ButtonPress = this.transform.Find("spineAnim").GetComponent<ButtonPress>();
    	nameTxt = this.transform.Find("nameTxt").GetComponent<MyText>();
	}
}
