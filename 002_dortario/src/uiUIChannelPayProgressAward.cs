/// <summary>
/// Widget references for one reward node, found by path under this object's transform in Awake and
/// read by UIChannelPayProgressAward. A path that no longer matches the prefab makes Find return
/// null and GetComponent throw.
/// </summary>
public class uiUIChannelPayProgressAward : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Image nodeImg;
    public MyText lvText;
    public UnityEngine.RectTransform UIArenaSeasonRewardIconItem;
    public UnityEngine.UI.Image streamLight;
    public UnityEngine.UI.Image item1Mask;
    public UnityEngine.UI.Image imgRedDot;
    private void Awake()
    {
        nodeImg = this.transform.Find("nodeImg").GetComponent<UnityEngine.UI.Image>();
        lvText = this.transform.Find("nodeImg/lvText").GetComponent<MyText>();
        // The trailing # is part of the node name; the RectTransform found here is the object the
        // icon helper is bound to.
        UIArenaSeasonRewardIconItem = this.transform.Find("#RewardNode/UIArenaSeasonRewardIconItem#").GetComponent<UnityEngine.RectTransform>();
        streamLight = this.transform.Find("#RewardNode/streamLight").GetComponent<UnityEngine.UI.Image>();
        item1Mask = this.transform.Find("#RewardNode/item1Mask").GetComponent<UnityEngine.UI.Image>();
        imgRedDot = this.transform.Find("#RewardNode/imgRedDot").GetComponent<UnityEngine.UI.Image>();
    }
}
