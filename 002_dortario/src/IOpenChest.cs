using ET;
using Dortario.Framework;
using Dortario.Game;

/// <summary>
/// 开箱子接口
/// </summary>
public interface IOpenChest
{
    /// <summary>
    /// 获取开箱子动画的相关配置
    /// </summary>
    (string spinePath, string animName) GetChestSpineData();

    /// <summary>
    /// 获取奖励显示数量
    /// </summary>
    int GetTotalRewardCount();

    /// <summary>
    /// Called once per index below GetTotalRewardCount.
    /// </summary>
    void SetUIRewardItem(UIElement item, int index);

    /// <summary>
    /// Spends the chest and grants the rewards in one call.
    /// </summary>
    void CostChestAndGetReward();
}
