/*
 * Holds the opening window's Spine graphic and its press component, both taken from the same
 * #Main/Spine child in Awake.
 */
using UnityEngine;
using Spine.Unity;


public class uiUIOpenSkinPackWindow : MonoBehaviour
{
	public SkeletonGraphic Spine_SkeletonGraphic;
	public ButtonPress Spine_ButtonPress;

	void Awake()
	{
		Spine_SkeletonGraphic = transform.Find("#Main/Spine").GetComponent<SkeletonGraphic>();
		Spine_ButtonPress = transform.Find("#Main/Spine").GetComponent<ButtonPress>();
	}
}
