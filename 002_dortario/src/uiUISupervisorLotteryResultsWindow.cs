/*
 * Holds the lottery results window's grid, close text, Spine book graphic and click overlay, each
 * found by hierarchy path in Awake for the window class to drive.
 */
using UnityEngine.UI;
using UnityEngine;
using Dortario.Framework;
using Spine.Unity;

public class uiUISupervisorLotteryResultsWindow : MonoBehaviour
{
    public GridLayoutGroup Group;
    public MyText CloseTxt;
    public SkeletonGraphic Book;
    public Image LockClick;

    private void Awake()
    {
        Group = transform.Find("#Main/Group#").GetComponent<GridLayoutGroup>();
        CloseTxt = transform.Find("#Main/CloseTxt").GetComponent<MyText>();
        Book = transform.Find("#Main/Book").GetComponent<SkeletonGraphic>();
        LockClick = transform.Find("LockClick").GetComponent<Image>();
    }
}
