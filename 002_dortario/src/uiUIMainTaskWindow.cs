/*
 * Caches the task window's buttons, scroll view, item container and all-complete node by path when
 * the object awakes.
 */
using UnityEngine;

public class uiUIMainTaskWindow : MonoBehaviour
{
    public ButtonPress btnClose;
    public UnityEngine.UI.ScrollRect taskSw;
    public UnityEngine.UI.VerticalLayoutGroup content;
    public ButtonPress btnGetAll;
    public UnityEngine.UI.Image btnAllRedDot;
    public UnityEngine.UI.VerticalLayoutGroup allCompleteNode;
    private void Awake()
    {
        btnClose = transform.Find("#bg/btnClose").GetComponent<ButtonPress>();
        taskSw = transform.Find("#bg/taskSw").GetComponent<UnityEngine.UI.ScrollRect>();
        // Task items are parented to this container, whose vertical layout stacks them.
        content = transform.Find("#bg/taskSw/#/content").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        btnGetAll = transform.Find("#bg/btnGetAll").GetComponent<ButtonPress>();
        btnAllRedDot = transform.Find("#bg/btnGetAll/btnAllRedDot").GetComponent<UnityEngine.UI.Image>();
        // allCompleteNode hangs off the root, outside #bg, so it is shown alongside #bg rather
        // than inside it.
        allCompleteNode = transform.Find("allCompleteNode").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
    }
}
