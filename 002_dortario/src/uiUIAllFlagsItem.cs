/*
 * Binds the flag list's scroll view and its grid content by fixed child paths in Awake. The grid
 * is the parent for the list items.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
using Dortario.Framework;


public class uiUIAllFlagsItem : MonoBehaviour
{
    public UnityEngine.UI.ScrollRect FlagsSV;
    public UnityEngine.UI.GridLayoutGroup Content;

    void Awake()
    {
        FlagsSV = transform.Find("FlagsSV").GetComponent<UnityEngine.UI.ScrollRect>();
        Content = transform.Find("FlagsSV/#/Content").GetComponent<UnityEngine.UI.GridLayoutGroup>();
    }
}
