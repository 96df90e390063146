/*
 * Random blueprint reward: the first param is a quality, which is adjusted by shop level, and then
 * one print is drawn at creation. Normal1 and higher qualities use different draws, and the same
 * print is returned on every later read.
 */
using Dortario.PB;

public class Blueprint_Random_RewardItem : BlueprintRewardItem
{
    private EquipQuality printQuality;

    private PrintInfo printInfo;

    protected override void OnCreate()
    {
        printQuality = (EquipQuality)Params[0];
        
        printQuality = BlueprintCfgHelper.GetPrintQualityByShopLv(printQuality);
        if (printQuality == EquipQuality.Normal1)
        {
            printInfo = BlueprintCfgHelper.GetRandomRandomPrint(printQuality);
        }
        else
        {
            printInfo = BlueprintCfgHelper.GetRandomDirPrint(printQuality);
        }
    }

    protected override PrintInfo GetPrintInfo()
    {
        return printInfo;
    }
}
