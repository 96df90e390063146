/*
 * Adds extension methods to the growth-pack config: one sends the unlock check to
 * ActGrowthPackCfgHelper, and one builds a localized unlock description. The description is filled
 * in only for device unlocks, using the device's product name, and is empty when the unlock-type
 * config is missing or for any other unlock type.
 */
using UnityEngine;

/*
 * 成长礼包表
 */
public static class GrowthPackCfgExtend
{
    public static bool IsMeetCondition(this Data_ActGrowthPack cfg)
    {
        return ActGrowthPackCfgHelper.IsMeetCondition(cfg.UnlockType, cfg.UnlockParams);
    }

    public static string GetDesc(this Data_ActGrowthPack cfg)
    {
        Data_ActGrowthPackUnlockType unlockTypeCfg = ActGrowthPackCfgHelper.GetGrowthPackUnlockTypeCfg(cfg.UnlockType);
        if (unlockTypeCfg == null)
        {
            return string.Empty;
        }

        if (cfg.UnlockType == GrowthPackUnlockType.DeviceUnlock)
        {
            // Uses the same truncated device ID as the unlock check, then formats the unlock-type
            // description text with the localized product name.
            int deviceId = (int)cfg.UnlockParams[0];
            Data_Product productCfg = DeviceCfgHelper.GetProductCfgByDeviceId(deviceId);
            string deviceName = GameEntity.LanguageCtrl.GetById(productCfg.Name());
            return GameEntity.LanguageCtrl.GetById(unlockTypeCfg.Desc, deviceName);
        }
        return string.Empty;
    }

}
