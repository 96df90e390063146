/*
 * Binds the chest level-up panel's controls by child path in Awake; all of them sit under a
 * container named #.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUITacticalBoxUpLevelItem : MonoBehaviour
{
    public Slider ProgressBar;
    public MyText Exp;
    public Spine.Unity.BoneFollowerGraphic LvBoneFollower;
    public MyText Level;
    public Button ShowBoxProbBtn;
    public Spine.Unity.SkeletonGraphic SpineBar;
    public Spine.Unity.BoneFollowerGraphic ChestBoneFollower;
    public Spine.Unity.SkeletonGraphic SpineChest;
    void Awake()
    {
        ProgressBar = this.transform.Find("#/ProgressBar").GetComponent<Slider>();
        Exp = this.transform.Find("#/ProgressBar/Exp").GetComponent<MyText>();
        // The Level text is a child of LvBoneFollower, so it follows the Tx_Lev bone that
        // UITacticalBoxUpLevelItem attaches during level-up.
        LvBoneFollower = this.transform.Find("#/LvBoneFollower").GetComponent<Spine.Unity.BoneFollowerGraphic>();
        Level = this.transform.Find("#/LvBoneFollower/Level").GetComponent<MyText>();
        ShowBoxProbBtn = this.transform.Find("#/ShowBoxProbBtn").GetComponent<Button>();
        // SpineBar and SpineChest are the skeletons whose start and levelup animations that
        // level-up sequence plays.
        SpineBar = this.transform.Find("#/SpineBar").GetComponent<Spine.Unity.SkeletonGraphic>();
        ChestBoneFollower = this.transform.Find("#/ChestBoneFollower").GetComponent<Spine.Unity.BoneFollowerGraphic>();
        SpineChest = this.transform.Find("#/ChestBoneFollower/SpineChest").GetComponent<Spine.Unity.SkeletonGraphic>();

    }

}
