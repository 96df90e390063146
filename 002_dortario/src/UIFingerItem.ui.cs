/*
 * Binds the Spine skeleton graphic named spineFinger that UIFingerItem animates.
 */
using UnityEngine;
using Spine.Unity;

public class uiUIFingerItem : UnityEngine.MonoBehaviour
{
    public SkeletonGraphic spineFinger;
    private void Awake()
    {
				spineFinger = transform.Find("spineFinger").GetComponent<SkeletonGraphic>();

    }
}
