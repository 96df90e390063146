/*
 * Binds the chest lottery window's close button, background and chest Spine skeletons, texts, and
 * the root objects of four nested panels by child path in Awake. The panels are held as plain
 * GameObjects, not components. The level-up panel is found at the window root, outside #Bg.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUITacticalBoxLotteryWindow : MonoBehaviour
{
    public Button CloseBtn;
    public Spine.Unity.SkeletonGraphic spineBg;
    public MyText Desc;
    public MyText CountDown;
    public Spine.Unity.BoneFollowerGraphic chestBoneFollower;
    public Spine.Unity.SkeletonGraphic spineChest;
    public Spine.Unity.SkeletonSubmeshGraphic Renderer0;
    public GameObject uiUITacticalBoxPropsItem;
    public GameObject uiUITacticalBoxBtnItem;
    public GameObject uiUITacticaBoxlLevelItem;
    public GameObject uiUITacticalBoxUpLevelItem;
    void Awake()
    {
        CloseBtn = this.transform.Find("#Bg/CloseBtn").GetComponent<Button>();
        spineBg = this.transform.Find("#Bg/#Center/spineBg").GetComponent<Spine.Unity.SkeletonGraphic>();
        Desc = this.transform.Find("#Bg/#Center/Desc").GetComponent<MyText>();
        CountDown = this.transform.Find("#Bg/#Center/CountDown").GetComponent<MyText>();
        chestBoneFollower = this.transform.Find("#Bg/#Center/chestBoneFollower").GetComponent<Spine.Unity.BoneFollowerGraphic>();
        // spineChest is a child of chestBoneFollower, and Renderer0 is a child of spineChest, so
        // the chest and its renderer follow that bone.
        spineChest = this.transform.Find("#Bg/#Center/chestBoneFollower/spineChest").GetComponent<Spine.Unity.SkeletonGraphic>();
        Renderer0 = this.transform.Find("#Bg/#Center/chestBoneFollower/spineChest/Renderer0").GetComponent<Spine.Unity.SkeletonSubmeshGraphic>();
        uiUITacticalBoxPropsItem = this.transform.Find("#Bg/ui#UITacticalBoxPropsItem").gameObject;
        uiUITacticalBoxBtnItem = this.transform.Find("#Bg/ui#UITacticalBoxBtnItem").gameObject;
        uiUITacticaBoxlLevelItem = this.transform.Find("#Bg/#Center/ui#UITacticaBoxlLevelItem").gameObject;
        uiUITacticalBoxUpLevelItem = this.transform.Find("ui#UITacticalBoxUpLevelItem").gameObject;

    }

}
