/*
 * A view binding with no child references; the fly item uses only its own transform.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIPrefabFlyItem : MonoBehaviour
{
    void Awake()
    {
    }
}
