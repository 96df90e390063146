/*
 * Shows a reward popup for one character. InitView fills in the status line, name, portrait,
 * quality corner and one row per battle attribute from the character's level-1 config. The confirm
 * button closes the window. A callback passed to the two-argument InitView runs after the window
 * has finished hiding, and is then cleared.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;


namespace Dortario.Game;

[UIWindowConfigBinding(212)]
public class UISkinAwardWindow : UIWindow
{
    [UIViewBinding]
    private uiUISkinAwardWindow ui;

    /// <summary>
    /// Set by InitView(int, Action). OnAfterHide invokes it once and then nulls it, so a later hide
    /// of the same window does not run it again.
    /// </summary>
    private Action confirmAction;


    protected override async ETTask OnAwake()
    {
        ui.ConfirmButton.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {

    }

    protected override async ETTask OnAfterHide()
    {
        confirmAction?.Invoke();
        confirmAction = null;
    }

    #region ViewFunction

    public void InitView(int characterId)
    {
        var roleCfg = PlayerCfgHelper.GetRoleCfg(characterId);
        var roleLvCfg = PlayerCfgHelper.GetRoleLvCfg(characterId, 1);
        // A star count of zero picks text Skin_25 with one text and outline colour pair. Any other
        // star count picks Skin_16 with a different pair.
        if (GameEntity.DataCtrl.PlayerData.GetRoleStar(characterId) == 0)
        {
            ui.GetInfo.SetTextID("Skin_25");
            ui.GetInfo.SetColor(ColorUtils.HexToColor("85FF4F"));
            ui.GetInfo.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("203617");
        }
        else
        {
            ui.GetInfo.SetTextID("Skin_16");
            ui.GetInfo.SetColor(ColorUtils.HexToColor("ff5050"));
            ui.GetInfo.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("661d1b");
        }
        ui.Name.SetTextID(RoleCfgHelper.GetRoleName(roleCfg.RoleId));
        ui.Character.SetSpritePath(RoleCfgHelper.GetRolePicturePath(roleCfg.RoleId));
        ui.Quality.SetSpritePath(SkinQualityCfgHelper.GetCornerIcon(roleCfg.Quality));
        // Loops up to the larger of the existing row count and the attribute count. With 2 rows
        // and 3 attributes, child 0 is cloned once and all 3 rows are shown. With 4 rows and 2
        // attributes, rows 2 and 3 are hidden. BuffInfoGroup must hold at least one child to serve
        // as the template.
        for (int i = 0; i < Math.Max(ui.BuffInfoGroup.transform.childCount, roleLvCfg.BattleAttributes.Length); i++)
        {
            if (i >= ui.BuffInfoGroup.transform.childCount)
            {
                UnityEngine.Object.Instantiate(ui.BuffInfoGroup.transform.GetChild(0), ui.BuffInfoGroup.transform);
            }
            var itemTrans = ui.BuffInfoGroup.transform.GetChild(i);
            if (i < roleLvCfg.BattleAttributes.Length)
            {
                itemTrans.gameObject.SetActive(true);
                var keyText = itemTrans.transform.GetChild(0).GetComponent<MyText>();
                var valueText = itemTrans.transform.GetChild(1).GetComponent<MyText>();
                keyText.SetText(BattleAttributeCfgHelper.GetAttrName(roleLvCfg.BattleAttributes[i]) + "：");
                // BattleAttributes and BattleAttributeNums are read at the same index i, so the
                // two arrays are read as parallel.
                valueText.SetText("+" + BattleAttributeCfgHelper.GetValueStr(roleLvCfg.BattleAttributes[i], roleLvCfg.BattleAttributeNums[i]));
            }
            else
            {
                itemTrans.gameObject.SetActive(false);
            }
        }
    }
    
    public void InitView(int characterId, Action action)
    {
        InitView(characterId);
        confirmAction = action;
    }

    #endregion
}
