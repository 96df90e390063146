/*
 * Looks up the prop slot's button, icon and count text by child path when Awake runs, and keeps
 * them for the UI wrapper.
 */
using UnityEngine.UI;
using UnityEngine;

public class uiUISlotMPropItem : MonoBehaviour
{
    public ButtonPress Btn;
    public Image Icon;
    public MyText Count;

    private void Awake()
    {
        Btn = transform.Find("Btn").GetComponent<ButtonPress>();
        Icon = transform.Find("Btn/Icon").GetComponent<Image>();
        Count = transform.Find("Btn/Count").GetComponent<MyText>();
    }
}
