/*
 * Holds the attribute panel's two child areas, AttrGroup and Conditions, found by name when the
 * component wakes.
 */
using UnityEngine;

public class uiUIPetFuseAttrGroupItem : MonoBehaviour
{
    public RectTransform AttrGroup;
    public RectTransform Conditions;
    void Awake()
    {
        AttrGroup = transform.Find("AttrGroup").GetComponent<RectTransform>();
        Conditions = transform.Find("Conditions").GetComponent<RectTransform>();
    }
}
