/*
 * Reads the income bonus percent from this prop's first configured parameter when the detail is
 * created.
 */
using UnityEngine;

/// <summary>
/// 离线收益加成道具
/// </summary>
public class IncomeAdditionPropDetail : BasePropDetail
{
    /// <summary>
    /// 增加百分比
    /// </summary>
    public double IncomeAdditionPercent { get; private set; }

    protected override void OnCreate()
    {
        IncomeAdditionPercent = GamePropCfgHelper.GetPropParams(m_propID)[0];
    }
}
