/*
 * Lists every unlocked free reward. OnAwake wires the buttons, then Init builds one
 * UIFreeRewardItem per unlocked id and RefreshUI binds and shows them. Reward events refresh the
 * rows and the receive-all button. A sprint-activity change refreshes only the button. OnDestroy
 * destroys every row element.
 */
using System.Collections.Generic;
using System.Linq;

using ET;
using Dortario;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Dortario.PB;

[UIWindowConfigBinding((int)UIWindowEnum.UIWindow_FreeReward)]
public class UIFreeRewardWindow : UIWindow
{
    [UIViewBinding]
    private uiUIFreeRewardWindow ui;
    private Text2DOutline recAllBtnOutline;
    private Dictionary<SystemIDEnum, UIFreeRewardItem> rewardItemDic = new();

    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.onClick.AddListener(() => ToCloseWindow());
        ui.ReceiveAllBtn.onClick.AddListener(OnReceiveAllBtnClick);
        this.recAllBtnOutline = ui.ReceiveAllBtn.transform.Find("#").GetComponent<Text2DOutline>();
        this.Init();
        this.RefreshUI();
    }

    protected override void OnDestroy()
    {
        var uiList = this.rewardItemDic.Values.ToList();
        for (int i = 0; i < uiList.Count; i++)
        {
          uiList[i].Destroy();
        }

    }

    private void Init()
    {
        var allRewardIDs = FreeRewardCfgHelper.GetAllUnlockedRewardIds();
        var rewardGroup = ui.RewardGroup.transform;
        // Child 0 of the group is the row template, so the group needs at least one child. When
        // there are already enough children, needCount is zero or negative and nothing is cloned.
        var rewardItemObj = rewardGroup.GetChild(0).gameObject;
        var needCount = allRewardIDs.Length - rewardGroup.childCount;
        for (int i = 0; i < needCount; i++)
        {
            GameObject.Instantiate(rewardItemObj, rewardGroup);
        }

        // Rows are matched to ids by child index. RefreshUI relies on GetAllUnlockedRewardIds
        // returning ids in the same order. A repeated id would make Dictionary.Add throw.
        for (int i = 0; i < allRewardIDs.Length; i++)
        {
            var rewardTrans = rewardGroup.GetChild(i);
            var rewardItem = new UIFreeRewardItem();
            rewardItem.Awake(rewardTrans.gameObject);
            rewardItemDic.Add(allRewardIDs[i], rewardItem);
        }
    }

    private void RefreshUI()
    {
        var allRewardIDs = FreeRewardCfgHelper.GetAllUnlockedRewardIds();
        var rewardGroup = ui.RewardGroup.transform;
        for (int i = 0; i < rewardGroup.childCount; i++)
        {
            // Children beyond the id count are hidden. For example, with 3 ids and 5 children,
            // children 3 and 4 are turned off.
            rewardGroup.GetChild(i).gameObject.SetActive(i < allRewardIDs.Length);
            if (i < allRewardIDs.Length)
            {
                rewardItemDic[allRewardIDs[i]].RefreshUI(allRewardIDs[i]);
            }
        }
        this.RefreshReceiveAllBtn();
    }

    private void RefreshReceiveAllBtn()
    {
        // With nothing to claim, the button is tinted gray and its red dot is hidden. The click
        // listener stays attached in both cases.
        if (GameEntity.DataCtrl.FreeReward.HaveRewardCanReceive())
        {
            ui.RedDot.gameObject.SetActive(true);
            UIHelper.ResetBtnColor(ui.ReceiveAllBtn);
            this.recAllBtnOutline.ResetText2DOutlineColor();
        }
        else
        {
            ui.RedDot.gameObject.SetActive(false);
            UIHelper.SetBtnToColor(ui.ReceiveAllBtn, ButtonColor.Gray);
            this.recAllBtnOutline.SetText2DOutlineColorGray();
        }
    }

    private void OnReceiveAllBtnClick()
    {
        GameEntity.FreeReward.ReceiveAllReward();
    }

    [EventBinding("Event_FreeReward_ReceiveReward_Succ")]
    private void OnReceiveRewardSucc(BaseEventArgs args)
    {
        // Only events that carry an int id with a matching row refresh that row. Any other event
        // leaves the rows untouched.
        if (args is EventArgsOne<int> eventArgs 
            && rewardItemDic.TryGetValue((SystemIDEnum)eventArgs.param1, out var rewardItem))
        {
            this.RefreshReceiveAllBtn();
            rewardItem.RefreshReceiveState();
            rewardItem.RefreshDescAndProgress();
        }
    }

    /// <summary>
    /// These three events each affect every reward, so all rows are redrawn.
    /// </summary>
    [EventBinding("Event_FreeReward_ReceiveAllReward_Succ")]
    [EventBinding("Event_FreeReward_RecoverCountDown_Update")]
    [EventBinding("Event_FreeReward_AllReward_Recovered")]
    private void OnReceiveAllRewardSucc(BaseEventArgs args)
    {
        this.RefreshReceiveAllBtn();
        foreach (var rewardItem in this.rewardItemDic.Values)
        {
            rewardItem.RefreshReceiveState();
            rewardItem.RefreshDescAndProgress();
        }
    }

    [EventBinding("SprintAct_State_Change")]
    private void OnSprintActStateChange(BaseEventArgs args)
    {
        this.RefreshReceiveAllBtn();
    }
}
