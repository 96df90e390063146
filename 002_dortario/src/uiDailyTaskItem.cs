/*
 * Looks up a daily task row's widgets in Awake by paths relative to this transform; the progress
 * label sits under the slider and the jump label under the jump button. A renamed or moved child
 * leaves Transform.Find returning null, so the matching GetComponent call throws.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiDailyTaskItem: MonoBehaviour
{
    public MyText addScoreTxt;
    public MyText taskDesc;
    public UnityEngine.UI.Slider slider;
    public MyText taskProgressTxt;
    public ButtonPress btnGet;
    public ButtonPress btnJump;
    public MyText btnJumpTxt;
    public Image getNode;
    public RectTransform lockNode;
    void Awake()
    {
        addScoreTxt = transform.Find("#/addScoreTxt").GetComponent<MyText>();
        taskDesc = transform.Find("taskDesc").GetComponent<MyText>();
        slider = transform.Find("slider").GetComponent<UnityEngine.UI.Slider>();
        taskProgressTxt = transform.Find("slider/taskProgressTxt").GetComponent<MyText>();
        btnGet = transform.Find("btnGet").GetComponent<ButtonPress>();
        btnJump = transform.Find("btnJump").GetComponent<ButtonPress>();
        btnJumpTxt = transform.Find("btnJump/btnJumpTxt").GetComponent<MyText>();
        getNode = transform.Find("getNode").GetComponent<Image>();
        lockNode = transform.Find("lockNode").GetComponent<RectTransform>();
    }
}
