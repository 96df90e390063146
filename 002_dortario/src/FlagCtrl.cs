/*
 * Game-level flag operations over the saved flag data: unlocking flags, choosing the flag in use,
 * and raising level or rank. Each operation raises its matching event only when the data actually
 * changes. It also holds the flag id selected in the UI, which starts as the flag in use, or 1 if
 * none is equipped.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

public class FlagCtrl : BaseCtrl
{
    #region member properties

    private int _uiSelectFlagId;
    public int UISelectFlagId
    {
        get
        {
            return _uiSelectFlagId;
        }
        set
        {
            // The event fires only on a real change; setting the same id again is silent.
            if (_uiSelectFlagId != value)
            {
                _uiSelectFlagId = value;
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Flag_UISelectFlag_Change);
            }
        }
    }
    #endregion
    public override void InitCtrl()
    {
        // ResetUISelectFlagId writes the backing field rather than the property, so no
        // selection-change event fires during init.
        ResetUISelectFlagId();
    }
    /// <summary>
    /// 重置选中的UI选择旗帜，使用数据结构里的使用中的旗帜或者id为1的旗帜
    /// </summary>
    public void ResetUISelectFlagId()
    {
        //把UI界面显示的ID切换成实际使用的ID
        _uiSelectFlagId = GameEntity.DataCtrl.Flag.IsDressedFlag() ? GameEntity.DataCtrl.Flag.GetUsingFlag() : 1;
    }

    /// <summary>
    /// Goes through UnlockFlag for each id, so each newly unlocked free flag raises its own
    /// Flag_Unlock event carrying its id.
    /// </summary>
    public void AutoUnlockFreeFlags()
    {
        var freeFlags = FlagCfgHelper.GetFreeFlags();
        foreach (var flagId in freeFlags)
        {
            UnlockFlag(flagId);
        }
    }

    /// <summary>
    /// Batch form: unlocks only the ids not yet unlocked and raises one Flag_Unlock_Batch event,
    /// without ids, if at least one was new. For example, [2,3] with 2 already unlocked unlocks 3
    /// and fires the event once.
    /// </summary>
    public void UnlockFlags(int[] flagIds)
    {
        var hasUnlockFlag = false;
        foreach (var flagId in flagIds)
        {
            if (!GameEntity.DataCtrl.Flag.IsFlagUnlock(flagId))
            {
                GameEntity.DataCtrl.Flag.UnlockFlag(flagId);
                hasUnlockFlag = true;
            }
        }

        if (hasUnlockFlag)
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Flag_Unlock_Batch);
        }
    }

    public void UnlockFlag(int flagId)
    {
        //判断旗帜是不是已解锁
        if (GameEntity.DataCtrl.Flag.IsFlagUnlock(flagId))
        {
            return;
        }

        GameEntity.DataCtrl.Flag.UnlockFlag(flagId);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Flag_Unlock, flagId));
    }

    public void ChangeUsingFlag(int flagId)
    {
        var curUsingFlagId = GameEntity.DataCtrl.Flag.GetUsingFlag();
        if (flagId == curUsingFlagId)
        {
            return;
        }

        GameEntity.DataCtrl.Flag.SetUsingFlag(flagId);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Flag_UsingFlag_Change);
    }

    /// <summary>
    /// Adds one level unless the config helper reports the cap is reached; the resulting Lv change
    /// event makes FlagEventCenter refresh the battle info.
    /// </summary>
    public void UpradeLv()
    {
        var isLvMax = FlagCfgHelper.IsFlagLvMaxWithLimit();
        if (isLvMax)
        {
            return;
        }

        GameEntity.DataCtrl.Flag.AddLv(1);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Flag_Lv_Change);
    }

    /// <summary>
    /// Same pattern as the level: one rank is added only below the configured maximum.
    /// </summary>
    public void UpradeRank()
    {
        //检查是否满阶，满阶则提示相关
        var isRankMax = FlagCfgHelper.IsFlagRankMax();
        if (isRankMax)
        {
            return;
        }
        
        GameEntity.DataCtrl.Flag.AddRank(1);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Flag_Rank_Change);
    }
}
