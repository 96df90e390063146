/*
 * Draws a horizontal strip of up to nine task slots for the current terrain, marks completed slots
 * and fills a progress bar. Init undoes earlier scrolling, clones the first child until there are
 * enough slots, and lays them out 87.5 units apart. RefreshUI then marks slots and sets the bar
 * from the completed-task count. On each reward claim, while nine or more tasks remain, the first
 * slot moves to the end and the strip slides one slot left. Otherwise the slot of the newly
 * completed task is marked in place.
 */
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIMainTaskProgressItem : UIElement
{
    [UIViewBinding] private uiUIMainTaskProgressItem ui;

    /// <summary>
    /// X positions from the last layout, one per child. ResetData uses them to undo the reordering
    /// and sliding done by OnReceivedTaskReward.
    /// </summary>
    List<float> defaultPosXList = new List<float>();
    private int[] taskArray;
    private int maxShowCount;
    /// <summary>
    /// Upper bound on visible slots. It is also the remaining-task threshold at which the strip
    /// scrolls instead of marking slots in place.
    /// </summary>
    private const int showCount = 9;
    private float space;

    private GameObject taskItemPrefab;


    private Vector2 taskListdefaultPos;
    
    protected override async ETTask OnAwake()
    {
        taskListdefaultPos = ui.TaskList.anchoredPosition;
    }

    protected override void OnDestroy()
    {
    }

    public void InitView()
    {
        Init();
        RefreshUI();
    }

    void ResetData()
    {
        // On the first call the list is empty, so only the container position is restored. Later
        // calls put every child back at its laid-out X and unmark it.
        if (defaultPosXList.Count == ui.TaskList.childCount)
        {
            for (int i = 0; i < ui.TaskList.childCount; i++)
            {
                var trans = ui.TaskList.GetChild(i);
               ( trans as RectTransform).anchoredPosition = new Vector2(defaultPosXList[i],0);
               RefreshTaskItemInfo(trans,false);
            }
        }
        
        ui.TaskList.anchoredPosition = taskListdefaultPos;
        defaultPosXList.Clear();
    }

    void Init()
    {
        ResetData();
       
        // The first child serves as the clone template, so the strip needs at least one child.
        taskItemPrefab =  ui.TaskList.transform.GetChild(0).gameObject;
        taskArray = MainTaskCfgHelper.GetAllTasksInTerrain(GameEntity.DataCtrl.TerrainData.CurrentScene);
        var task = GameEntity.MainTaskCtrl.GetCurrentTaskId();
        // For example, 12 terrain tasks give 9 slots, and 5 tasks give 5.
        maxShowCount = taskArray.Length;
        if (maxShowCount > showCount)
        {
            maxShowCount = showCount;
        }
        //任务超过最大✖，则第1个是领取，后面9个是进度条

        
        var addItemCount = maxShowCount - ui.TaskList.childCount;
        if (addItemCount >0)
        {
            for (int i = 0; i < addItemCount; i++)
            {
               var item = GameObject.Instantiate(taskItemPrefab, ui.TaskList);
            }
        }

        for (int i = 0; i < ui.TaskList.childCount; i++)
        {
            // Surplus children from a terrain with more tasks are hidden, not destroyed.
            ui.TaskList.GetChild(i).gameObject.SetActive(i < maxShowCount);
        }


       space = 87.5f;

        for (int i = 0; i < ui.TaskList.childCount; i++)
        {
            // For example, index 3 sits at 3 × 87.5 = 262.5. Hidden children get positions too, so
            // the list count matches childCount for the next ResetData.
            var pos = space*i;
            defaultPosXList.Add(pos);
            (ui.TaskList.GetChild(i) as RectTransform).anchoredPosition = new Vector2(pos,0);
            
        }
    }

    private void RefreshUI()
    {
        //刷新任务列表
        RefreshTaskList();
        //刷新滚动条
        RefreshProgress();
    }

    private void RefreshTaskList()
    {
        //刷新领取按钮
        var compolteTask = GameEntity.DataCtrl.MainTask.GetCompleteTaskCount();

        var leftTaskCount = taskArray.Length - compolteTask;

        if (leftTaskCount < 0)
        {
            leftTaskCount = 0;
        }

        // With nine or more tasks left, only slot 0 (the claim slot) reflects whether the first
        // terrain task is done. Otherwise, the first maxShowCount − left slots are marked. For
        // example, 9 slots with 3 left marks slots 0 to 5.
        if (leftTaskCount >= showCount)
        {
            //领取按钮
            var isReceived = GameEntity.DataCtrl.MainTask.IsTaskCompleted(taskArray[0]);

            for (int i = 0; i < 1; i++)
            {
                var item = this.ui.TaskList.GetChild(i);
                RefreshTaskItemInfo(item, isReceived);
            }
        }
        else
        {
            var lastItemIndex = ui.TaskList.childCount - 1;
            for (int i =  (maxShowCount-leftTaskCount), k = 0; i > 0; i--, k++)
            {
                // Clamping keeps the child index inside the strip even if the count to mark
                // exceeds it.
                var index = Mathf.Clamp(k, 0, lastItemIndex);
                var item = this.ui.TaskList.GetChild(index);
                RefreshTaskItemInfo(item, true);
            }
        }
    }

    private void RefreshTaskItemInfo(Transform taskItem, bool isReceived)
    {
        if (taskItem == null)
        {
            return;
        }

        taskItem.Find("Achieved").SetActive(isReceived); //选中状态
        taskItem.Find("Reward").GetComponent<Image>().SetActive(!isReceived); //未选中状态
    }

    void RefreshProgress()
    {
        //刷新滚动条
        var compolteTask = GameEntity.DataCtrl.MainTask.GetCompleteTaskCount();

        var leftTaskCount = taskArray.Length - compolteTask;
        if (leftTaskCount < 0)
        {
            leftTaskCount = 0;
        }

        int showActNum = 0;
        if (leftTaskCount >= showCount)
        {
            showActNum = 1;
        }
        else
        {
            // For example, 9 slots with 4 tasks left gives 5, so the bar reads 5 / 8 = 0.625. With
            // nine or more left it reads 1 / 8, and with nothing completed it reads 0.
            showActNum = maxShowCount - leftTaskCount;
        }

        if (compolteTask == 0)
        {
            showActNum = 0;
        }

        ui.ProgressBar.SetValue(showActNum*1.0f/(maxShowCount-1));
    }

    [EventBinding("MainTask_AfterGetTaskAward")]
    private void OnReceivedTaskReward(BaseEventArgs args)
    {
        //刷新滚动条
        var compolteTask = GameEntity.DataCtrl.MainTask.GetCompleteTaskCount();

        var leftTaskCount = taskArray.Length - compolteTask;
        int needRefreshItemIndex = 0;
        if (leftTaskCount >= showCount)
        {
            needRefreshItemIndex = 1;
        }
        else
        {
            // Index of the slot for the task just completed. For example, 9 slots with 3 left
            // gives 5.
            needRefreshItemIndex = (maxShowCount - leftTaskCount) - 1;
        }


        if (compolteTask == 1)
        {
            //领取按钮
            var item = this.ui.TaskList.GetChild(0);
            RefreshTaskItemInfo(item, true); //领取领
        }

        else if (leftTaskCount >= showCount)
        {
            RefreshTaskItemInfo(this.ui.TaskList.GetChild(needRefreshItemIndex), true); //下标为1
            //1.下标第1个领取
            var child = ui.TaskList.GetChild(0);
            var recHd =  child as RectTransform;
            var lastRecHd =  ui.TaskList.GetChild(maxShowCount-1).transform as RectTransform;
            // Places the old first slot one spacing past the last visible slot and moves it to
            // that sibling position, so the strip reads as a continuous row after the slide.
            recHd.anchoredPosition = lastRecHd.anchoredPosition +new Vector2(space,0);
            child.SetSiblingIndex(maxShowCount - 1); //设置为最后一个

            RefreshTaskItemInfo(child, false); //领取领
            
            
            //2.任务条滑动一个单位，滑动
            ui.TaskList.DOKill();
            var pos = ui.TaskList.anchoredPosition.x;
            var animPos = pos - space;
            ui.TaskList.DOAnchorPosX(animPos, 1.0f).OnKill(() =>
            {
                ui.TaskList.anchoredPosition = new Vector2(animPos,0);
            });  
            
            //3.刷新滚动条
            this.RefreshProgress();
        }
        else
        {
            // An index past the strip's children returns without updating the bar.
            if (needRefreshItemIndex >= this.ui.TaskList.childCount)
            {
                return;
            }
            RefreshTaskItemInfo(ui.TaskList.GetChild(needRefreshItemIndex), true);
            this.RefreshProgress();
        }
    }
}
