// 生成的脚本不要手动修改，修改了也会被下次生成所覆盖
// 该脚本由脚本生成工具生成
// UIHallowmasBossRankingRewardTab的界面自动绑定脚本
using UnityEngine;

public class uiUIHallowmasBossRankingRewardTab: MonoBehaviour 
{
	public RectTransform SelectedState;
	public ButtonPress UnselectedState;


    private void Awake()
    {
		// Only one of these two children is shown at a time, as set by the tab's SwitchState.
		SelectedState = transform.Find("SelectedState").GetComponent<RectTransform>();
		UnselectedState = transform.Find("UnselectedState").GetComponent<ButtonPress>();
    }
}
