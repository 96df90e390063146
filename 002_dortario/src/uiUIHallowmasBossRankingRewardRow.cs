// 生成的脚本不要手动修改，修改了也会被下次生成所覆盖
// 该脚本由脚本生成工具生成
// UIHallowmasBossRankingRewardRow的界面自动绑定脚本
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references to the parts of a reward row prefab for UIHallowmasBossRankingRewardRow to use.
/// </summary>
public class uiUIHallowmasBossRankingRewardRow: MonoBehaviour 
{
	public Image RankingIcon;
	public MyText RankingText_MyText;
	public ContentSizeFitter RankingText_ContentSizeFitter;
	public HorizontalLayoutGroup RewardArea_HorizontalLayoutGroup;
	public ContentSizeFitter RewardArea_ContentSizeFitter;


    private void Awake()
    {
		// Children are looked up by name under this object. If a name is missing, Find returns
		// null and the GetComponent call throws.
		RankingIcon = transform.Find("RankingIcon").GetComponent<Image>();
		RankingText_MyText = transform.Find("RankingText").GetComponent<MyText>();
		// RankingText and RewardArea each supply two components from the same child object.
		RankingText_ContentSizeFitter = transform.Find("RankingText").GetComponent<ContentSizeFitter>();
		RewardArea_HorizontalLayoutGroup = transform.Find("RewardArea").GetComponent<HorizontalLayoutGroup>();
		RewardArea_ContentSizeFitter = transform.Find("RewardArea").GetComponent<ContentSizeFitter>();
    }
}
