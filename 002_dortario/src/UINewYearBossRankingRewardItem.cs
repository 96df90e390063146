/*
 * Shows one reward as an icon, a background and a count text, so a count of 5 shows x5. Clicking
 * the background forwards to the reward's own OnClick, which relies on InitView having set
 * currentRewardItem.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class UINewYearBossRankingRewardItem : UIElement
{
[UIViewBinding] private uiUINewYearBossRankingRewardItem ui;
private BaseRewardItem currentRewardItem;

protected override async ETTask OnAwake()
{
this.ui.Background.AddListener(() => { this.currentRewardItem.OnClick(this.ui.transform); });
}

protected override void OnDestroy()
{
}

public async ETTask InitView(int awardId, int awardCount)
{
this.currentRewardItem = BaseRewardItem.CreateByRewardId(awardId, awardCount);
this.ui.Background.image.SetSpritePath(this.currentRewardItem.IconBgPath);
this.ui.Icon.SetSpritePath(this.currentRewardItem.IconPath);
this.ui.Number_MyText.SetText($"x{awardCount}");
}
}
