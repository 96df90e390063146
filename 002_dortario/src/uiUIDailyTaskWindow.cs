/*
 * Holds the daily task window's references: the two reward node roots, the countdown text, the
 * task scroll view and its content, and the close button, each found by relative child path in
 * Awake. UIDailyTaskWindow wakes its reward nodes on the two root objects and adds task items
 * under content.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Coffee.UIExtensions;
using Coffee.UIEffects;
using Dortario.Framework;
using Dortario.PB;

public class uiUIDailyTaskWindow : MonoBehaviour
{
    public Image UIWeeklyTaskRewardNode;
    public Image UIDailyTaskRewardNode;

    public MyText resetCountDownTxt;
    public ScrollRect scrollView;
    public VerticalLayoutGroup content;

    public ButtonPress btnClose;

    private void Awake()
    {
        UIWeeklyTaskRewardNode = transform.Find("#bg/#rewardNode/UIWeeklyTaskRewardNode#").GetComponent<Image>();
        UIDailyTaskRewardNode = transform.Find("#bg/#rewardNode/UIDailyTaskRewardNode#").GetComponent<Image>();
        resetCountDownTxt = transform.Find("#bg/#taskNode/#/resetCountDownTxt").GetComponent<MyText>();
        scrollView = transform.Find("#bg/#taskNode/#/scrollView").GetComponent<ScrollRect>();
        content = transform.Find("#bg/#taskNode/#/scrollView/#/content").GetComponent<VerticalLayoutGroup>();
        btnClose = transform.Find("#titleNode/btnClose").GetComponent<ButtonPress>();
    }
}
