/*
 * Caches the points reward node's child components by fixed paths in Unity's Awake, for
 * UISevenDayPointsRewardNode to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISevenDayPointsRewardNode: MonoBehaviour
{

    public UnityEngine.UI.Slider pointsBar;
    public UnityEngine.UI.HorizontalLayoutGroup pointsContent;
    public RectTransform bubbleNode;
    public UnityEngine.UI.Image bubbleContent_Image;
    public UnityEngine.UI.HorizontalLayoutGroup bubbleContent_HorizontalLayoutGroup;
    public UnityEngine.UI.ContentSizeFitter bubbleContent_ContentSizeFitter;
    public ButtonPress bubbleCloseBtn;

    private void Awake()
    {
        // Each path must exist under this transform: Transform.Find returns null otherwise, and
        // the GetComponent call then throws.
        this.pointsBar = this.transform.Find("pointsBar").GetComponent<UnityEngine.UI.Slider>();
        this.pointsContent = this.transform.Find("pointsContent").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        this.bubbleNode = this.transform.Find("bubbleNode").GetComponent<RectTransform>();
        // bubbleContent carries the Image, layout group and size fitter read here, and its
        // transform parents the cloned bubble entries.
        this.bubbleContent_Image = this.transform.Find("bubbleNode/bubbleContent").GetComponent<UnityEngine.UI.Image>();
        this.bubbleContent_HorizontalLayoutGroup = this.transform.Find("bubbleNode/bubbleContent").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        this.bubbleContent_ContentSizeFitter = this.transform.Find("bubbleNode/bubbleContent").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        this.bubbleCloseBtn = this.transform.Find("bubbleNode/bubbleCloseBtn").GetComponent<ButtonPress>();
    }
}
