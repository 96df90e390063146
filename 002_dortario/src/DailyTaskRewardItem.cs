/*
 * Renders one points-threshold reward, daily or weekly depending on which Init method ran;
 * nodeType then routes every config read to dailyCfg or weelyCfg. Update recomputes the state from
 * the daily-task data and refills the icon, amount, required points and reward item. It then
 * applies the state's colours, red dot, claimed mark and spine animation. Clicking a claimable
 * entry claims through the daily-task service; in any other state the click goes to the reward
 * item built from the same config.
 */
using Dortario.Framework;
using UnityEngine.UI;
using ET;

/// <summary>
/// 每日任务每日/每周奖励
/// </summary>
public class DailyTaskRewardItem : UIElement
{
    private enum RewardState
    {
        Normal, //领取中      
        CanGet, //可领取
        Get,    //已领取
    }

    [UIViewBinding]
    private uiDailyTaskRewardItem ui;
    private RewardState state = RewardState.Normal;
    /// <summary>
    /// Defaults to Daily, so reads switch to weelyCfg only after InitWeeklyView has run.
    /// </summary>
    private UIDailyTaskRewardNode.NodeType nodeType = UIDailyTaskRewardNode.NodeType.Daily;
    private Data_DailyReward dailyCfg = null;
    private Data_WeeklyReward weelyCfg = null;
    /// <summary>
    /// Rebuilt on each Update from the active config; OnClick uses it in every state except CanGet.
    /// </summary>
    private BaseRewardItem rewardItem = null;

    protected override async ETTask OnAwake()
    {
        ui.bg.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
        rewardItem = null;
    }

    public void InitDailyView(Data_DailyReward cfg)
    {
        if (cfg == null)
        {
            return;
        }
        this.dailyCfg = cfg;
        this.nodeType = UIDailyTaskRewardNode.NodeType.Daily;
        this.Update();
    }

    public void InitWeeklyView(Data_WeeklyReward cfg)
    {
        if (cfg == null)
        {
            return;
        }
        this.weelyCfg = cfg;
        this.nodeType = UIDailyTaskRewardNode.NodeType.Weekly;
        this.Update();
    }

    /// <summary>
    /// CheckRewardState must run before ShowByState, which only reads the state it sets; InitBasic
    /// does not depend on the state. Calling Update again re-reads the points and the claimed flags
    /// from the data.
    /// </summary>
    public void Update()
    {
        CheckRewardState();
        InitBasic();
        ShowByState();
    }

    /// <summary>
    /// Stops the claimable animation; the next Update turns it back on if the state is still
    /// CanGet.
    /// </summary>
    public void OnHide()
    {
        ui.spineNode.SetActive(false);
    }

    private void InitBasic()
    {
        ui.icon.SetSpritePath(GetIconPath());
        ui.count.SetText(UnitUtils.ConvertCurrencyFormat(GetRewardCount(), 2));
        ui.rewardScore.SetText(UnitUtils.ConvertCurrencyFormat(GetNeedPoints(), 2));
        rewardItem = GetRewardItem();
    }
    
    private void ShowByState() 
    {
        switch (state)
        {
            case RewardState.Normal:
                ShowNormal();
                break;
            case RewardState.CanGet:
                ShowCanGet();
                break;
            case RewardState.Get:
                ShowGet();
                break;
        }
    }

    private void CheckRewardState()
    {
        // The claimed flag wins over points; otherwise the reward is claimable once the period's
        // point total reaches NeedPoints. Example: with NeedPoints 50, a total of 50 or 60 gives
        // CanGet and 49 gives Normal.
        int taskScoreCount = 0;
        if (nodeType == UIDailyTaskRewardNode.NodeType.Daily)
        {
            taskScoreCount = GameEntity.DataCtrl.DailyTask.GetDailyPointsCount();
            if (GameEntity.DataCtrl.DailyTask.IsGetDailyReward(dailyCfg.Id))
            {
                state = RewardState.Get;
            }
            else
            {
                if (taskScoreCount >= dailyCfg.NeedPoints)
                {
                    state = RewardState.CanGet;
                }
                else
                {
                    state = RewardState.Normal;
                }
            }
        }
        else 
        {
            taskScoreCount = GameEntity.DataCtrl.DailyTask.GetWeeklyPointsCount();
            if (GameEntity.DataCtrl.DailyTask.IsGetWeeklyReward(weelyCfg.Id))
            {
                state = RewardState.Get;
            }
            else
            {
                if (taskScoreCount >= weelyCfg.NeedPoints)
                {
                    state = RewardState.CanGet;
                }
                else
                {
                    state = RewardState.Normal;
                }
            }
        }
    }

    private void ShowNormal()
    {
        SetBgColor("C1AF8D", "9D8B6B");
        ui.redDot.SetActive(false);
        ui.GetNode.SetActive(false);
        ui.spineNode.SetActive(false);
    }

    /// <summary>
    /// Only the claimable state uses this second colour pair and plays the looping idle spine
    /// animation; Normal and Get share one pair.
    /// </summary>
    private void ShowCanGet()
    {
        SetBgColor("94EA6D","76B851");
        ui.redDot.SetActive(true);
        ui.GetNode.SetActive(false);
        ui.spineNode.SetActive(true);
        ui.spineNode.Play("idle", 0, true);
    }

    private void ShowGet()
    {
        SetBgColor("C1AF8D", "9D8B6B");
        ui.redDot.SetActive(false);
        ui.GetNode.SetActive(true);
        ui.spineNode.SetActive(false);
    }

    /// <summary>
    /// color1 tints the clickable background image and color2 tints the angle image;
    /// ColorUtils.HexToColor parses both strings.
    /// </summary>
    private void SetBgColor(string color1, string color2)
    {
        ui.bg.image.SetColor(ColorUtils.HexToColor(color1));
        ui.angle.SetColor(ColorUtils.HexToColor(color2));
    }

    private string GetIconPath()
    {
        return nodeType == UIDailyTaskRewardNode.NodeType.Daily ? dailyCfg.RewardId.GetPropsIconPath()
                                                                 : weelyCfg.RewardId.GetPropsIconPath();
    }

    private double GetRewardCount()
    {
        return nodeType == UIDailyTaskRewardNode.NodeType.Daily ? dailyCfg.RewardNum
                                                                 : weelyCfg.RewardNum;
    }

    private int GetNeedPoints()
    {
        return nodeType == UIDailyTaskRewardNode.NodeType.Daily ? dailyCfg.NeedPoints
                                                                 : weelyCfg.NeedPoints;
    }

    private BaseRewardItem GetRewardItem()
    {
        return nodeType == UIDailyTaskRewardNode.NodeType.Daily ? BaseRewardItem.CreateByRewardId(dailyCfg.RewardId, dailyCfg.RewardNum)
                                                                 : BaseRewardItem.CreateByRewardId(weelyCfg.RewardId, weelyCfg.RewardNum);
    }

    private void OnClick()
    {
        if (state == RewardState.CanGet)
        {
            // The claim calls take no reward id, so the service decides which reward is claimed.
            switch (nodeType) 
            {
                case UIDailyTaskRewardNode.NodeType.Daily:
                    GameEntity.DailyTask.GetDailyRewardAndOpenRewardWindow();
                    break;
                case UIDailyTaskRewardNode.NodeType.Weekly:
                    GameEntity.DailyTask.GetWeeklyRewardAndOpenRewardWindow();
                    break;

            }
        }
        else
        {
            // Outside CanGet, the click is passed to the reward item together with this entry's
            // transform.
            rewardItem.OnClick(ui.transform);
        }
    }
}
