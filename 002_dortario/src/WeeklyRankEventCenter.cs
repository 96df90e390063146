/*
 * Routes game events to the weekly rank feature. Unlocking the system tries to start the activity,
 * and a point change re-sorts all scores. A state change to End with the reward still unclaimed
 * claims it, but only while the ranking window is open.
 */
using Dortario.Framework;
using Dortario.PB;

public class WeeklyRankEventCenter : MonoEventBinder
{
    [SystemStatusEventBinding(SystemIDEnum.WeeklyRank)]
    private void OnSystemUnlock(BaseEventArgs args)
    {
        GameEntity.WeeklyRank.TryStartActivity();
    }

    [EventBinding(GameEventDefines.Event_WeeklyRankPointChanged)]
    private void OnWeeklyRankPointChange(BaseEventArgs args)
    {
        GameEntity.WeeklyRank.SortScoreAll();
    }

    [EventBinding(GameEventDefines.WeeklyRank_State_Change)]
    private void OnStateChange(BaseEventArgs args)
    {
        WeeklyRankState state = GameEntity.DataCtrl.WeeklyRank.State;
        if (state == WeeklyRankState.End && !GameEntity.DataCtrl.WeeklyRank.IsGetReward)
        {
            if (GameEntity.UICtrl.HasOpen<UIWeeklyRankWindow>())
            {
                GameEntity.WeeklyRank.GetRankReward();
            }
        }
    }
}
