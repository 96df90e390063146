/*
 * Caches the BoxGroup child's RectTransform when the object wakes.
 */
using Dortario.Framework;
using UnityEngine;

public class uiPetBoxGroupItem : MonoBehaviour
{
    public RectTransform BoxGroup;

    private void Awake()
    {
        BoxGroup = transform.Find("BoxGroup").GetComponent<RectTransform>();
    }
}
