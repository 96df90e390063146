/*
 * Shows a read-only detail card for one role id. InitView looks up the role config, its quality
 * config and the role's star-1 battle info, then fills the title, background, corner icon,
 * portrait, description and the HP and ATK rows, hiding each row's arrow and target value. OnAwake
 * only wires the close button.
 */
using UnityEngine.UI;
using ET;
using System;
using Dortario.Framework;

[UIWindowConfigBindingAttribute((int)UIWindowEnum.UISkinDetailDisplayWindow)]
public class UISkinDetailDisplayWindow : UIWindow
{
    [UIViewBindingAttribute]
    private uiUISkinDetailDisplayWindow ui;

    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
        await ETTask.CompletedTask;
    }


    protected override void OnDestroy()
    {
    }


    public void InitView(int roleId)
    {
        // The caller passes the config id. The row's Id keys the battle info, while its RoleId
        // keys the name, picture and description.
        Data_Player_Role roleCfg = PlayerCfgHelper.GetRoleCfg(roleId);
        Data_Skin_Quality data_Skin_Quality = SkinQualityCfgHelper.GetSkinQualityConfig(roleCfg.Quality);
        // Star 1 is asked for whatever the player owns, so the card always shows base stats.
        BattleInfo roleBattleInfo = PlayerCfgHelper.GetRoleBattleInfo(roleCfg.Id, 1);

        ui.TitleText_MyText.SetText(RoleCfgHelper.GetRoleName(roleCfg.RoleId));

        ui.SkinContent.SetSpritePath(data_Skin_Quality.RoleBgPath);
        ui.Shading.color = data_Skin_Quality.RoleBgPatternColor;
        ui.CornerIcon.SetSpritePath(data_Skin_Quality.IconPath);

        ui.CharacterSkin.SetSpritePath(RoleCfgHelper.GetRolePicturePath(roleCfg.RoleId));
        ui.txtDesc.SetText(RoleCfgHelper.GetRoleDesc(roleCfg.RoleId));

        ui.SkinInfoKey1.SetText(BattleAttributeCfgHelper.GetAttrName(BattleAttributeEnum.HP));
        ui.SkinInfoCurrentValue1_MyText.SetText(roleBattleInfo.GetValueStrByAttribute(BattleAttributeEnum.HP));
        ui.SkinInfoArrowIcon1_Image.SetActive(false);
        ui.SkinInfoTargetValue1_MyText.SetActive(false);

        ui.SkinInfoKey2.SetText(BattleAttributeCfgHelper.GetAttrName(BattleAttributeEnum.ATK));
        ui.SkinInfoCurrentValue2_MyText.SetText(roleBattleInfo.GetValueStrByAttribute(BattleAttributeEnum.ATK));
        ui.SkinInfoArrowIcon2_Image.SetActive(false);
        ui.SkinInfoTargetValue2_MyText.SetActive(false);
    }
}
