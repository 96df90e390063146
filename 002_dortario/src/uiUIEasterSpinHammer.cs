/*
 * Caches the SkeletonGraphic on the child named "Hammer" in Awake; UIEasterSpinHammer reads it
 * through its view binding.
 */
using TMPro;
using Spine.Unity;
using Spine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class uiUIEasterSpinHammer : MonoBehaviour
{
    public Spine.Unity.SkeletonGraphic Hammer = null;

    private void Awake()
    {
        Hammer = transform.Find("Hammer").GetComponent<Spine.Unity.SkeletonGraphic>();
    }
}
