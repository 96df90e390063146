/*
 * Finds the shadow image and two Spine graphics by child name in Awake; UISlotMachineAct5Zombie
 * shows, animates and moves them.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiUISlotMachineAct5Zombie : MonoBehaviour
{
	public Image shadow;
	public SkeletonGraphic zombie;
	public SkeletonGraphic hitSpine;

	private void Awake()
	{
		shadow = transform.Find("shadow").GetComponent<Image>();
		zombie = transform.Find("zombie").GetComponent<SkeletonGraphic>();
		hitSpine = transform.Find("hitSpine").GetComponent<SkeletonGraphic>();
	}
}
