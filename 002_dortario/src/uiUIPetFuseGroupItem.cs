/*
 * Finds the pet list's Slots scroll view by name on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIPetFuseGroupItem : MonoBehaviour
{
    public ScrollRect Slots;
    void Awake()
    {
        Slots = transform.Find("Slots").GetComponent<ScrollRect>();
    }
}
