/*
 * Binds one task row's reward icon and count, claimed mark, description, progress bar and buttons
 * from fixed paths in Awake, for UIReturnRewardTaskItem to fill in.
 */
using UnityEngine.UI;

public class uiUIReturnRewardTaskItem : UnityEngine.MonoBehaviour
{
    public Image rewardNode;
    public Image icon;
    public MyText count;
    public Image getNode;
    public MyText taskDescTxt;
    public UnityEngine.UI.Slider slider;
    public MyText progressTxt;
    /// <summary>
    /// btnGet and btnJump are children of btnNode, so hiding btnNode hides both buttons together.
    /// </summary>
    public UnityEngine.RectTransform btnNode;
    public ButtonPress btnGet;
    public ButtonPress btnJump;
    /// <summary>
    /// UIReturnRewardTaskItem also reads a Text2DOutline from this label's object for greying.
    /// </summary>
    public MyText btnJumpTxt;
    // Awake is called before the first frame update
    private void Awake()
    {
        this.rewardNode = this.transform.Find("#bg/rewardNode").GetComponent<Image>();
        this.icon = this.transform.Find("#bg/rewardNode/icon").GetComponent<Image>();
        this.count = this.transform.Find("#bg/rewardNode/count").GetComponent<MyText>();
        this.getNode = this.transform.Find("#bg/getNode").GetComponent<Image>();
        this.taskDescTxt = this.transform.Find("#bg/taskDescTxt").GetComponent<MyText>();
        this.slider = this.transform.Find("#bg/slider").GetComponent<UnityEngine.UI.Slider>();
        this.progressTxt = this.transform.Find("#bg/slider/progressTxt").GetComponent<MyText>();
        this.btnNode = this.transform.Find("#bg/btnNode").GetComponent<UnityEngine.RectTransform>();
        this.btnGet = this.transform.Find("#bg/btnNode/btnGet").GetComponent<ButtonPress>();
        this.btnJump = this.transform.Find("#bg/btnNode/btnJump").GetComponent<ButtonPress>();
        this.btnJumpTxt = this.transform.Find("#bg/btnNode/btnJump/btnJumpTxt").GetComponent<MyText>();        
    }
}
