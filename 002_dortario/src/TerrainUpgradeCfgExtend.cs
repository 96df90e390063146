/*
 * Builds the localized description text of a terrain upgrade config. It looks up the upgrade
 * type's description key and fills it with values chosen per type. Numeric parameters are
 * formatted with the invariant culture. Names are resolved through the device, raw-material,
 * warehouse and employee config helpers, then localized, and GameEntity.LanguageCtrl.GetById
 * produces the final text.
 */
using System;
using System.Globalization;
using Dortario.Framework;

public static class TerrainUpgradeCfgExtend
{
    public static string GetDesc(this Data_TerrainUpgrade cfg)
    {
        
        // desc is a language key from the type config. It is used as the template in every branch
        // except the role-2 employee case and the two branches that return early.
        var desc = TerrainCfgHelper.GetTerrainUpgradeType(cfg.Type).Desc;
        
        switch (cfg.Type)
        {
            case TerrainUpgradeType.EmployeeWalkSpeedAdd:
            case TerrainUpgradeType.GlobalIncomeAdd:
                // 从表中参数1
                return GameEntity.LanguageCtrl.GetById(desc, cfg.Params_1.ToString(CultureInfo.InvariantCulture));
            case TerrainUpgradeType.HireNewEmployee:
                // 从表中参数1
                int roleId = EmployeeCfgHelper.GetEmployeeCfg((int)cfg.Params_1).RoleId;
                // Employees whose role id is 2 get a fixed text instead of the template filled
                // with their name.
                if (roleId == 2)
                {
                    return GameEntity.LanguageCtrl.GetById("LiLi_1");
                }
                else
                {
                    return GameEntity.LanguageCtrl.GetById(desc, EmployeeCfgHelper.GetEmployeeName((int)cfg.Params_1));
                }
            // Params_1 is passed as a float, not preformatted with the invariant culture as in the
            // other branches.
            case TerrainUpgradeType.AddCustomers:
            case TerrainUpgradeType.WeightBearingAdd:
                // 读表的参数1
                return GameEntity.LanguageCtrl.GetById(desc, cfg.Params_1);
            case TerrainUpgradeType.DeviceSpeedAdd:
            case TerrainUpgradeType.DeviceIncomeAdd:
                // 从表中获取第一个设备的名称 从表中获取第二个参数
                var deviceName = DeviceCfgHelper.GetDeviceTableNameByDeviceId((int)cfg.Params_1);
                var deviceNameValue = GameEntity.LanguageCtrl.GetById(deviceName);
                return GameEntity.LanguageCtrl.GetById(desc, deviceNameValue, cfg.Params_2.ToString(CultureInfo.InvariantCulture));
            case TerrainUpgradeType.RawmaterialSpeedAdd:
                // 从表中第一个参数转换为名字，从表中获取第二个参数
                var name = GatheringPointCfgHelper.GetRawmaterialCfg((int)cfg.Params_1).Name;
                var nameValue = GameEntity.LanguageCtrl.GetById(name);
                return GameEntity.LanguageCtrl.GetById(desc, nameValue, cfg.Params_2.ToString(CultureInfo.InvariantCulture));
            // Params_1 is the warehouse id whose localized name fills the first slot, and Params_2
            // is the amount. GetMaxWarehouseCapAtCurrentTerrain also sums this Params_2.
            case TerrainUpgradeType.WarehouseCapacityAdd:
                var warehouseId = (int)cfg.Params_1;
                var warehouseName = WarehouseCfgHelper.GetWarehouseCfg(warehouseId).Name;
                var warehouseNameValue = GameEntity.LanguageCtrl.GetById(warehouseName);
                return GameEntity.LanguageCtrl.GetById(desc, warehouseNameValue, cfg.Params_2.ToString(CultureInfo.InvariantCulture));
            case TerrainUpgradeType.AddEmployeeAndAddAdventure:
                // This type logs an error and yields an empty string rather than a description.
                UnityEngine.Debug.LogError("这种类型的升级项配置只用于运营沙盘的特殊需求中，你能看到这个报错说明配置错了");
                return string.Empty;

            default:
                // Any type without a case throws, so a new TerrainUpgradeType needs a case here
                // before its description can be built.
                throw new ArgumentOutOfRangeException();
        }
    }
}
