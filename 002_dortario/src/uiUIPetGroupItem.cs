/*
 * Finds the pet list's ScrollRect on the child named Slots during Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIPetGroupItem : MonoBehaviour
{
    public ScrollRect Slots;

    private void Awake()
    {
        Slots = transform.Find("Slots").GetComponent<ScrollRect>();
    }
}
