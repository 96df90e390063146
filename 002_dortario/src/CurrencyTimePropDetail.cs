/*
 * Turns a time-based income prop into an amount of another prop. OnCreate converts the configured
 * duration to seconds for the current count, and AwardPropCount multiplies the minutes by a
 * per-minute income rate. Count changes rerun OnCreate to keep the seconds in step.
 */
using Dortario.Framework;
using UnityEngine;

public class CurrencyTimePropDetail : BasePropDetail
{
    protected double seconds;

    protected override void OnCreate()
    {
        int type = GamePropCfgHelper.GetPropParams2(PropID)[0];
        var p3 = GamePropCfgHelper.GetPropParams3(PropID);
        // The base duration comes from the first entry of parameter array 3, or 1 if that array is
        // empty.
        double baseValue = p3.Length > 0 ? p3[0] : 1;
        // The unit type scales to seconds: 1 keeps the value, 2 multiplies by 60 and 3 by 3600.
        // Any other type leaves it unchanged.
        switch (type)
        {
            case 1:
                baseValue *= 1;
                break;
            case 2:
                baseValue *= 60;
                break;
            case 3:
                baseValue *= 3600;
                break;
        }

        // For example, a base of 5, type 2 and count 3 give 5 × 60 × 3 = 900 seconds.
        seconds = baseValue * PropCount;
    }

    protected override int GetAwardPropID(int propId)
    {
        // The awarded prop is the first entry of the prop's parameter array, not the prop itself.
        int awardPropId = GamePropCfgHelper.GetPropParams(propId)[0];
        return awardPropId;
    }

    protected override double GetAwardPropCount(int propId, double propCount)
    {
        // Ignores the propCount argument and uses the seconds computed in OnCreate. For example,
        // 900 seconds at 40 per minute gives 15 × 40 = 600.
        double incomePerMin = 0;
        if (GamePropCfgHelper.GetPropType(AwardPropID) == GamePropsTypeEnum.Currency)
        {
            // The type check is made on the award prop, but this switch reads this prop's own
            // currency enum set by Create.
            switch (CurrencyEnum)
            {
                case CurrencyEnum.Coin:
                    incomePerMin = GameEntity.Device.GetProfitPerMinuteSum();
                    break;
                case CurrencyEnum.MeritPoints:
                case CurrencyEnum.Metal:
                    incomePerMin = GameEntity.Supervisor.GetCurrentUnlockUpgradePropRate() / 60;
                    break;
                default:
                    Debug.LogError($"无法获取时间收益的道具：{propId}");
                    // Unsupported currencies log an error and return 1.
                    return 1;
            }
        }
        else
        {
            incomePerMin = GetNoncurrencyPropIncomePerMin(AwardPropID);
        }

        double min = seconds / 60;
        return min * incomePerMin;
    }

    /// <summary>
    /// PropCount has already changed when this runs, so the seconds are recomputed from it.
    /// </summary>
    protected override void OnAddCount(double count)
    {
        OnCreate();
    }

    protected override void OnMultiplyCount(double times)
    {
        OnCreate();
    }

    /// <summary>
    /// Only prop 301 has a rate, taken from the AFK income config. Every other non-currency prop
    /// earns 0.
    /// </summary>
    private double GetNoncurrencyPropIncomePerMin(int propId)
    {
        if (propId == 301)
        {
            return BattleAFKIncomeCfgHelper.GetGearMaterial1MinuteIncome();
        }
        return 0;
    }
}
