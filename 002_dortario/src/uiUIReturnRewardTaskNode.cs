/*
 * Finds the tab column, the task scroll view and its content list by child path for the task
 * section.
 */
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;

public class uiUIReturnRewardTaskNode : MonoBehaviour
{	

    public Image tabContent_Image;
    public VerticalLayoutGroup tabContent_VerticalLayoutGroup;
    public ScrollRect taskSw;
    public VerticalLayoutGroup content;
    void Awake()
    {
        // The image and the vertical layout group both come from the same tabContent object.
        tabContent_Image = transform.Find("tabContent").GetComponent<Image>();
        tabContent_VerticalLayoutGroup = transform.Find("tabContent").GetComponent<VerticalLayoutGroup>();
        taskSw = transform.Find("taskSw").GetComponent<ScrollRect>();
        // Task rows are created under this content, and its RectTransform is reset to the top when
        // the selected tab changes.
        content = transform.Find("taskSw/#/content").GetComponent<VerticalLayoutGroup>();
    }
}
