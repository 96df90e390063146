/*
 * Caches the tab's two states by path: the clickable inactive tab with its red dot and label, and
 * the active tab image with its label. RedDot is a child of InactiveTab, so it is hidden whenever
 * the tab is shown as active.
 */
using TMPro;
using Spine.Unity;
using Spine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class uiUIEasterTab : MonoBehaviour
{
    public ButtonPress InactiveTab = null;
    public UnityEngine.UI.Image RedDot = null;
    public MyText InactiveTabText = null;
    public UnityEngine.UI.Image ActiveTab = null;
    public MyText ActiveTabText = null;

    private void Awake()
    {
        InactiveTab = transform.Find("InactiveTab").GetComponent<ButtonPress>();
        RedDot = transform.Find("InactiveTab/RedDot").GetComponent<UnityEngine.UI.Image>();
        InactiveTabText = transform.Find("InactiveTab/InactiveTabText").GetComponent<MyText>();
        ActiveTab = transform.Find("ActiveTab").GetComponent<UnityEngine.UI.Image>();
        ActiveTabText = transform.Find("ActiveTab/ActiveTabText").GetComponent<MyText>();
    }
}
