/*
 * Hosts the activity terrain task list: OnAwake creates one UIActMainTaskBtnItem per child of
 * TaskParent, and OnDestroy destroys them. InitView fills the items with the current task ids and
 * resizes the background; it is public and also runs after each task award. Status and progress
 * events go to the item that holds that task id. ShowTaskCompletedTip plays a spine animation once
 * and hides the tip when it ends.
 */
using Dortario;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine;
using Spine.Unity;
using ET;
using DG.Tweening;
using Dortario.Framework;

//Auto Generate
public class UIActMainTaskItem : UIElement
{
	[UIViewBinding]
	private uiUIActMainTaskItem ui;
	
	private const string SKIN_NAME_TASK = "skin1";
	private const string ANIM_NAME = "start";
	
	/// <summary>
	/// Items follow the child order under TaskParent, and that order is matched by index to the
	/// task id list.
	/// </summary>
	private List<UIActMainTaskBtnItem> taskItems = new();
	
	/// <summary>
	/// The taller height leaves room for the task rows; the shorter one is used once every task of
	/// the current terrain is complete.
	/// </summary>
	private const float Height_WithTask = 384f;
	private const float Height_WithoutTask = 210f;
	
	protected override async ETTask OnAwake()
	{
		foreach (Transform child in ui.TaskParent)
		{
			var item = new UIActMainTaskBtnItem();
			await item.Awake(child.gameObject, this);
			taskItems.Add(item);
		}
		ui.CompleteTip.SetActive(false);
	}

	protected override void OnDestroy()
	{
		foreach (var item in taskItems)
		{
			item.Destroy();
		}
		taskItems.Clear();
	}
	
	public void InitView()
	{
		InitTaskItems();
		UpdateBg();
	}
	
	private void InitTaskItems()
	{
		var tasks = GameEntity.ActivityTerrainTask.GetCurrentTaskIds();
		if (tasks == null) return;
		
		// Items past the number of tasks are not touched and keep whatever they showed before.
		for (int i = 0; i < taskItems.Count; i++)
		{
			if (i < tasks.Count)
			{
				taskItems[i].InitView(tasks[i]);
			}
		}
	}
	
	private void UpdateBg()
	{
		if (MainTaskCfgHelper.IsCurTerrainAllTaskCompleted())
		{
			(ui.Bg_Image.transform as RectTransform).SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Height_WithoutTask);
		}
		else
		{
			(ui.Bg_Image.transform as RectTransform).SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Height_WithTask);
		}
	}
	
	private void UpdateTaskItemUIById(int taskId)
	{
		UIActMainTaskBtnItem item = GetTaskItemById(taskId);
		item?.UpdateUI();
	}
	
	private void UpdateTaskItemProgressById(int taskId)
	{
		UIActMainTaskBtnItem item = GetTaskItemById(taskId);
		item?.UpdateProgress();
	}
	
	/// <summary>
	/// Linear search that returns null when no item holds the id, so events for other tasks do
	/// nothing.
	/// </summary>
	private UIActMainTaskBtnItem GetTaskItemById(int taskId)
	{
		foreach (var item in taskItems)
		{
			if (item.TaskId == taskId) return item;
		}
		return null;
	}
	
	public void ShowTaskCompletedTip()
	{
		ui.CompleteTip.SetActive(true);
		
		// Plays the animation once on track 0 without looping; the completion callback hides the
		// tip again.
		ui.spine.Play(ANIM_NAME, 0, false).OnComplete((track) =>
		{
			StopTaskCompletedTip();
		});
	}
	
	private void StopTaskCompletedTip()
	{
		ui.CompleteTip.SetActive(false);
	}
	
	[EventBinding(GameEventDefines.ActTask_AfterGetTaskAward)]
	private void OnAfterGetTaskReward(BaseEventArgs args)
	{
		InitView();
	}

	[EventBinding(GameEventDefines.ActTask_StatusChange)]
	private void OnTaskStatusChange(BaseEventArgs args)
	{
		if (args is EventArgsOne<int> argsOne)
		{
			var taskId = argsOne.param1;
			UpdateTaskItemUIById(taskId);
		}
	}
	
	[EventBinding(GameEventDefines.ActTask_ProgressUpdate)]
	private void OnTaskProgressUpdate(BaseEventArgs args)
	{
		if (args is EventArgsOne<int> argsOne)
		{
			var taskId = argsOne.param1;
			UpdateTaskItemProgressById(taskId);
		}
	}
}
