/*
 * Invite-code panel of the Christmas tree screen. OnAwake wires the buttons and builds one invite
 * item per config, awaiting each creation in config order. ShowView toggles the panel and starts
 * UpdateView. UpdateView fetches the redeem-code info and stores today's code in redeemCode for
 * the copy and share handlers. It then refreshes the items and the award badge and finally awaits
 * the redeem-limit text.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// 圣诞节 - 邀请码
/// </summary>
public class UIChristmasTreeInvite : UIElement
{
    /// <summary>
    /// Shown instead of the code when the fetched info carries none.
    /// </summary>
    private const string INVITE_CODE_PLACEHOLDER = "???";
    
    private List<UIChristmasTreeInviteItem> itemList = new();
    /// <summary>
    /// Empty until UpdateView has run; the copy and invite handlers refuse to act while it is null
    /// or empty.
    /// </summary>
    private string redeemCode = "";
    [UIViewBinding] private uiUIChristmasTreeInvite ui;

    protected override async ETTask OnAwake()
    {
        ui.infoBtn2.AddListener(OnClickInfo);
        ui.copyCodeBtn.onClick.AddListener(OnClickCopyCode);
        ui.inviteBtn.AddListener(OnClickInvite);
        ui.redeemCodeBtn.AddListener(OnClickRedeemCode);
        ui.inviteAwardImg.AddListener(OnClickInviteAward);

        // 邀请进度
        ui.inviteAwardImg.image.SetPropSprite(ChristmasCfgHelper.TreeConst.InviteRewardID);
        var allCfgs = ChristmasCfgHelper.GetAllTreeInviteCfgs();
        for (int i = 0; i < allCfgs.Count; i++)
        {
            var cfg = allCfgs[i];
            var item = await GameEntity.UICtrl.CreateElement<UIChristmasTreeInviteItem>(
                ui.inviteScrollView.content, "Assets/ResBundles/Prefabs/UI/Christmas/ChristmasTree/UIChristmasTreeInviteItem.prefab", this);
            item.InitView(cfg);
            itemList.Add(item);
        }
    }

    protected override void OnDestroy()
    {
        itemList.ForEach(x => x.Destroy());
    }

    public void ShowView(bool show)
    {
        if (!show)
        {
            ui.gameObject.SetActive(false);
            return;
        }

        ui.gameObject.SetActive(true);
        // Coroutine starts the task without awaiting it, so ShowView returns before the texts are
        // refreshed.
        UpdateView(true).Coroutine();
    }

    public async ETTask UpdateView(bool isInit)
    {
        var red = await GameEntity.Christmas.RequestRedeemCodeInfo();
        // A failed fetch only shows a tip; every field below is still read from the same result.
        if (!red.InitSuccess)
        {
            GameEntity.TipCtrl.Tip("UISetting_29");
        }

        redeemCode = red.TodayRedeemCode;
        if (string.IsNullOrEmpty(redeemCode))
        {
            // An empty code also keeps redeemCode empty, so the copy and invite buttons keep
            // showing the same tip.
            ui.myCode.SetText(INVITE_CODE_PLACEHOLDER);
        }
        else
        {
            ui.myCode.SetText(redeemCode);
        }
        
        // 今日提交
        ui.todayInviteCount.SetText($"{red.TodayInviteCount}/{red.TodayInviteLimit}");

        // 邀请奖励
        for (int i = 0; i < itemList.Count; i++)
        {
            // Each item is passed the same new-user use count.
            itemList[i].UpdateView(red.NewUserUseCount);
        }
		var awardState = red.GetAwardCount();
        // A count of zero or less hides the whole award node, including the claim button inside
        // it.
        if (awardState > 0)
        {
            ui.inviteAwardNode.gameObject.SetActive(true);
            ui.inviteAwardNum.SetText($"x{awardState}");
        }
        else
        {
            ui.inviteAwardNode.gameObject.SetActive(false);
        }
        
        await UpdateRedeemCodeInfo();
    }

    public async ETTask UpdateRedeemCodeInfo()
    {
        // 本日兑换码
        var (currentTotalCode, limitTotalCode) = await GameEntity.Christmas.RequestUseCodeInfo();
        ui.redeemCodeLimit.SetText($"{currentTotalCode}/{limitTotalCode}");
    }

    private async ETTask ShowInviteTips()
    {
        var red = await GameEntity.Christmas.RequestRedeemCodeInfo();
        var limit = red.TodayInviteLimit;
        var todayCount = await GameEntity.Christmas.RequestUseCodeInfo();
        // Item2 is the second value of the same pair that UpdateRedeemCodeInfo shows after the
        // slash.
        var todayUsed = todayCount.Item2;

        // The text key is filled with the constant 10, the invite limit and that second value, in
        // this order.
        var desc = GameEntity.LanguageCtrl.GetById("ChristmasTree_17", 10, limit, todayUsed);

        GameEntity.UICtrl.OpenWindow<UICommonNoticeWindow>(win =>
        {
            win.InitView("SprintAct_10", desc);
        });
    }

    private void OnClickInfo()
    {
        ShowInviteTips().Coroutine();
    }

    private void OnClickCopyCode()
    {
        if (string.IsNullOrEmpty(redeemCode))
        {
            GameEntity.TipCtrl.Tip("UISetting_29");
            return;
        }

        // systemCopyBuffer writes the system clipboard.
        GUIUtility.systemCopyBuffer = redeemCode;
        GameEntity.TipCtrl.Tip("Tips_10");
    }

    private void OnClickInvite()
    {
        if (string.IsNullOrEmpty(redeemCode))
        {
            GameEntity.TipCtrl.Tip("UISetting_29");
            return;
        }

        // Copies a share address with the code appended as the query value, then only shows a tip.
        GUIUtility.systemCopyBuffer = "https://invite.example/share.html?code=" + redeemCode;
        GameEntity.TipCtrl.Tip("ChristmasTree_19");
    }

    private void OnClickRedeemCode()
    {
        GameEntity.UICtrl.OpenWindow<UICDKWindow>();
    }

    private void OnClickInviteAward()
    {
        // Passes the award image's world position to the claim call.
        GameEntity.Christmas.GetInviteAward(ui.inviteAwardImg.transform.position);
    }
}
