/*
 * Renders one pass task row from its config. It derives a three-way state from the claimed flag
 * and progress, then shows exactly one of the claimed marker, claim button or jump button. It also
 * fills the description, progress bar and reward slots. Reward slots are pooled the same way as
 * the parent's rows, and the experience reward always takes the last active slot. Claiming sends
 * the request, then invokes the parent's callback with the button position.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using System;
using System.Linq;

public class UIThanksgivingPassTaskItem:UIElement
{
    [UIViewBinding]
    uiUIThanksgivingPassTaskItem ui;

    private Data_ThanksgivingPassTask cfg;
    /// <summary>
    /// Recomputed only by InitView; the parent re-runs InitView on its task update and reward
    /// events.
    /// </summary>
    private TaskState state;

    private Action<Vector3> callback;
    
    /// <summary>
    /// Get means the reward is claimed, CanGet means complete but unclaimed, and Normal means still
    /// in progress.
    /// </summary>
    private enum TaskState
    {
        Normal,CanGet,Get
    }
    
    List<UIThanksgivingTaskRewardItem> itemList = new List<UIThanksgivingTaskRewardItem>();
    protected override async ETTask OnAwake()
    {
        ui.btnGet.AddListener(OnClickGet);
        ui.btnJump.AddListener(OnClickJump);
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// The callback is stored before the null check; a missing config leaves the row's widgets
    /// unchanged.
    /// </summary>
    public void InitView(int taskId,Action<Vector3> callback)
    {
        cfg = ThanksgivingCfgHelper.GetPassTaskCfg(taskId);
        this.callback = callback;
        if (cfg == null)
        {
            return;
        }

        UpdateState();
        ChecStateShow();
        SetDesc();
        UpdateSlider();
        UpdateItemList().Coroutine();
    }

    void UpdateState()
    {
        var progress = cfg.GetProgress(TaskSystemEnum.ThanksgivingPassTask);
        
        // Claiming outranks completion, so a claimed task stays in Get even though its progress is
        // complete.
        if (GameEntity.DataCtrl.Thanksgiving.IsTaskGetReward(cfg.ID))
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

    void ChecStateShow()
    {
        // Because state holds one of three values, exactly one of these three nodes is visible.
        ui.getNode.SetActive(state == TaskState.Get);
        ui.btnGet.SetActive(state == TaskState.CanGet);
        ui.btnJump.SetActive(state == TaskState.Normal);
    }

    void SetDesc()
    {
        ui.descTxt.SetText(cfg.GetTaskDesc());
    }

    void UpdateSlider()
    {
        var progress = cfg.GetProgress(TaskSystemEnum.ThanksgivingPassTask);
        ui.slider.SetValue(progress.Percent());
        // A complete task shows a localized text in place of numbers; otherwise it shows
        // current/target, such as 3/5.
        var progressTxt= progress.isComplete ? GameEntity.LanguageCtrl.GetById("Common_46"):$"{progress.curValue}/{progress.targetValue}";
        ui.sliderTxt.SetText(progressTxt);
    }
    
    async ETTask UpdateItemList()
    {
        // With no awards the experience icon is shown alone.
        BaseRewardItem[] items = cfg.TaskAwards.Length == 0 || cfg.TaskAwardNums.Length == 0
            ? null
            : BaseRewardItem.CreateByRewardIds(cfg.TaskAwards, cfg.TaskAwardNums);
        // Adds one slot for experience. For example, two awards give three slots: 0 and 1 for
        // awards, 2 for experience.
        int c = (items?.Length ?? 0) + 1;
        if (c > itemList.Count)
        {
            int create = c - itemList.Count;
            await CreateItem(create);
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            var item = itemList[i];
            if (i < c)
            {
                if (i==c-1)
                {
                    item.InitViewByExp(cfg.AddExp);
                }
                else
                {
                    item.InitView(items[i]);
                }
                // Each slot is placed at x = 88*(i+1) + 64*i, giving 88, 240, 392 and so on in
                // steps of 152, at y -84.
                item.SetActivatedState(true);
                (item.transform as RectTransform).anchoredPosition = new Vector2((88 * (i + 1) + 64 * i), -84);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }
    
    async ETTask CreateItem(int createCount)
    {
        for (int i = 0; i < createCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UIThanksgivingTaskRewardItem>(ui.content.transform, "Assets/ResBundles/Prefabs/UI/Thanksgiving/ThanksgivingTask/UIThanksgivingTaskRewardItem.prefab");
            itemList.Add(item);
        }
    }

    void OnClickJump()
    {
        var passTaskData = cfg;
        if (passTaskData == null)
        {
            return;
        }
        passTaskData.DoJump();
    }

    void OnClickGet()
    {
        // Clicks are ignored unless the task is complete and still unclaimed.
        if (state != TaskState.CanGet)
        {
            return;
        }
        GameEntity.Thanksgiving.GetPassTaskReward(cfg.ID,ui.btnGet.transform.position);
        // The parent's fly animation starts from the same button position right after the request
        // call.
        callback?.Invoke(ui.btnGet.transform.position);
    }
}
