/*
 * A pooled, clickable coin pickup that holds an accumulated fee for a Counter. OnShow places it,
 * stores the amount and the owning counter, then loads a balloon that follows it and shows the
 * amount. AddFee grows the amount and updates the balloon. A click raises the fee event with the
 * coin type, amount and position, then returns the item to the pool. OnEndUse clears the counter's
 * fee and hides the balloon.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

//地形随时间产生的费用
public class Fee : GameObjectPoolItem,IClickable
{
    Counter m_ParentCounter;
    private double m_FeeNum { get; set; }
    private CurrencyItem_AutoFollow m_CurrencyItemAutoFollow;
    /// <summary>
    /// Places the pickup, sets its amount and counter and attaches a coin balloon that follows it.
    /// </summary>
    public async ETTask OnShow(Vector3 spawnPosition,double feeNum,Counter parentCounter)
    {
        transform.position = spawnPosition;

        //增加费用
        m_FeeNum = feeNum;
        m_ParentCounter = parentCounter;

        // The terrain id is captured before the await so the check below can tell whether the
        // terrain changed while the balloon loaded.
        int tempId = GameEntity.Terrain.CurrentTerrainId;
        //显示自动跟随的气球
        m_CurrencyItemAutoFollow = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<CurrencyItem_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/CurrencyItem.prefab",
            transform,
            float.MaxValue,
            Vector2.up * 0.6f,
            Vector3.zero,
            "Default"
        );
        // The terrain may change while the balloon loads; if so the balloon is hidden.
        if (tempId != GameEntity.Terrain.CurrentTerrainId)
        {
            m_CurrencyItemAutoFollow.Hide();
            return;
        }
        m_CurrencyItemAutoFollow.OnShow(m_FeeNum,false,"Assets/GameMain/ArmyRes/UISpritesInAtlas/Props/Icon_Coin_M.png");
    }

    protected override void OnEndUse()
    {
        m_ParentCounter.ClearFee();
        m_FeeNum = 0;
        m_CurrencyItemAutoFollow.Hide();

        base.OnEndUse();
    }

    /// <summary>
    /// Adds to the current amount, so 5 followed by AddFee(3) shows 8. The balloon must already
    /// exist, so OnShow has to have finished first.
    /// </summary>
    public void AddFee(double feeNum)
    {
        m_FeeNum += feeNum;
        m_CurrencyItemAutoFollow.ChangePrice(m_FeeNum);
    }
    private void Hide()
    {
        GameEntity.GameObjectPool.Release(this);
    }
    
    public void OnClick()
    {
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3(GameEventDefines.Event_OnFee,PropsIdEnum.Coin,m_FeeNum,(Vector2)transform.position));
        Hide();
    }
}
