/*
 * Finds the confirm dialog's title, close button, description, and both buttons with their labels
 * by path on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUICommonConfirm : MonoBehaviour
{
    public MyText Title;
    public ButtonPress closeBtn;

    public MyText Desc;
    public ButtonPress LeftBtn;
    public MyText leftTxt;
    public ButtonPress RightBtn;
    public MyText rightTxt;
    private void Awake()
    {
        Title = transform.Find("#/#/Title").GetComponent<MyText>();
        closeBtn = transform.Find("#/#/closeBtn").GetComponent<ButtonPress>();
        Desc = transform.Find("#/Desc").GetComponent<MyText>();
        // Each label is a child of its button, so hiding a button through InitView hides its text
        // as well.
        LeftBtn = transform.Find("#/#BtnNode/LeftBtn").GetComponent<ButtonPress>();
        leftTxt = transform.Find("#/#BtnNode/LeftBtn/leftTxt").GetComponent<MyText>();
        RightBtn = transform.Find("#/#BtnNode/RightBtn").GetComponent<ButtonPress>();
        rightTxt = transform.Find("#/#BtnNode/RightBtn/rightTxt").GetComponent<MyText>();
    }

}
