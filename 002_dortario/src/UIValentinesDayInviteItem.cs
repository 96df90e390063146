/*
 * Drives one row of the invite-reward list. InitView stores the row's config, sets the description
 * and builds the reward icons. UpdateView takes the current invite count, picks one of three
 * states and shows the matching widget, slider fill and label. The row reuses its reward icon
 * elements in itemList: the list grows when more rewards are needed and never shrinks, and spare
 * entries are hidden. UpdateView and the click and language handlers read cfg, so InitView must
 * run first.
 */
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;

public class UIValentinesDayInviteItem : UIElement
{
    /// <summary>
    /// Normal: target not reached. CanGet: reached but unclaimed. Get: already claimed.
    /// </summary>
    private enum TaskState
    {
        Normal,
        CanGet,
        Get
    }

    private readonly List<UIHallowmasTaskRewardItem> itemList = new List<UIHallowmasTaskRewardItem>();
    [UIViewBinding] private uiUIValentinesDayInviteItem ui;
    private Data_ValentinesDayInvite cfg;
    private TaskState state;

    protected override async ETTask OnAwake()
    {
        ui.btnGet.AddListener(OnClickGet);
        ui.btnJump.AddListener(OnClickJump);
    }


    protected override void OnDestroy()
    {
        itemList.ForEach(e => { e.Destroy(); });
        itemList.Clear();
    }

    public async ETTask InitView(Data_ValentinesDayInvite cfg)
    {
        this.cfg = cfg;
        // The config is stored even when it is null, but a null config skips the text and reward
        // setup.
        if (cfg == null)
        {
            return;
        }

        ui.descTxt.SetTextID("ChristmasTree_2", cfg.InviteCount);
        await UpdateItemList();
    }

    public void UpdateView(int currentCount)
    {
        UpdateState(currentCount);
        ChecStateShow();
        UpdateSlider(currentCount);
    }

    private void UpdateState(int currentCount)
    {
        // The claimed check comes first, so a claimed reward shows as Get even when the count
        // still meets the target.
        var isGet = GameEntity.DataCtrl.ValentinesDay.IsInviteNewRewardGet(cfg.Lv);
        if (isGet)
        {
            state = TaskState.Get;
        }
        else if (currentCount >= cfg.InviteCount)
        {
            state = TaskState.CanGet;
        }
        else
        {
            state = TaskState.Normal;
        }
    }

    private void ChecStateShow()
    {
        ui.getNode.SetActive(state == TaskState.Get);
        ui.btnGet.SetActive(state == TaskState.CanGet);
        ui.btnJump.SetActive(state == TaskState.Normal);
    }

    private void UpdateSlider(int currentCount)
    {
        // Example: 3 of 5 invites gives 0.6; counts above the target give values over 1.
        var fillValue = currentCount * 1f / cfg.InviteCount;
        ui.slider.SetValue(fillValue);
        // A claimable row shows the localized text instead of the "current/target" count.
        var str = state == TaskState.CanGet
            ? GameEntity.LanguageCtrl.GetById("Common_46")
            : $"{currentCount}/{cfg.InviteCount}";
        ui.sliderTxt.SetText(str);
    }

    private async ETTask UpdateItemList()
    {
        // If either reward array is empty, no icons are built and existing items keep their
        // previous state.
        if (cfg.RewardIds.Length == 0 || cfg.RewardNums.Length == 0)
        {
            return;
        }

        var items =
            BaseRewardItem.CreateByRewardIds(cfg.RewardIds, cfg.RewardNums);

        UIHallowmasTaskRewardItem taskItem;
        // Creates only the shortfall. Example: 2 pooled items and 4 rewards creates 2 more.
        if (items.Length > itemList.Count)
        {
            var createCount = items.Length - itemList.Count;
            await CreateItem(createCount);
        }

        // Items past the reward count are deactivated rather than destroyed, so a later call can
        // reuse them.
        for (var index = 0; index < itemList.Count; index++)
        {
            taskItem = itemList[index];
            if (index < items.Length)
            {
                taskItem.InitView(items[index]);
                taskItem.SetActivatedState(true);
            }
            else
            {
                taskItem.SetActivatedState(false);
            }
        }
    }

    private async ETTask CreateItem(int createCount)
    {
        for (var i = 0; i < createCount; i++)
        {
            var e = await GameEntity.UICtrl.CreateElement<UIHallowmasTaskRewardItem>(
                ui.content.transform,
                "Assets/ResBundles/Prefabs/UI/Hallowmas/HallowmasTask/UIHallowmasTaskRewardItem.prefab",
                null
            );
            itemList.Add(e);
        }
    }

    /// <summary>
    /// Sends the claim request with this row's level and its world position.
    /// </summary>
    private void OnClickGet()
    {
        GameEntity.ValentinesDay.GetInviteNewReward(cfg.Lv, ui.transform.position);
    }

    private void OnClickJump()
    {
        GameEntity.TipCtrl.Tip("GrowthPack_9");
    }

    [EventBinding("Event_Change_Language")]
    private void OnLanguageChange(BaseEventArgs args)
    {
        // Reapplies the description so it is localized again in the new language.
        ui.descTxt.SetTextID("ChristmasTree_2", cfg.InviteCount);
    }
}
