/*
 * Caches the Spine graphic at child "Egg" when the object wakes.
 */
using UnityEngine;
using Spine.Unity;

public class uiUIEasterSpinEggSlot : MonoBehaviour
{
    public SkeletonGraphic Egg;

    private void Awake()
    {
        Egg = transform.Find("Egg").GetComponent<SkeletonGraphic>();
    }
}
