/*
 * Sets up the cloud save controller and decides whether cloud save is available to the player.
 */
using Dortario.Framework;

public static class CloudSaveCtrlExtension
{
    public static void InitCtrlWithHelper(this CloudSaveCtrl ctrl)
    {
        // Always installs CloudSaveEmptyHelper, whose methods all do nothing.
        ctrl.InitCtrlByHelper<CloudSaveEmptyHelper>();
    }

    public static bool CanUseCloudSave(this CloudSaveCtrl ctrl)
    {
        //b.不是t3地区
        bool checkRegion = GameEntity.T3Region.IsT3;
        //c.付费总金额大于0，或登录天数不少于6天
        bool checkPayOrStayDays = GameEntity.DataCtrl.StoreData.GetTotalPayDollar() > 0 ||
                            GameEntity.DataCtrl.BaseData.LoginDays >= 6;

        // Example: outside T3 with 6 login days and no payment gives true; in a T3 region the
        // result is always false.
        return !checkRegion && checkPayOrStayDays;
    }
}
