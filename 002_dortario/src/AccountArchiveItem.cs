/*
 * Fills an account summary card with a name, a chapter-level pair, power and blueprint level, each
 * shown as a localized label followed by a colored value. The data comes either from the local
 * player's live data (UpdateCurInfo) or from a UserUpdateData snapshot
 * (UpdateInfoByUserUpdateData), and both paths meet in UpdateInfo. A CommonPlayerItem child is
 * woken in OnAwake and destroyed in OnDestroy, and each update path refreshes it. The isLocalData
 * flag records which path ran last and decides whether name-change events may rewrite the name
 * text.
 */
using System;
using Dortario.Framework;
using Dortario.PB;
using ET;
using UnityEngine;
using UnityEngine.UI;

public class AccountArchiveItem : UIElement
{
    [UIViewBinding]
    private uiAccountArchiveItem ui;
    private CommonPlayerItem _player = new CommonPlayerItem();

    /// <summary>
    /// Hex color wrapped around every value through rich-text color tags, while the label part
    /// keeps the text's own color.
    /// </summary>
    private static string _valueColor = "#C46D3D";
    /// <summary>
    /// Set to true by UpdateCurInfo and to false by UpdateInfoByUserUpdateData, so a card showing a
    /// snapshot keeps the snapshot's name when the local name changes.
    /// </summary>
    bool isLocalData = false;

    protected override async ETTask OnAwake()
    {
        // Coroutine() starts the child's async Awake without awaiting it, so OnAwake can finish
        // before the child is ready.
        _player.Awake(transform.Find("#CommonPlayerItem#").gameObject).Coroutine();
    }

    protected override void OnDestroy()
    {
        _player.Destroy();
    }

    public void UpdateCurInfo()
    {
        isLocalData = true;
        _player.UpdateSelfInfo();
        var name = GameEntity.DataCtrl.PlayerData.GetName();
        var mainLevel = TerrainCfgHelper.GetCurrentChapterIdAndLv();
        var power = BattleCfgHelper.PlayerBattleInfo.Power;
        var shopLv = GameEntity.DataCtrl.Blueprint.GetLv();
        UpdateInfo(name, mainLevel, power, shopLv);
    }

    public void UpdateInfoByUserUpdateData(UserUpdateData data)
    {
        isLocalData = false;
        var name = data.PlayerData.Name;
        var mainInfo = TerrainCfgHelper.GetChapterIdAndLv(data.TerrainData.CurrentScene);
        // Repacks the chapterId and lv fields into the same tuple shape the local path produces,
        // so UpdateInfo formats both the same way; for example chapter 3, level 12 shows as
        // "3-12".
        var mainLevel = new ValueTuple<int, int> { Item1 = mainInfo.chapterId, Item2 = mainInfo.lv };
        var power = data.UserBaseInfo.Power;
        var shopLv = data.BlueprintData.Lv;
        UpdateInfo(name, mainLevel, power, shopLv);
        // The snapshot path hands the avatar id, level and VIP flag to the player item, while the
        // local path lets the item read its own data through UpdateSelfInfo.
        _player.UpdateInfo(data.PlayerData.CurrentAvatarId, data.UserBaseInfo.Level, data.UserBaseInfo.IsVip);
    }

    private void UpdateInfo(string name, ValueTuple<int, int> mainLevel, double power, int shopLv)
    {
        var name_str = GameEntity.LanguageCtrl.GetById("Account_6");
        var level_str = GameEntity.LanguageCtrl.GetById("Account_7");
        var power_str = GameEntity.LanguageCtrl.GetById("Account_8");
        var shop_str = GameEntity.LanguageCtrl.GetById("Account_9");
        ui.txt_name.text = $"{name_str}   <color={_valueColor}>{name}</color>";
        ui.txt_mainLevel.text = $"{level_str}   <color={_valueColor}>{mainLevel.Item1}-{mainLevel.Item2}</color>";
        ui.txt_power.text = $"{power_str}   <color={_valueColor}>{power.ConvertCurrencyFormat(2)}</color>";
        ui.txt_shopLv.text = $"{shop_str}   <color={_valueColor}>Lv.{shopLv}</color>";
    }
    
    [EventBinding("Player_Name_Change")]
    private void OnPlayerNameChange(BaseEventArgs args)
    {
        // Only the local card follows live name changes; the text is rebuilt with the same label
        // and color format that UpdateInfo uses.
        if (isLocalData)
        {
            var name_str = GameEntity.LanguageCtrl.GetById("Account_6");
            ui.txt_name.text = $"{name_str}   <color={_valueColor}>{GameEntity.DataCtrl.PlayerData.GetName()}</color>";
        }
    }
}
