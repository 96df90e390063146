/*
 * Caches one task row's child components by path when the object awakes.
 */
using UnityEngine;

public class uiUIMainTaskWindowItem : MonoBehaviour
{
    public UnityEngine.UI.Image bg;
    public UnityEngine.UI.Image iconBg;
    public ButtonPress icon;
    public MyText count;
    public MyText desc;
    public UnityEngine.UI.Slider bar;
    public MyText progressTxt;
    public ButtonPress btnGet;
    public ButtonPress btnJump;
    public MyText btnJumpTxt;
    public UnityEngine.UI.Image imgReward;
    private void Awake()
    {
        bg = transform.Find("bg").GetComponent<UnityEngine.UI.Image>();
        iconBg = transform.Find("iconBg").GetComponent<UnityEngine.UI.Image>();
        // The icon is a button, so the reward image itself accepts clicks.
        icon = transform.Find("iconBg/icon").GetComponent<ButtonPress>();
        // The count text sits under iconBg next to the icon, not inside it.
        count = transform.Find("iconBg/count").GetComponent<MyText>();
        desc = transform.Find("desc").GetComponent<MyText>();
        bar = transform.Find("bar").GetComponent<UnityEngine.UI.Slider>();
        progressTxt = transform.Find("bar/progressTxt").GetComponent<MyText>();
        btnGet = transform.Find("btnGet").GetComponent<ButtonPress>();
        btnJump = transform.Find("btnJump").GetComponent<ButtonPress>();
        // btnJumpTxt is cached but no shown code sets its text.
        btnJumpTxt = transform.Find("btnJump/btnJumpTxt").GetComponent<MyText>();
        // imgReward is a direct child, independent of the buttons and the bar.
        imgReward = transform.Find("imgReward").GetComponent<UnityEngine.UI.Image>();
    }
}
