/*
 * View holder for the combat intro panel. Awake caches the intro spine, the role and monster
 * spines, and the two power texts. Each role, monster and power element also has a
 * BoneFollowerGraphic, the Spine component that makes a UI object follow a skeleton bone. Both
 * components of each pair are fetched from the same child, so that child must carry both.
 */
using UnityEngine;
using UnityEngine.UI;


///<summary>
///UIStartCombatPanel 
///</sunmary>
public class uiUIStartCombatPanel : MonoBehaviour
{
	/// <summary>
	/// Plays the start, idle and end animations and raises the appear and disappear events.
	/// </summary>
	public Spine.Unity.SkeletonGraphic spine;
	public Spine.Unity.SkeletonGraphic spineRole_SkeletonGraphic;
	public Spine.Unity.BoneFollowerGraphic spineRole_BoneFollowerGraphic;
	public Spine.Unity.SkeletonGraphic spineMonster_SkeletonGraphic;
	public Spine.Unity.BoneFollowerGraphic spineMonster_BoneFollowerGraphic;
	public MyText txtSelfPower_MyText;
	public Spine.Unity.BoneFollowerGraphic txtSelfPower_BoneFollowerGraphic;
	public MyText txtEnemyPower_MyText;
	public Spine.Unity.BoneFollowerGraphic txtEnemyPower_BoneFollowerGraphic;

	private void Awake()
	{
		// Found directly under this object; a missing child makes the lookup throw in Awake.
		spine = transform.Find("spine").GetComponent<Spine.Unity.SkeletonGraphic>();
		spineRole_SkeletonGraphic = transform.Find("spineRole").GetComponent<Spine.Unity.SkeletonGraphic>();
		spineRole_BoneFollowerGraphic = transform.Find("spineRole").GetComponent<Spine.Unity.BoneFollowerGraphic>();
		spineMonster_SkeletonGraphic = transform.Find("spineMonster").GetComponent<Spine.Unity.SkeletonGraphic>();
		spineMonster_BoneFollowerGraphic = transform.Find("spineMonster").GetComponent<Spine.Unity.BoneFollowerGraphic>();
		txtSelfPower_MyText = transform.Find("txtSelfPower").GetComponent<MyText>();
		txtSelfPower_BoneFollowerGraphic = transform.Find("txtSelfPower").GetComponent<Spine.Unity.BoneFollowerGraphic>();
		txtEnemyPower_MyText = transform.Find("txtEnemyPower").GetComponent<MyText>();
		txtEnemyPower_BoneFollowerGraphic = transform.Find("txtEnemyPower").GetComponent<Spine.Unity.BoneFollowerGraphic>();
	}
}
