/*
 * Holds the level-up window's Spine skeleton, its labels and its icon, looking each up by direct
 * child name in Awake. Every label and the icon has a BoneFollowerGraphic beside it, which keeps
 * that graphic positioned on a bone of the Spine skeleton as the animation plays.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class uiUIGearBagCompleteWindow : MonoBehaviour
{
    public SkeletonGraphic spine;
    public MyText txtTitle_MyText;
    public BoneFollowerGraphic txtTitle_BoneFollowerGraphic;
    public Image icon_Image;
    public BoneFollowerGraphic icon_BoneFollowerGraphic;
    public MyText curLvTxt_MyText;
    public BoneFollowerGraphic curLvTxt_BoneFollowerGraphic;
    public MyText nextLv_MyText;
    public BoneFollowerGraphic nextLv_BoneFollowerGraphic;
    public MyText txtLvUpTxt_MyText;
    public BoneFollowerGraphic txtLvUpTxt_BoneFollowerGraphic;
    private void Awake()
    {
        // Every lookup is a direct child of this transform; a missing name makes Find return null
        // and the GetComponent call throw.
        spine = this.transform.Find("spine").GetComponent<SkeletonGraphic>();
        txtTitle_MyText = this.transform.Find("txtTitle").GetComponent<MyText>();
        txtTitle_BoneFollowerGraphic = this.transform.Find("txtTitle").GetComponent<BoneFollowerGraphic>();
        icon_Image = this.transform.Find("icon").GetComponent<Image>();
        icon_BoneFollowerGraphic = this.transform.Find("icon").GetComponent<BoneFollowerGraphic>();
        curLvTxt_MyText = this.transform.Find("curLvTxt").GetComponent<MyText>();
        curLvTxt_BoneFollowerGraphic = this.transform.Find("curLvTxt").GetComponent<BoneFollowerGraphic>();
        nextLv_MyText = this.transform.Find("nextLv").GetComponent<MyText>();
        nextLv_BoneFollowerGraphic = this.transform.Find("nextLv").GetComponent<BoneFollowerGraphic>();
        txtLvUpTxt_MyText = this.transform.Find("txtLvUpTxt").GetComponent<MyText>();
        txtLvUpTxt_BoneFollowerGraphic = this.transform.Find("txtLvUpTxt").GetComponent<BoneFollowerGraphic>();
    }
}
