/*
 * Fills the result slot's component fields in Awake by looking up each child under this transform
 * at a fixed path. The paths must match the prefab hierarchy exactly. If a child is missing, Find
 * returns null and the GetComponent call on it throws.
 */
using UnityEngine.UI;
using Spine.Unity;
using UnityEngine;
public class uiUIBuildGearResultItem : MonoBehaviour{	public SkeletonGraphic spineGlow;	public ButtonPress Btn;	public RectTransform HasNode;	public BoneFollowerGraphic bg;	public Image gear;	public MyText txtLv;	public RectTransform NoNode;	public MyText tchText;
        void Awake(){			spineGlow=transform.Find("spineGlow").GetComponent<SkeletonGraphic>();			Btn=transform.Find("Btn").GetComponent<ButtonPress>();			HasNode=transform.Find("Btn/HasNode").GetComponent<RectTransform>();			bg=transform.Find("Btn/HasNode/bg").GetComponent<BoneFollowerGraphic>();			gear=transform.Find("Btn/HasNode/bg/gear").GetComponent<Image>();			txtLv=transform.Find("Btn/HasNode/bg/txtLv").GetComponent<MyText>();			NoNode=transform.Find("Btn/NoNode").GetComponent<RectTransform>();			tchText=transform.Find("tchText").GetComponent<MyText>();		}}
