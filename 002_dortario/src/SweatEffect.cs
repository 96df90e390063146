/*
 * Sweat particle that follows a target; it activates its first child while in screen view and
 * deactivates it when out of view.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class SweatEffect:AutoFollowEntity
{
    GameObject particle;
    protected override void OnAwake()
    {
        // The first child is toggled, not this object itself.
        particle = transform.GetChild(0).gameObject;
    }

    protected override void OnInScreenView()
    {
        particle.SetActive(true);
    }

    protected override void OnOutScreenView()
    {
        particle.SetActive(false);
    }
}
