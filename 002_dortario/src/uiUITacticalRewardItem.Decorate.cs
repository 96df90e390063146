/*
 * Caches the reward cell's background, icon, count text, stars row and reward Spine graphic by
 * path in Awake, for UITacticalRewardItem.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class uiUITacticalRewardItem : MonoBehaviour
{
    public Image imgBg;
    public Image imgTactical;
    public MyText txtCount;
    public HorizontalLayoutGroup UIStarsItem;
    public Spine.Unity.SkeletonGraphic spineRewardShow;
    private void Awake()
    {
        imgBg = transform.Find("imgBg").GetComponent<Image>();
        imgTactical = transform.Find("imgBg/imgTactical").GetComponent<Image>();
        txtCount = transform.Find("imgBg/txtCount").GetComponent<MyText>();
        // This node's name ends in #, so the path must include the # for it to be found.
        UIStarsItem = transform.Find("imgBg/UIStarsItem#").GetComponent<HorizontalLayoutGroup>();
        spineRewardShow = transform.Find("spineRewardShow").GetComponent<Spine.Unity.SkeletonGraphic>();
    }
}
