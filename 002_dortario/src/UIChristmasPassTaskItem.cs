/*
 * Shows one pass task row. The row's state comes from the claim record and the task's progress:
 * already claimed, claimable, or not yet done. That state chooses which one of the claimed mark,
 * the claim button and the jump button is visible. The row also fills the description, the
 * progress bar and a pooled strip of reward slots. InitView must run before the buttons act,
 * because both click handlers read the cfg and state it sets.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class UIChristmasPassTaskItem : UIElement
{
    [UIViewBinding]
    private uiUIChristmasPassTaskItem ui;

    private Data_ChristmasPassTask cfg;
    private TaskState state;
    private List<UIChristmasTaskRewardItem> itemList=new List<UIChristmasTaskRewardItem>();
    /// <summary>
    /// Supplied by the owning list and called after a claim request with the button position.
    /// </summary>
    private Action<Vector3> callback;
    protected override async ETTask OnAwake()
    {
        ui.btnGet.AddListener(OnClickGet);
        ui.btnJump.AddListener(OnClickJump);
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// The callback is stored before the null check, so an unknown id still replaces it but leaves
    /// the rest of the row showing its previous task.
    /// </summary>
    public void InitView(int taskId, Action<Vector3> callback)
    {
        cfg = ChristmasCfgHelper.GetPassTaskCfg(taskId);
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

    /// <summary>
    /// The claim record is checked before progress, so a completed task that was already claimed
    /// shows as claimed.
    /// </summary>
    private void UpdateState()
    {
        var progress = cfg.GetProgress(TaskSystemEnum.ChristmasPassTask);
        if (GameEntity.DataCtrl.Christmas.IsTaskGetReward(cfg.ID))
        {
            state = TaskState.Get;
        }
        else if(progress.isComplete)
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

    private void SetDesc()
    {
        ui.descTxt.SetText(cfg.GetTaskDesc()); 
    }

    private void UpdateSlider()
    {
        var progress = cfg.GetProgress(TaskSystemEnum.ChristmasPassTask);
        ui.slider.SetValue(progress.Percent());
        // A finished task shows localized text in place of the count.
        string sliderTxt = progress.isComplete
            ? GameEntity.LanguageCtrl.GetById("Common_46")
            : $"{progress.curValue}/{progress.targetValue}";
        ui.sliderTxt.SetText(sliderTxt);
    }

    /// <summary>
    /// Slot count is the number of rewards plus one, and the last slot always shows the task's
    /// experience. If either award array is empty, no reward items are built and only the
    /// experience slot appears.
    /// </summary>
    private async ETTask UpdateItemList()
    {
        var items = cfg.TaskAwards.Length==0||cfg.TaskAwardNums.Length==0
            ? null
            : BaseRewardItem.CreateByRewardIds(cfg.TaskAwards, cfg.TaskAwardNums);
        var showCount = (items?.Length ?? 0)+1;
        if (showCount > itemList.Count)
        {
            int createCount = showCount - itemList.Count;
            await CreateItem(createCount);
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            var item = itemList[i];
            if (i < showCount)
            {
                if (i==showCount-1)
                {
                    item.InitViewByExp(cfg.AddExp);
                }
                else
                {
                    item.InitView(items[i]);
                }
                item.SetActivatedState(true);
                (item.transform as RectTransform).anchoredPosition=new Vector2(88*(i+1)+64*i, -84);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }
    
    private async ETTask CreateItem(int createCount)
    {
        for (int i = 0; i < createCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UIChristmasTaskRewardItem>(ui.content.transform,
                "Assets/ResBundles/Prefabs/UI/Christmas/ChristmasTask/UIChristmasTaskRewardItem.prefab");
            itemList.Add(item);
        }
    }

    private void OnClickJump()
    {
        var task = cfg;
        if (task==null)
        {
            return;
        }
        task.DoJump();
    }

    private void OnClickGet()
    {
        // Only a claimable row sends a request, so repeated taps are ignored once state changes.
        if (state!=TaskState.CanGet)
        {
            return;
        }
        GameEntity.Christmas.GetPassTaskReward(cfg.ID,ui.btnGet.transform.position);
        callback?.Invoke(ui.btnGet.transform.position);
    }

    /// <summary>
    /// Declared in the order the sort and the node toggling rank these states.
    /// </summary>
    enum TaskState
    {
        Normal,
        CanGet,
        Get,
    }
}
