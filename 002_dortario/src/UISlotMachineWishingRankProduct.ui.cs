/*
 * Looks up the pot's shadow image and Spine graphic, which the product logic toggles and animates.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISlotMachineWishingRankProduct : MonoBehaviour
{

public Image Shadow;
public Spine.Unity.SkeletonGraphic PotSpine;

void Awake()
{
    this.Shadow = this.transform.Find("Shadow").GetComponent<Image>();
    this.PotSpine = this.transform.Find("PotSpine").GetComponent<Spine.Unity.SkeletonGraphic>();
}
}
