/*
 * Builds the localized lock tip for a locked system from the first leaf of its condition that
 * fails and that leaf's params, and exposes a leaf's params by check type. The text comes from a
 * language id and an expected param count from the config, formatted per check type.
 */
using Dortario.PB;

public static class SystemStatusCtrlExtension
{
    public static string GetSystemLockTips(this SystemStatusCtrl ctrl, SystemIDEnum id)
    {
        SystemData data = ctrl.GetSystemDataByID(id);
        if (data == null)
        {
            UnityEngine.Debug.LogError($"没有定义的系统定义ID：{id}");
            return "";
        }

        // A true flag means the system would unlock now, so no tip is produced.
        var (flag, checkType) = data.CheckAndFindFirstFalseCheckType();
        if (flag)
        {
            UnityEngine.Debug.LogError("系统满足解锁条件，无法输出LockTip");
            return string.Empty;
        }
        // If the check type is not found in the tree, param is treated as empty.
        // This includes DefaultClose when a null branch failed.
        if (!data.TryGetParamsByCheckType(checkType, out var param) || param == null)
            param = new int[0];
        // The params row must match the configured count exactly; for example, a DeviceLvMore tip
        // configured for 2 params needs a row such as {1005, 3}, otherwise an empty string is
        // returned.
        var (langId, paramCount) = SystemCfgHelper.GetSystemLockTips(checkType);
        if (param.Length != paramCount)
        {
            UnityEngine.Debug.LogError($"System params count not match：{param.Length} ~ {paramCount}");
            return "";
        }
        // Currency types format their amount first, and DeviceLvMore replaces the device id with
        // its localized name. Every other type falls through to the generic formatting by count
        // below.
        switch (checkType)
        {
            case CheckType.CoinCountLess:
            case CheckType.CoinCountMore:
            case CheckType.DiamondCountLess:
            case CheckType.DiamondCountMore:
                return GameEntity.LanguageCtrl.GetById(langId,UnitUtils.ConvertCurrencyFormat(param[0]));
            case CheckType.DeviceLvMore:
                int deviceId = param[0];
                int requireLevel = param[1];
                string deviceName = GameEntity.LanguageCtrl.GetById(DeviceCfgHelper.GetDeviceTableNameByDeviceId(deviceId));
                return GameEntity.LanguageCtrl.GetById(langId, deviceName,requireLevel);
        }
        switch (paramCount)
        {
            case 0:
                return GameEntity.LanguageCtrl.GetById(langId);
            case 1:
                return GameEntity.LanguageCtrl.GetById(langId, param[0]);
            case 2:
                return GameEntity.LanguageCtrl.GetById(langId, param[0], param[1]);
            case 3:
                return GameEntity.LanguageCtrl.GetById(langId, param[0], param[1], param[2]);
            case 4:
                return GameEntity.LanguageCtrl.GetById(langId, param[0], param[1], param[2], param[3]);
            default:
                // For counts above four, the text is returned without arguments.
                UnityEngine.Debug.LogError($"unhandled param count: {paramCount}");
                return GameEntity.LanguageCtrl.GetById(langId);
        }
    }

    /// <summary>
    /// 获取系统解锁条件对应的参数
    /// </summary>
    /// <param name="id">系统ID</param>
    /// <param name="checkType">检查类型</param>
    /// <param name="param">参数</param>
    /// <returns>返回是否解析成功</returns>
    public static bool TryGetSystemParamsByCheckType(this SystemStatusCtrl ctrl, SystemIDEnum id, CheckType checkType, out int[] param)
    {
        // param stays null when the system has no definition.
        param = null;
        SystemData data = GameEntity.SystemCtrl.GetSystemDataByID(id);
        if (data == null)
            return false;
        return data.TryGetParamsByCheckType(checkType, out param);
    }
}
