/*
 * Holds references to the parts of the ranking reward window prefab. They are found by path under
 * the root object when Unity calls Awake, and the window class then works through this object.
 */
using UnityEngine;
using UnityEngine.UI;

// 生成的脚本不要手动修改，修改了也会被下次生成所覆盖
// 该脚本由脚本生成工具生成
// UIHallowmasBossRankingRewardWindow的界面自动绑定脚本
public class uiUIHallowmasBossRankingRewardWindow: MonoBehaviour 
{
	public ButtonPress CloseButton;
	public RectTransform DailyTab;
	public RectTransform SeasonTab;
	public MyText CDText;
	public ScrollRect DailyView;
	public VerticalLayoutGroup DailyContent;
	public ScrollRect SeasonView;
	public VerticalLayoutGroup SeasonContent;
	public MyText RankText;
	public HorizontalLayoutGroup RewardArea_HorizontalLayoutGroup;
	public ContentSizeFitter RewardArea_ContentSizeFitter;


    private void Awake()
    {
		CloseButton = transform.Find("#Content/#Top/CloseButton").GetComponent<ButtonPress>();
		// These paths contain '#' as part of the object names, so renaming a child in the prefab
		// breaks the lookup.
		DailyTab = transform.Find("#Content/#Center/DailyTab#").GetComponent<RectTransform>();
		SeasonTab = transform.Find("#Content/#Center/SeasonTab#").GetComponent<RectTransform>();
		CDText = transform.Find("#Content/#Center/#CDArea/CDText").GetComponent<MyText>();
		DailyView = transform.Find("#Content/#Center/DailyView").GetComponent<ScrollRect>();
		// Each content object sits inside its scroll view's viewport. The window adds reward rows
		// under these.
		DailyContent = transform.Find("#Content/#Center/DailyView/#Viewport/DailyContent").GetComponent<VerticalLayoutGroup>();
		SeasonView = transform.Find("#Content/#Center/SeasonView").GetComponent<ScrollRect>();
		SeasonContent = transform.Find("#Content/#Center/SeasonView/#Viewport/SeasonContent").GetComponent<VerticalLayoutGroup>();
		RankText = transform.Find("#Content/#MyRankingArea/RankText").GetComponent<MyText>();
		// One RewardArea object supplies both the layout group that holds the strip's items and
		// its size fitter.
		RewardArea_HorizontalLayoutGroup = transform.Find("#Content/#MyRankingArea/RewardArea").GetComponent<HorizontalLayoutGroup>();
		RewardArea_ContentSizeFitter = transform.Find("#Content/#MyRankingArea/RewardArea").GetComponent<ContentSizeFitter>();
    }
}
