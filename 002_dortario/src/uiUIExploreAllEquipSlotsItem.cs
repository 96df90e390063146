/*
 * An empty MonoBehaviour whose Awake does nothing and which exposes no fields.
 */
using UnityEngine;

public class uiUIExploreAllEquipSlotsItem : MonoBehaviour
{
    private void Awake()
    {

    }
}
