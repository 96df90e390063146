/*
 * Caches the button, progress image, skeleton animation and reward label that UIAdBubbleItem
 * drives, looked up by child path at Awake.
 */
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

/* uiStart */
public class uiUIAdBubbleItem : MonoBehaviour
{
    public Button BubbleBtn;
    public Image BubbleProgress;
    public SkeletonGraphic BubbleAnim;
    public MyText BubbleRewardCount;
    private void Awake()
    {
        BubbleBtn = transform.Find("BubbleBtn").GetComponent<Button>();
        // The progress fill, icon animation and count label are all children of the button.
        BubbleProgress = transform.Find("BubbleBtn/BubbleProgress").GetComponent<Image>();
        BubbleAnim = transform.Find("BubbleBtn/BubbleAnim").GetComponent<SkeletonGraphic>();
        BubbleRewardCount = transform.Find("BubbleBtn/BubbleRewardCount").GetComponent<MyText>();
    }

    /* uiEnd */
}
