/*
 * Shows one task row: description, progress, a strip of reward slots ending in an experience slot,
 * and one of three actions. InitView looks up the task config, computes the row state, then sets
 * the buttons, text and slider. Finally it starts filling the reward strip without awaiting it.
 * Reward slots are pooled: new ones are created only when a task needs more than exist, and
 * surplus slots are deactivated, not destroyed. Claiming calls GetPassTaskReward and then the
 * owner's callback with the button's position.
 */
using System.Collections.Generic;
using ET;
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UINewYearTaskItem : UIElement
{
    [UIViewBinding]
    private uiUINewYearTaskItem ui;

    private readonly List<UINewYearTaskRewardItem> itemList = new List<UINewYearTaskRewardItem>();

    private Data_NewYearTask cfg;
    private TaskState state;
    private System.Action<Vector3> callback;

    protected override async ETTask OnAwake()
    {
        ui.btnGet.AddListener(OnClickGet);
        ui.btnJump.AddListener(OnClickJump);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int taskId, System.Action<Vector3> callback)
    {
        cfg = NewYearConfigHelper.GetTaskConfigById(taskId);
        // The callback is stored before the null check, so an unknown id keeps the previous view
        // but still replaces the callback.
        this.callback = callback;
        if (cfg == null)
        {
            return;
        }

        UpdateState();
        ChecStateShow();
        SetDesc();
        UpdateSlider();
        // The strip fills in the background. The rest of the row is already set when InitView
        // returns.
        UpdateItemList().Coroutine();
    }

    private void UpdateState()
    {
        // Claimed takes priority over complete, and complete takes priority over in progress.
        var progress = cfg.GetProgress(Dortario.PB.TaskSystemEnum.NewYearTask);
        if (GameEntity.NewYear.HasReceivedTaskReward(cfg.ID))
        {
            state = TaskState.Get;
        }
        else if (progress.isComplete)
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
        // Exactly one of the claimed marker, the claim button and the jump button is visible.
        ui.getNode.SetActive(state == TaskState.Get);
        ui.btnGet.SetActive(state == TaskState.CanGet);
        ui.btnJump.SetActive(state == TaskState.Normal);
    }

    private void SetDesc()
    {
        ui.descTxt.SetText(cfg.GetTaskDesc());
    }

    private void UpdateSlider()
    {
        var progress = cfg.GetProgress(Dortario.PB.TaskSystemEnum.NewYearTask);
        ui.slider.SetValue(progress.Percent());
        // A completed task shows the localized text instead of counts like "3/5".
        var sliderTxt = progress.isComplete
            ? GameEntity.LanguageCtrl.GetById("Common_46")
            : $"{progress.curValue}/{progress.targetValue}";
        ui.sliderTxt.SetText(sliderTxt);
    }

    private async ETTask UpdateItemList()
    {
        // Rows without task awards show the experience slot alone.
        var items = cfg.TaskAwards.Length == 0 || cfg.TaskAwardNums.Length == 0
            ? null
            : BaseRewardItem.CreateByRewardIds(cfg.TaskAwards, cfg.TaskAwardNums);
        // One extra slot is added for experience, and it always comes last. With two awards the
        // count is 3: indices 0 and 1 are items and index 2 is experience.
        var count = (items?.Length ?? 0) + 1;
        // The pool only grows. Smaller tasks reuse existing slots and hide the rest.
        if (count > itemList.Count)
        {
            var createCount = count - itemList.Count;
            await CreateItem(createCount);
        }

        for (var i = 0; i < itemList.Count; i++)
        {
            var item = itemList[i];
            if (i < count)
            {
                if (i == count - 1)
                {
                    item.InitViewByExp(cfg.AddExp);
                }
                else
                {
                    item.InitView(items[i]);
                }

                // Slots are spaced 152 apart, starting at x 88: i=0 gives 88, i=1 gives 240, i=2
                // gives 392, all at y -84.
                item.SetActivatedState(true);
                (item.transform as RectTransform).anchoredPosition = new Vector2(88 * (i + 1) + 64 * i, -84f);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }

    private async ETTask CreateItem(int createCount)
    {
        for (var i = 0; i < createCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UINewYearTaskRewardItem>(ui.content.transform,
                "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearTaskRewardItem.prefab");
            itemList.Add(item);
        }
    }

    private void OnClickJump()
    {
        var cfg = this.cfg;
        if (cfg == null) return;
        cfg.DoJump();
    }

    /// <summary>
    /// The guard stops claim requests when the row is not in the claimable state.
    /// </summary>
    private void OnClickGet()
    {
        if (state != TaskState.CanGet) return;
        GameEntity.NewYear.GetPassTaskReward(cfg.ID, ui.btnGet.transform.position);
        callback?.Invoke(ui.btnGet.transform.position);
    }

    private enum TaskState
    {
        Normal,
        CanGet,
        Get
    }
}
