/*
 * Finds the slot's button, icon and count text by fixed child paths when the object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUINewYearTaskRewardItem : MonoBehaviour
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
