/*
 * Drives the character skin list page. It keeps a sorted copy of all role ids and feeds them to a
 * circular scroll view that reuses item GameObjects. Above the list it shows summed stats and
 * star-reward progress. OnAwake binds the scroll callback before InitView calls ShowList. Unlock
 * events re-sort the list and refresh the summary, while upgrade events refresh only the summary.
 * The award button either claims the current star-phase reward or opens a bubble listing that
 * phase's items.
 */
using System.Collections.Generic;
using ET;
using System;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using DG.Tweening;


namespace Dortario.Game;

public class UISkinCharacterContent : UIElement
{
    [UIViewBinding]
    private uiUISkinCharacterContent ui;

    private CircularScrollView.UICircularScrollView circular;


    private readonly PlayerDataService playerService = GameEntity.DataCtrl.PlayerData;

    /// <summary>
    /// Maps each reused scroll cell to its wrapper, so a wrapper is created and awakened only once
    /// per cell. Every wrapper is destroyed along with this element.
    /// </summary>
    private readonly Dictionary<GameObject, UISkinCharacterItem> characterItemDict = new Dictionary<GameObject, UISkinCharacterItem>();

    private List<int> roleIdList = new List<int>();


    protected override async ETTask OnAwake()
    {
        ui.StarAwardIcon_ButtonPress.AddListener(OnAwardClick);
        circular = ui.SkinScroll.GetComponent<CircularScrollView.UICircularScrollView>();
        circular.Init(CircularCallBack);
        InitView();
    }

    protected override void OnDestroy()
    {
        characterItemDict.Values.ForEach(e => e.Destroy());
    }

    #region ViewFunction

    private void InitView()
    {
        roleIdList = PlayerCfgHelper.RoleIdList.ToList();
        SortRoleIdList();
        circular.ShowList(PlayerCfgHelper.RoleIdList.Count);
        RefreshView();
    }

    private void SortRoleIdList()
    {
        // Unlocked roles come first, then ids in ascending order. Because true compares greater
        // than false, an unlocked A against a locked B returns -1. For example, ids 3 (locked), 1
        // and 2 (both unlocked) sort to 1, 2, 3.
        roleIdList.Sort((a, b) =>
        {
            var isOwnedA = GameEntity.DataCtrl.PlayerData.IsRoleUnlock(a);
            var isOwnedB = GameEntity.DataCtrl.PlayerData.IsRoleUnlock(b);
            if (isOwnedA != isOwnedB) return isOwnedB.CompareTo(isOwnedA);
            else return a.CompareTo(b);
        });
    }

    private void RefreshCircularScrollView()
    {
        // The list is re-sorted before UpdateList so that the visible cells rebind to the new
        // order.
        SortRoleIdList();
        circular.UpdateList();
    }

    private void RefreshView()
    {
        var battleInfo = PlayerCfgHelper.GetAllOwnedRolesSumBattleInfo();
        var attrHpText = GameEntity.LanguageCtrl.GetById("Battle_Attribute_1", Language.Default);
        var attrAtkText = GameEntity.LanguageCtrl.GetById("Battle_Attribute_2", Language.Default);
        ui.BuffInfoLabel1_MyText.SetText(attrHpText + ": " + "<color=\"#85FF4F\">+" + battleInfo.Hp.ConvertCurrencyFormatDynamic() + "</color>");
        ui.BuffInfoLabel2_MyText.SetText(attrAtkText + ": " + "<color=\"#85FF4F\">+" + battleInfo.Atk.ConvertCurrencyFormatDynamic() + "</color>");
        var currentStarNum = PlayerCfgHelper.GetCurrentTotalRoleStar();
        var needStarNum = PlayerCfgHelper.GetRoleStarRewardCfg(PlayerCfgHelper.GetCurrentStarPhaseId()).StarNum;
        // The fill is clamped to 1. For example, 30 of 50 stars scales to 0.6, while 60 of 50
        // stays at 1.
        ui.StarProgressFiller.rectTransform.SetLocalScaleX(Math.Min((float)currentStarNum / needStarNum, 1f));
        ui.StarProgressText_MyText.SetText($"{currentStarNum}/{needStarNum}");
        // The "ganen" animation plays only when enough stars are held and the current phase is
        // still unclaimed. Otherwise "unlock" plays.
        if (currentStarNum >= needStarNum && !playerService.IsStarRewardClaimed(PlayerCfgHelper.GetCurrentStarPhaseId()))
        {
            ui.SpineNode.Play("ganen");
        }
        else
        {
            ui.SpineNode.Play("unlock");
        }
    }

    private void CircularCallBack(GameObject go, int number)
    {
        async ETTask InitItem()
        {
            if (!characterItemDict.TryGetValue(go, out var item))
            {
                item = new UISkinCharacterItem();
                await item.Awake(go, null);
                characterItemDict.Add(go, item);
            }
            // number is 1-based, so cell 1 shows roleIdList[0].
            await item.InitView(PlayerCfgHelper.GetRoleCfg(roleIdList[number-1]));
        }

        // InitItem is started without being awaited, so the callback returns before the item
        // finishes loading.
        InitItem().Coroutine();
    }

    private void OnAwardClick()
    {
        var stagedId = PlayerCfgHelper.GetCurrentStarPhaseId();
        var itemCfgs = PlayerCfgHelper.GetRoleStarRewardItems(stagedId);
        // A claim plays the unlock animation, hands the icon's world position to
        // GetRoleStarReward, and then recomputes progress against the phase id read afresh.
        if (PlayerCfgHelper.IsRoleStarRewardCanGet(stagedId))
        {
            ui.SpineNode.Play("unlock");
            GameEntity.Player.GetRoleStarReward(stagedId, ui.StarAwardIcon_ButtonPress.transform.position);
            RefreshView();
        }
        else
        {
            GameEntity.UICtrl.OpenWindow<UIRewardBubbleWindow>((win) => { win.InitView(itemCfgs.Select(e => BasePropDetail.Create(e.PropId, e.Count)).ToArray(), ui.StarAwardIcon_ButtonPress.transform.position); });
        }
    }

    #endregion


    #region EventFunction

    [EventBinding(GameEventDefines.Player_Role_Upgrade)]
    private void OnRoleUpgrade(BaseEventArgs args)
    {
        // This handler checks only the argument type, so an upgrade of any role refreshes the
        // summary.
        if (args is not EventArgsOne<int> eventArgs)
            return;
        RefreshView();
    }

    [EventBinding(GameEventDefines.Player_Role_Unlock)]
    private void OnRoleUnlock(BaseEventArgs args)
    {
        RefreshView();
        RefreshCircularScrollView();
    }

    #endregion
}
