/*
 * Looks up the tactics button's parts under "Btn" in Awake: the ButtonPress, the TacticalGroup
 * container, the red dot and the LockNode.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIExploreTacticalsItem : MonoBehaviour
{
    public ButtonPress Btn;
    public RectTransform TacticalGroup;
    public Image imgRedDot;
    public RectTransform LockNode;

    private void Awake()
    {
        Btn = transform.Find("Btn").GetComponent<ButtonPress>();
        TacticalGroup = transform.Find("Btn/TacticalGroup").GetComponent<RectTransform>();
        imgRedDot = transform.Find("Btn/imgRedDot").GetComponent<Image>();
        LockNode = transform.Find("Btn/LockNode").GetComponent<RectTransform>();
    }
}
