using Dortario.Framework;

/// <summary>
/// 订单顾客 config
/// Order_Role.xlsx
/// </summary>
public class Data_Order_Role
{
    /// <summary>
    /// Each row is only a customer role ID that can be used for orders.
    /// </summary>
    public int RoleId;

    public Data_Order_Role(string[] dataStrs)
    {
        RoleId = ConfigConvertExtend.ParseInt(dataStrs[0]);
    }
}
