/*
 * Manages a statue that stores diamond income up to a configured cap. On init, income earned while
 * offline is credited first, then a repeating timer adds DiamondIncome every OutputInterval
 * minutes until the cap is reached. Claiming with GetIncome grants the stored amount, zeroes it
 * and starts the timer again. CreateStatue loads the scene object through the object pool.
 */
using ET;
using Dortario;
using Dortario.Framework;
using UnityEngine;

public class StatueCtrl : BaseCtrl
{
    Statue statue;
    /// <summary>
    /// Selects the config row used by every income calculation; it starts at 1 and is not changed
    /// in this class.
    /// </summary>
    public int CurStatueId = 1;
    private const string TK_StatueIncomeTimer = "TK_StatueIncomeTimer";
    public override void InitCtrl()
    {
        GameEntity.Statue.UpdateOfflineIncome();
        GameEntity.Statue.StartIncomeTimer();
    }
    
    /// <summary>
    /// 创建雕像
    /// </summary>
    /// <param name="spawnPosition"></param>
    /// <returns></returns>
    public async ETTask CreateStatue(Vector3 spawnPosition)
    {
        // The terrain id is remembered across the await. If the terrain changed while the prefab
        // loaded, the statue goes back to the pool instead of being shown.
        var tempId = GameEntity.Terrain.CurrentTerrainId;
        statue = await GameEntity.GameObjectPool
          .Show<Statue>("Assets/ResBundles/Prefabs/Statue/Statue.prefab");

        if (tempId == GameEntity.Terrain.CurrentTerrainId)
        {
            statue.OnShow(spawnPosition);
        }
        else
        {
            GameEntity.GameObjectPool.Release(statue);
        }
    }

    public void Dispose()
    {
        statue = null;
    }

    /// <summary>
    /// 是否解锁雕像
    /// </summary>
    /// <returns></returns>
    public bool IsUnlockStatue()
    {
        // Unlocked as long as the player holds at least one Statue_PumpkinLamp prop.
        return GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Statue_PumpkinLamp, true) > 0;
    }

    /// <summary>
    /// 收益存储满了
    /// </summary>
    /// <returns></returns>
    public bool IsIncomeMax()
    {
        Data_Statue statueCfg = StatueCfgHelper.GetStatueCfgById(CurStatueId);
        return GameEntity.DataCtrl.Statue.CanGetDiamondCount == statueCfg.DiamondSaveUpperLimit;
    }

    /// <summary>
    /// 领取收益点击后，一切需要操作
    /// </summary>
    public void GetIncome()
    {
        var reward = GameEntity.DataCtrl.Statue.CanGetDiamondCount;
        BaseRewardItem.CreateByRewardId(2, reward).RewardGet( 
            true,
            1);   //2:钻石
        GameEntity.DataCtrl.Statue.CanGetDiamondCount = 0;
        StartIncomeTimer();
    }

    /// <summary>
    /// 更新离线期间的可领取收益
    /// </summary>
    public void UpdateOfflineIncome()
    {
        if (!IsUnlockStatue())
        {
            return;
        }

        Data_Statue statueCfg = StatueCfgHelper.GetStatueCfgById(CurStatueId);
        // Nothing is added once the stored count has reached the cap.
        if (GameEntity.DataCtrl.Statue.CanGetDiamondCount >= statueCfg.DiamondSaveUpperLimit)
        {
            return;
        }
        
        // Offline minutes are multiplied by OfflineRatio, divided by the interval, floored to
        // whole intervals and multiplied by DiamondIncome. For example, 3600 s, ratio 0.5, a
        // 10-minute interval and income 5 give floor(3) * 5 = 15, and the total is then capped at
        // DiamondSaveUpperLimit.
        int newDiamondCount = Mathf.FloorToInt(
            (float)(GameEntity.DataCtrl.BaseData.OfflineSeconds * statueCfg.OfflineRatio / 60f / statueCfg.OutputInterval)) 
                               * statueCfg.DiamondIncome;
        int totalDiamondCount = GameEntity.DataCtrl.Statue.CanGetDiamondCount + newDiamondCount;
        GameEntity.DataCtrl.Statue.CanGetDiamondCount = System.Math.Min(totalDiamondCount, statueCfg.DiamondSaveUpperLimit);
    }
    
    /// <summary>
    /// 启动收益定时器
    /// </summary>
    public void StartIncomeTimer()
    {
        if (!IsUnlockStatue())
        {
            return;
        }

        Data_Statue cfg = StatueCfgHelper.GetStatueCfgById(CurStatueId);
        // 初始检查：如果已经达到上限，直接返回不启动定时器
        if (GameEntity.DataCtrl.Statue.CanGetDiamondCount >= cfg.DiamondSaveUpperLimit)
        {
            return;
        }
        // Any timer under the same key is removed first, so repeated calls from InitCtrl and
        // GetIncome leave one timer running.
        GameEntity.TimerCtrl.RemoveTimerByKey(TK_StatueIncomeTimer, false);
        // Fires every OutputInterval minutes with a repeat count of -1, is not destroyed on scene
        // change, and is removed by the callback itself once the cap is reached.
        GameEntity.TimerCtrl.AddTimer(TK_StatueIncomeTimer,
            cfg.OutputInterval * 60f,
            -1,
            () =>
            {
                // cfg is captured when the timer starts, so later changes to CurStatueId do not
                // affect a running timer.
                int totalDiamondCount = GameEntity.DataCtrl.Statue.CanGetDiamondCount + cfg.DiamondIncome;
                GameEntity.DataCtrl.Statue.CanGetDiamondCount = System.Math.Min(totalDiamondCount, cfg.DiamondSaveUpperLimit);
                // 达到上限时移除定时器
                if (GameEntity.DataCtrl.Statue.CanGetDiamondCount >= cfg.DiamondSaveUpperLimit)
                {
                    GameEntity.TimerCtrl.RemoveTimerByKey(TK_StatueIncomeTimer, false);
                }
            }, destroyOnSceneChange: false
        );
    }
}
