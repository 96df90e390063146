/*
 * Wires the return reward pack window in Awake: the pack scroll view, the countdown value text
 * deep under the title area, the close button, and the whole GMbutton GameObject kept in LTGroup.
 */
using Dortario.Framework;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

public partial class uiUIReturnRewardPackWindow : MonoBehaviour
{
    public ScrollRect sclvPackList;
    public MyText txtCountDown;
    public GameObject LTGroup;
    public Button btnClose;

    void Awake()
    {
        sclvPackList = transform.Find("BackgroundFrame/sclvPackList").GetComponent<ScrollRect>();
        txtCountDown = transform.Find("BackgroundFrame/TitleArea/ContentRect/ImgDescBg/Time/Value").GetComponent<MyText>();
        LTGroup = transform.Find("GMbutton").gameObject;
        btnClose = transform.Find("BackgroundFrame/BtnClose").GetComponent<Button>();

    }

}
