using UnityEngine;

/// <summary>
/// 角色碎片的详情
/// </summary>
public class RolePiecePropDetail : BasePropDetail
{
    /// <summary>
    /// 角色Id
    /// </summary>
    public int RoleId { get; private set; }

    protected override void OnCreate()
    {
        // The role id is the first configured parameter.
        RoleId = GamePropCfgHelper.GetPropParams(PropID)[0];
    }
}
