/*
 * Draws one row of an invite-progress list: the invite target, the tier's rewards, a progress bar,
 * and a button whose role depends on whether the tier is locked, claimable or claimed. InitView
 * stores the tier config and fills the description and reward icons. UpdateView is then called
 * with the current invite count; it recomputes the state and refreshes the buttons and slider.
 * Reward icon elements are pooled in itemList. The pool only grows, and extra entries are hidden.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;

public class UIChristmasTreeInviteItem : UIElement
{
    [UIViewBinding] private uiUIChristmasTreeInviteItem ui;
    
    private Data_ChristmasTree_Invite cfg;
    /// <summary>
    /// UpdateState sets this, and ChecStateShow and UpdateSlider read it. That is why UpdateView
    /// calls UpdateState first.
    /// </summary>
    private TaskState state;
    protected override async ETTask OnAwake()
    {
        ui.btnGet.AddListener(OnClickGet);
        ui.btnJump.AddListener(OnClickJump);
    }
    protected override void OnDestroy()
    {
    }
    
    public void InitView(Data_ChristmasTree_Invite cfg)
    {
        this.cfg = cfg;
        if (cfg == null)
        {
            return;
        }
        
        ui.descTxt.SetTextID("ChristmasTree_2",new object[]{cfg.InviteCount});
        UpdateItemList().Coroutine();
    }

    public void UpdateView(int currentCount)
    {
        UpdateState(currentCount);
        ChecStateShow();
        UpdateSlider(currentCount);
    }

    private void UpdateState(int currentCount)
    {
        // The claimed check runs first, so a claimed tier stays in Get even when the count also
        // meets the target.
        if (GameEntity.DataCtrl.Christmas.IsInviteNewRewardGet(cfg.Lv))
        {
            state = TaskState.Get;
            return;
        }

        if (currentCount >= cfg.InviteCount)
        {
            state = TaskState.CanGet;
            return;
        }

        state = TaskState.Normal;
    }

    private void ChecStateShow()
    {
        switch (state)
        {
            case TaskState.Normal:
                ui.getNode.SetActive(false);
                ui.btnGet.SetActive(false);
                ui.btnJump.SetActive(true);
                break;
            case TaskState.CanGet:
                ui.getNode.SetActive(false);
                ui.btnGet.SetActive(true);
                ui.btnJump.SetActive(false);
                break;
            case TaskState.Get:
                ui.getNode.SetActive(true);
                ui.btnGet.SetActive(false);
                ui.btnJump.SetActive(false);
                break;
        }
    }

    private void UpdateSlider(int currentCount)
    {
        // Example: InviteCount 5 and currentCount 3 give a value of 0.6 and the label "3/5". Once
        // the tier is claimable, the label becomes the localized Common_46 text instead of the
        // fraction.
        var value = currentCount * 1f / cfg.InviteCount;
        ui.slider.SetValue(value);
        var text = state == TaskState.CanGet ? GameEntity.LanguageCtrl.GetById("Common_46") : $"{currentCount}/{cfg.InviteCount}";;
        ui.sliderTxt.SetText(text);
    }
    
    private async ETTask UpdateItemList()
    {
        // If either array is empty, the existing icons are left as they are. The short wait runs
        // before the pool size is compared.
        if (cfg.RewardIds.Length > 0 && cfg.RewardNums.Length > 0)
        {
            await Awaiters.Seconds(0.1f);
         
            var rewardItemList = BaseRewardItem.CreateByRewardIds(cfg.RewardIds, cfg.RewardNums);
            if (rewardItemList.Length > itemList.Count)
            {
                // Only the shortfall is created, each element awaited in turn inside CreateItem.
                // After this, itemList has at least as many entries as there are rewards.
                int count = rewardItemList.Length - itemList.Count;
                await CreateItem(count);
            }
    
            for (int i = 0; i < itemList.Count; i++)
            {
                var item = itemList[i];
                if (i < rewardItemList.Length)
                {
                    item.InitView(rewardItemList[i]);
                    item.SetActivatedState(true);
                }
                else
                {
                    item.SetActivatedState(false);
                }
            }
        }
    }

    private async ETTask CreateItem(int createCount)
    {
        for (int i = 0; i < createCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UIHallowmasTaskRewardItem>(ui.content.transform, "Assets/ResBundles/Prefabs/UI/Hallowmas/HallowmasTask/UIHallowmasTaskRewardItem.prefab");
            itemList.Add(item);
        }
    }

    private void OnClickGet()
    {
        // Sends the claim request for this tier's Lv, along with the row's world position.
        GameEntity.Christmas.GetInviteNewReward(cfg.Lv, ui.transform.position);
    }

    private void OnClickJump()
    {
        GameEntity.TipCtrl.Tip("GrowthPack_9");
    }


    private List<UIHallowmasTaskRewardItem> itemList = new();

    enum TaskState
    {
        Normal,
        CanGet,
        Get,
    }
}
