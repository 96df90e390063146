/*
 * Helpers that group prints into counted entries and compare a print with a gear.
 */
using System.Collections.Generic;

public static class PrintInfoExtend
{
    // 图纸信息列表合并为带数量的图纸信息（用于解析战斗结算奖励）
    public static List<PrintInfoWithCount> GetPrintInfoWithCountList(this List<PrintInfo> printInfoList)
    {
        List<PrintInfoWithCount> returnValue = new List<PrintInfoWithCount>();
        int randomBlueprintId = BlueprintCfgHelper.GetRandomPrintId();
        int randomPrintCount = 0;
        PrintInfo randomPrintInfo = default;
        foreach (var info in printInfoList)
        {
            // Random prints are merged into one counted entry, and the first random info seen is
            // the one kept.
            if (info.BlueprintId == randomBlueprintId)
            {
                if (randomPrintCount == 0)
                {
                    randomPrintInfo = info;
                }

                randomPrintCount += 1;
            }
            else
            {
                // Each non-random print gets its own entry with count 1, even when it repeats, and
                // keeps its original order.
                PrintInfoWithCount wc = new PrintInfoWithCount(info, 1);
                returnValue.Add(wc);
            }
        }
        if (randomPrintCount > 0)
        {
            // Example: [A, R, B, R] gives [(R,2), (A,1), (B,1)], with the merged random entry
            // placed first.
            returnValue.Insert(0, new PrintInfoWithCount(randomPrintInfo, randomPrintCount));
        }
        return returnValue;
    }

    public static PrintInfoWithCount GetPrintInfoWithCount(this PrintInfo info)
    {
        return new PrintInfoWithCount(info, 1);
    }

    // 图样是否配得上得到此装备
    public static bool IsBetterThan(this PrintInfo info, GearInfo gearInfo)
    {
        // Returns false when the config gives no gear for this print. Otherwise the gear built
        // from the print must have a strictly higher income bonus than the given gear.
        if (!BlueprintCfgHelper.TryGetDirPrintGear(info, out GearInfo buildGearInfo))
        {
            return false;
        }
        return buildGearInfo.IsIncomeHigherThan(gearInfo);
    }
}
