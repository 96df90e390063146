/*
 * Binds the fly item's prefab children for UIDelayFlyItem, resolving each path in Awake. Every
 * path must exist, or the chained GetComponent call throws.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class uiUIDelayFlyItem:MonoBehaviour
{
 /// <summary>
 /// canvasGroup is bound as a RectTransform.
 /// </summary>
 public RectTransform canvasGroup;
public RectTransform AnimNode;
public SkeletonGraphic spine;
public BoneFollowerGraphic Node1;
public Image managerNode;
public Image deviceIcon;
public Image RareIcon;
public Image mask;
public BoneFollowerGraphic Node2;
public Image propNode;
public Image propIcon;
public MyText propCount;
 void Awake(){
 this.canvasGroup = ( transform.Find("canvasGroup") ).GetComponent<RectTransform>();
this.AnimNode = ( transform.Find("canvasGroup/AnimNode") ).GetComponent<RectTransform>();
this.spine = ( transform.Find("canvasGroup/AnimNode/spine") ).GetComponent<SkeletonGraphic>();
// Node1 and Node2 are Spine bone followers, so managerNode and propNode, placed under them, track
// bones of the spine animation. propCount sits outside the spine, under AnimNode.
this.Node1 = ( transform.Find("canvasGroup/AnimNode/spine/Node1") ).GetComponent<BoneFollowerGraphic>();
this.managerNode = ( transform.Find("canvasGroup/AnimNode/spine/Node1/managerNode") ).GetComponent<Image>();
// deviceIcon and RareIcon live under '#mask', which is a different node from the 'mask' image
// bound below.
this.deviceIcon = ( transform.Find("canvasGroup/AnimNode/spine/Node1/managerNode/#mask/deviceIcon") ).GetComponent<Image>();
this.RareIcon = ( transform.Find("canvasGroup/AnimNode/spine/Node1/managerNode/#mask/RareIcon") ).GetComponent<Image>();
this.mask = ( transform.Find("canvasGroup/AnimNode/spine/Node1/managerNode/mask") ).GetComponent<Image>();
this.Node2 = ( transform.Find("canvasGroup/AnimNode/spine/Node2") ).GetComponent<BoneFollowerGraphic>();
this.propNode = ( transform.Find("canvasGroup/AnimNode/spine/Node2/propNode") ).GetComponent<Image>();
this.propIcon = ( transform.Find("canvasGroup/AnimNode/spine/Node2/propNode/propIcon") ).GetComponent<Image>();
this.propCount = ( transform.Find("canvasGroup/AnimNode/propCount") ).GetComponent<MyText>();
 }
}
