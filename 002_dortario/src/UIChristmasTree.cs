/*
 * Drives a window with three tabs (personal, server, invite), a Spine tree whose growth stage
 * follows the current server tree config, a row of user avatars, a countdown and a candy total.
 * OnAwake wires the buttons and wraps the self node and each other-user node; tab pages are built
 * lazily by UpdateUIElement the first time their tab is shown and reused afterwards. ShowTabPage
 * sets m_selectTab, which UpdateCountdown and UpdateOtherUsers read, so it must run before they
 * can act on a tab. Every event handler returns early unless the window is open, and refreshes
 * only the parts its event concerns.
 */
using System;
using System.Collections.Generic;
using ET;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Spine;
using DG.Tweening;
using Dortario.Framework;
using Dortario.PB;

[UIWindowConfigBinding(224)]
public class UIChristmasTree:UIWindow
{
    /// <summary>
    /// Clamp range for the tree stage; the stage is appended to "idle_0" or "grow_0" to form a
    /// Spine animation name, so it must stay a single digit.
    /// </summary>
    private const int MIN_TREE_ANIM_LV = 1;
    private const int MAX_TREE_ANIM_LV = 6;

    #region 属性

    [UIViewBinding]
    private uiUIChristmasTree ui;
    
    private UIChristmasTreePersonal uiUIChristmasTreePersonal;
    private UIChristmasTreeServer uiUIChristmasTreeServer;
    private UIChristmasTreeInvite uiUIChristmasTreeInvite;

    /// <summary>
    /// One node per child of ui.otherUserNode, in child order, filled by index from the fetched
    /// user list.
    /// </summary>
    private List<UIChristmasTreeUserNode> otherUserNodeList = new ();
    private UIChristmasTreeUserNode selfUserNode;
    private UIChristmasTreeTabEnum m_selectTab;

    /// <summary>
    /// Starts at 0, which UpdateChristmasTree treats as no tree stage shown yet, so the first stage
    /// plays its idle loop instead of a grow animation.
    /// </summary>
    private int curTreeAnimLv;
    /// <summary>
    /// Set only after a non-empty fetch, so a null or empty result is fetched again on the next
    /// server tab visit.
    /// </summary>
    private bool isInitOtherUsers = false;
    #endregion

    #region 接口
    protected override async ETTask OnAwake()
    {
        //绑定组件事件
        ui.infoBtn.AddListener(OnClickInfo);
        ui.closeBtn.AddListener(ToCloseWindow);
        ui.personalBtn.AddListener(() =>
        {
            OnClickTabBtn(UIChristmasTreeTabEnum.Personal);
        });
        ui.serverBtn.AddListener(() =>
        {
            OnClickTabBtn(UIChristmasTreeTabEnum.Server);
        });
        ui.shareBtn.AddListener(() =>
        {
            OnClickTabBtn(UIChristmasTreeTabEnum.Invite);
        });

        selfUserNode = new UIChristmasTreeUserNode();
        // Nodes are awaited one by one, so the list index of each node matches its child index
        // under otherUserNode.
        await selfUserNode.Awake(ui.transform.Find("#selfSpineRole#").gameObject,this);
        //other user
        otherUserNodeList.Clear();
        for (int i = 0; i < ui.otherUserNode.childCount; i++)
        {
            var userNode = new UIChristmasTreeUserNode();
            await userNode.Awake(ui.otherUserNode.GetChild(i).gameObject,this);
            otherUserNodeList.Add(userNode);
        }
    }

    protected override void OnDestroy()
    {
        // A grow animation that has not finished still holds the completion handler, since the
        // handler removes itself only when a grow completes.
        if(ui?.spineTree?.AnimationState!=null)
            ui.spineTree.AnimationState.Complete -= OnTreeAnimComplete;
        uiUIChristmasTreePersonal?.Destroy();
        uiUIChristmasTreeServer?.Destroy();
        uiUIChristmasTreeInvite?.Destroy();
        selfUserNode.Destroy();
        otherUserNodeList.ForEach(x=>x.Destroy());
    }
    #endregion
    protected override async ETTask OnBeforeShow(object[] args)
    {
        GameEntity.AudioCtrl.PlayBGM(20);

        // While this window is up, flying candy animations land on the candy total label;
        // OnAfterHide points them back at the main window's tree target.
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.ChristmasCandies,ui.totalCandies.transform);

        // 检查是否需要弹出礼物箱
        if (ChristmasCfgHelper.IsShowChristmasBox())
        {
            GameEntity.UICtrl.OpenWindow<UIChristmasTreeBox>();
        }
        
        UpdateTotalCandies();
    }

    protected override async ETTask OnAfterHide()
    {
        // If MainWindow is not open, the target passed here is null.
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.ChristmasCandies,
            GameEntity.UICtrl
                .GetOpenWindow<MainWindow>()?.GetChristmasTreeFlyTarget());
        // 退出圣诞界面，播放当前tab界面背景
        GameEntity.AudioCtrl.PlayCurrentTabBGM();
    }

    [EventBinding(GameEventDefines.Christmas_CountdownChange)]
    private void onChristmasCountDown(BaseEventArgs arg)
    {
        if (!IsOpening)return;
        UpdateCountdown();
    }

    [EventBinding(GameEventDefines.Christmas_TreePersonalCandiesChanged)]
    [EventBinding(GameEventDefines.Christmas_TreePersonalRewardGet)]
    private void onChristmasTreePersonalSocksChanged(BaseEventArgs arg)
    {
        if (!IsOpening)
            return;
        uiUIChristmasTreePersonal?.UpdateView(false);
        UpdateTabRedDot(UIChristmasTreeTabEnum.Personal);
    }

    [EventBinding(GameEventDefines.Christmas_TreeServerCandiesChanged)]
    private void onChristmasTreeServerCandiesChanged(BaseEventArgs arg)
    {
        if (!IsOpening)
            return;
        uiUIChristmasTreeServer?.UpdateView(false);
        UpdateTabRedDot(UIChristmasTreeTabEnum.Server);
        UpdateChristmasTree();
    }
    
    [EventBinding(GameEventDefines.Christmas_TreeServerRewardGet)]
    private void onChristmasTreeServerRewardGet(BaseEventArgs arg)
    {
        if (!IsOpening)
            return;
        uiUIChristmasTreeServer?.UpdateView(false);
        UpdateTabRedDot(UIChristmasTreeTabEnum.Server);
    }
    
    [EventBinding(GameEventDefines.Christmas_ActivityStateChange)]
    private void OnStateChange(BaseEventArgs args)
    {
        if (!IsOpening)
            return;
        if (GameEntity.Christmas.State == ChristmasState.Close)
        {
            ToCloseWindow();
        }
    }
    

    [EventBinding(GameEventDefines.Christmas_TreeInviteCountChanged)]
    [EventBinding(GameEventDefines.Christmas_TreeInviteNewRewardGet)]
    [EventBinding(GameEventDefines.Christmas_TreeInviteAwardGet)]
    private void onChristmasTreeInviteCountChanged(BaseEventArgs arg)
    {
        if (!IsOpening)
            return;

        uiUIChristmasTreeInvite?.UpdateView(false).Coroutine();
        UpdateTabRedDot(UIChristmasTreeTabEnum.Invite);
    }
    
    [EventBinding(GameEventDefines.Event_RedeemCode_Use)]
    private void onRedeemCodeUse(BaseEventArgs arg)
    {
        if (!IsOpening)
            return;

        // The cast yields null for any other argument type, so only an int event whose value is 1
        // refreshes the redeem code info.
        if ((arg as EventArgsOne<int>)?.param1 == 1)
        {
            uiUIChristmasTreeInvite?.UpdateRedeemCodeInfo().Coroutine();
        }
    }

    [EventBinding("Event_FestivalActivityCoinNumChanged")]
    private void OnChristmasCandiesNumChanged(BaseEventArgs args)
    {
        if (!IsOpening)
            return;
        // The prop id is the first of the three parameters; the other two are not used here.
        var coinArgs = args as EventArgsThree<int, bool, double>;
        if (coinArgs == null)
            return;
        if (coinArgs.param1 == (int)PropsIdEnum.ChristmasCandies)
        {
            UpdateTotalCandies();
        }
    }

    private void OnClickInfo()
    {
        GameEntity.UICtrl.OpenWindow<UICommonNoticeWindow>(win =>
        {
            win.InitView("SprintAct_10", GameEntity.LanguageCtrl.GetById("ChristmasTree_16", 10));
        });
    }

    private void OnClickTabBtn(UIChristmasTreeTabEnum tabEnum)
    {
        ShowTabPage(tabEnum);
    }

    #region public

    public void ShowTabPage(UIChristmasTreeTabEnum tabEnum)
    {
        m_selectTab = tabEnum;

        bool isPersonalTab = tabEnum == UIChristmasTreeTabEnum.Personal;
        bool isServerTab = tabEnum == UIChristmasTreeTabEnum.Server;
        bool isInviteTab = tabEnum == UIChristmasTreeTabEnum.Invite;

        // Runs without being awaited, so the rest of the tab switch does not wait for the user
        // fetch; it reads the m_selectTab set above.
        UpdateOtherUsers().Coroutine();
        // The invite tab hides this header, which is why the countdown is refreshed only for the
        // other tabs.
        ui.topCollect_MyText.gameObject.SetActive(!isInviteTab);
        if (!isInviteTab)
        {
            UpdateCountdown();
        }

        // 显示对应tab界面
         UpdateUIElement(tabEnum).Coroutine();

        UpdateChristmasTree();
        
        // tabEnum must be exactly Personal, Server or Invite, because btn is dereferenced below to
        // move the highlight and copy its icon and label.
        ButtonPress btn=null;
        //选项卡位置UI
        if (isPersonalTab)
        {
            btn = ui.personalBtn;
        }

        if (isServerTab)
        {
            btn = ui.serverBtn;
        }

        if (isInviteTab)
        {
            btn = ui.shareBtn;
        }
        ((RectTransform)ui.chosenTab.transform).SetAnchoredPosX(
            btn.GetComponent<RectTransform>().anchoredPosition.x);
        ui.chooseIcon.sprite = btn.GetComponent<Image>().sprite;
        ui.chooseText.SetText(btn.GetComponentInChildren<MyText>().text);

        // UpdateTabRedDot tests flags with HasFlag, so passing All refreshes every dot whose flag
        // All contains.
        UpdateTabRedDot(UIChristmasTreeTabEnum.All);
    }

    private async ETTask UpdateUIElement(UIChristmasTreeTabEnum tabEnum)
    {
        // On a first visit, the target container is activated and the other two are deactivated
        // directly, one frame passes, then the page object is created and shown; later visits only
        // toggle ShowView on the page objects that exist.
        switch (tabEnum)
        {
            case UIChristmasTreeTabEnum.Personal:
            {
                if (uiUIChristmasTreePersonal == null)
                {
                    ui.uiUIChristmasTreePersonal.SetActive(true);
                    ui.uiUIChristmasTreeServer.SetActive(false);
                    ui.uiUIChristmasTreeInvite.SetActive(false);
                    await Awaiters.NextFrame;//等待一帧让其他Tab执行视图创建绘制流程
                    
                    uiUIChristmasTreePersonal = new UIChristmasTreePersonal();
                    await uiUIChristmasTreePersonal.Awake(ui.uiUIChristmasTreePersonal, this);
                    // The personal page is handed the tree's RectTransform after Awake finishes.
                    uiUIChristmasTreePersonal.TreeRect=ui.spineTree.GetComponent<RectTransform>();
                    uiUIChristmasTreePersonal.ShowView(true);
                }
                else
                {
                    uiUIChristmasTreePersonal.ShowView(true);
                    uiUIChristmasTreeServer?.ShowView(false);
                    uiUIChristmasTreeInvite?.ShowView(false);
                }
            }
                break;
            case UIChristmasTreeTabEnum.Server:
            {
                if (uiUIChristmasTreeServer == null)
                {
                    ui.uiUIChristmasTreeServer.SetActive(true);
                    ui.uiUIChristmasTreePersonal.SetActive(false);
                    ui.uiUIChristmasTreeInvite.SetActive(false);
                    await Awaiters.NextFrame;//等待一帧让其他Tab执行视图创建绘制流程
                    
                    uiUIChristmasTreeServer = new UIChristmasTreeServer();
                    await uiUIChristmasTreeServer.Awake(ui.uiUIChristmasTreeServer,this);
                    uiUIChristmasTreeServer.ShowView(true);
                }
                else
                {
                    uiUIChristmasTreeServer.ShowView(true);
                    uiUIChristmasTreePersonal?.ShowView(false);
                    uiUIChristmasTreeInvite?.ShowView(false);
                }
            }
                break;
            case UIChristmasTreeTabEnum.Invite:
            {
                if (uiUIChristmasTreeInvite == null)
                {
                    ui.uiUIChristmasTreeInvite.SetActive(true);
                    ui.uiUIChristmasTreePersonal.SetActive(false);
                    ui.uiUIChristmasTreeServer.SetActive(false);
                    await Awaiters.NextFrame;//等待一帧让其他Tab执行视图创建绘制流程
                    
                    uiUIChristmasTreeInvite = new UIChristmasTreeInvite();
                    await uiUIChristmasTreeInvite.Awake(ui.uiUIChristmasTreeInvite, this);
                    uiUIChristmasTreeInvite.ShowView(true);
                }
                else
                {
                    uiUIChristmasTreeInvite.ShowView(true);
                    uiUIChristmasTreePersonal?.ShowView(false);
                    uiUIChristmasTreeServer?.ShowView(false);
                }
            }
                break;
        }
    }

    private void UpdateCountdown()
    {
        // The invite tab hides the countdown, so there is nothing to update.
        if (m_selectTab == UIChristmasTreeTabEnum.Invite)
        {
            return;
        }
        // In any state other than Open or CloseAndShow the text keeps its last value.
        if (GameEntity.Christmas.State == ChristmasState.Open)
        {
            // 直接显示本轮结束倒计时
            string remainTime = GameEntity.DateTimeServer
                .GetRemainingTimeString(GameEntity.Christmas.ActivityEndTime);
            ui.leftTime.SetTextID("Halloween_19", remainTime);
        }
        else if (GameEntity.Christmas.State == ChristmasState.CloseAndShow)
        {
            // 直接显示活动结束倒计时
            string closeTime = GameEntity.DateTimeServer
                .GetRemainingTimeString(GameEntity.Christmas.ActivityCloseTime);
            ui.leftTime.SetTextID("Halloween_20", closeTime);
        }
    }
    
    private void UpdateTabRedDot(UIChristmasTreeTabEnum tabEnum)
    {
        // A single tab value refreshes only its own dot; All refreshes each dot whose flag it
        // includes.
        if (tabEnum.HasFlag(UIChristmasTreeTabEnum.Personal))
        {
            ui.peresonalReddot.gameObject.SetActive(GameEntity.Christmas.IsShowPersonalRewardRedDot());
        }

        if (tabEnum.HasFlag(UIChristmasTreeTabEnum.Server))
        {
            ui.serverReddot.gameObject.SetActive(GameEntity.Christmas.IsShowServerRewardRedDot());
        }

        if (tabEnum.HasFlag(UIChristmasTreeTabEnum.Invite))
        {
            ui.shareReddot.gameObject.SetActive(GameEntity.Christmas.IsShowInviteRewardRedDot());
        }
    }

    private void UpdateChristmasTree()
    {
        var serverCfg = ChristmasCfgHelper.GetCurrentTreeServerCfgOrDefault();
        // For example AnimLv 0 becomes 1 and AnimLv 9 becomes 6; a stage of 4 selects "idle_04" or
        // "grow_04".
        var animLv = Math.Clamp(serverCfg.AnimLv, MIN_TREE_ANIM_LV, MAX_TREE_ANIM_LV);
        if (curTreeAnimLv != animLv)
        {
            // The first stage shown plays its idle loop directly; any later change plays the
            // non-looping grow animation, and OnTreeAnimComplete then switches to the idle loop.
            if (curTreeAnimLv <= 0)
            {
                ui.spineTree.AnimationState.SetAnimation(0, $"idle_0{animLv}", true);
            }
            else
            {
                ui.spineTree.AnimationState.SetAnimation(0, $"grow_0{animLv}", false);
                ui.spineTree.AnimationState.Complete += OnTreeAnimComplete;
            }

            // Updated right away, before the grow animation ends, so the completion handler reads
            // the new stage.
            curTreeAnimLv = animLv;
        }
    }

    private void OnTreeAnimComplete(TrackEntry trackEntry)
    {
        // Complete also fires on each loop of the idle track, so only a finished grow animation
        // triggers the switch.
        if (trackEntry.Animation.Name.StartsWith("grow_0"))
        {
            // Uses the latest stage in curTreeAnimLv, not necessarily the stage of the grow that
            // just ended.
            ui.spineTree.AnimationState.SetAnimation(0, $"idle_0{curTreeAnimLv}", true);
            ui.spineTree.AnimationState.Complete -= OnTreeAnimComplete;
        }
    }

    private async ETTask UpdateOtherUsers()
    {
        //邀请页不显示成员
        if (m_selectTab == UIChristmasTreeTabEnum.Invite)
        {
            ui.otherUserNode.gameObject.SetActive(false);
            return;
        }
        
        // The self node is shown on the personal and server tabs; other users are shown only on
        // the server tab.
        selfUserNode.InitUserSelf();
        selfUserNode.ShowView(true);

        if (m_selectTab != UIChristmasTreeTabEnum.Server)
        {
            ui.otherUserNode.gameObject.SetActive(false);
            return;
        }

        if (!isInitOtherUsers)
        {
            // Fetched once per window; later server tab visits reuse the filled nodes.
            var otherUsers = await GameEntity.Christmas.GetOtherUserDetail();
            // Returns without setting the flag or activating the container, so a later visit tries
            // the fetch again.
            if(otherUsers==null || otherUsers.Count==0)return;
            for (int i = 0; i < otherUserNodeList.Count; i++)
            {
                // With five nodes and three users, nodes 0 to 2 are filled and nodes 3 and 4
                // hidden; users beyond the node count are not shown.
                if (i < otherUsers.Count)
                {
                    otherUserNodeList[i].InitUser(otherUsers[i]);
                    otherUserNodeList[i].ShowView(true);
                }
                else
                {
                    otherUserNodeList[i].ShowView(false);
                }
            }

            isInitOtherUsers = true;
        }

        ui.otherUserNode.gameObject.SetActive(true);
    }

    private void UpdateTotalCandies()
    {
        // The total comes from the backpack count of the candy prop and is refreshed on show and
        // on each matching coin change event.
        var num =GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.ChristmasCandies);
        ui.totalCandies.SetText(num.ToString());
    }

    #endregion
}
