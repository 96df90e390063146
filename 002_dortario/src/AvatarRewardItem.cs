/*
 * Avatar-frame reward that reads its avatar id from the first config parameter and resolves the
 * owning role, whose quality it reports. Its icon comes from the avatar path, and claiming it
 * unlocks the avatar on the player.
 */
using Dortario.PB;
using UnityEngine;

/// <summary>
/// 头像框奖励
/// </summary>
public class AvatarRewardItem : BaseRewardItem
{
    public int AvatarId { private set; get; }
    protected int roleId;
    
    protected override void OnCreate()
    {
        AvatarId = Params[0];
        roleId = PlayerCfgHelper.GetRoleByAvatarId(AvatarId);
    }

    public override EquipQuality GetQuality()
    {
        return PlayerCfgHelper.GetRoleQuality(roleId);
    }

    protected override string GetIconPath()
    {
        return PlayerCfgHelper.GetAvatarPath(AvatarId);
    }

    public override void RewardGet(bool showAnimOrEffect, double scale = 1, Vector3 startPos = default,
        Vector3 endPos = default, bool onlyShowAnim = false)
    {
        if (!onlyShowAnim)
        {
            GameEntity.Player.UnlockAvatar(AvatarId);
        }
    }
}
