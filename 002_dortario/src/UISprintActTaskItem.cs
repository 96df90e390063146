/*
 * Displays one sprint-activity task row: its description, a progress bar and text, a claim or
 * go-to button, and a row of reward icons. SetItem stores the activity, the task id and the task
 * config looked up from that id, then calls RefreshUI, which redraws every part. The three bound
 * events call RefreshUI again, but only while the row is active. Progress is re-read from
 * cfg.GetProgress on each refresh and each click, and the claimed state from
 * DataCtrl.SprintAct.TaskIsGetReward. SetItem has to run before any refresh, because every refresh
 * path reads cfg and taskId.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UISprintActTaskItem : UIElement
{
    /// <summary>
    /// Filled through the UIViewBinding attribute; the uiUISprintActTaskItem class holds the child
    /// components this row reads and writes.
    /// </summary>
    [UIViewBinding]
    uiUISprintActTaskItem ui;

    /// <summary>
    /// Read only by OnClickJumpTask, to check that the activity is still open.
    /// </summary>
    SprintAct actInfo;

    /// <summary>
    /// Task config set in SetItem; it supplies the description, rewards, progress and jump target.
    /// </summary>
    Data_SprintAct_Task cfg;

    /// <summary>
    /// Key for the claimed-state check and for the claim request.
    /// </summary>
    int taskId;

    #region 生命周期
    /// <summary>
    /// Listeners are added once here; the handlers read fields that SetItem fills in later.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        // 绑定UI组件 
        ui.btnRedeem.AddListener(OnClickGetReward);
        ui.btnJump.AddListener(OnClickJumpTask);
    }

    protected override void OnDestroy()
    {
    }
    #endregion

    /// <summary>
    /// The fields are assigned before RefreshUI because every refresh step reads them.
    /// </summary>
    public void SetItem(SprintAct actInfo, int taskId)
    {
        this.actInfo = actInfo;
        this.cfg = SprintActCfgHelper.GetTaskCfg(taskId);
        this.taskId = taskId;

        RefreshUI();
    }

    private void RefreshUI()
    {
        ui.taskName.SetText(cfg.GetTaskDesc());
        RefreshBtnNode();
        RefreshProgressNode();
        // The claimed flag is passed along so that each reward shows its "got" mask once the task
        // is claimed.
        RefreshRewardNode(cfg.TaskAwards, cfg.TaskAwardNums,
            GameEntity.DataCtrl.SprintAct.TaskIsGetReward(4, taskId));
    }

    /// <summary>
    /// 刷新按钮显示
    /// </summary>
    private void RefreshBtnNode()
    {
        // 已领取
        bool isGetReward = GameEntity.DataCtrl.SprintAct.TaskIsGetReward(4, this.taskId);

        // 任务进度
        TaskProgressData progressData = cfg.GetProgress(TaskSystemEnum.SprintActTask);

        // Only one state is shown at a time: a claimed task shows the sold-out image with both
        // buttons hidden; an unclaimed complete task shows redeem; an incomplete task shows jump.
        ui.imgSoldOut.SetActive(isGetReward);
        if (isGetReward)
        {
            ui.btnRedeem.SetActive(false);
            ui.btnJump.SetActive(false);
            return;
        }

        ui.btnRedeem.SetActive(progressData.isComplete);
        ui.btnJump.SetActive(!progressData.isComplete);
    }

    /// <summary>
    /// 刷新任务进度条显示
    /// </summary>
    private void RefreshProgressNode()
    {
        var progressData = cfg.GetProgress(TaskSystemEnum.SprintActTask);
        if (progressData.isComplete)
        {
            // A complete task shows a localized text id instead of the numeric progress string.
            ui.progressText.SetTextID("Common_46");
        }
        else
        {
            ui.progressText.SetText(progressData.ProgressString());
        }

        // The bar width is still set from Percent when the task is complete.
        this.SetProgress(progressData.Percent());
    }


    /// <summary>
    /// 设置进度条进度
    /// </summary>
    /// <param name="value"></param>
    private void SetProgress(float value)
    {
        // The width is (background width − 10) × clamp01(value). For example, a 210-wide
        // background at 0.5 gives 100. Values outside 0–1 are clamped, so the bar never goes past
        // the background minus 10, and its height is kept.
        var totalWidth = this.ui.progressBg.rectTransform.rect.width;
        var progressRT = this.ui.progresBar.rectTransform;

        float totalSize = totalWidth - 10;
        value = Mathf.Clamp01(value);
        float curSize = totalSize * value;

        progressRT.sizeDelta = new Vector2(curSize, progressRT.sizeDelta.y);
    }

    /// <summary>
    /// 刷新一个奖励列表
    /// </summary>
    /// <param name="rewardIds"></param>
    /// <param name="rewardNums"></param>
    /// <param name="isGetReward"></param>
    private void RefreshRewardNode(int[] rewardIds, double[] rewardNums, bool isGetReward = false)
    {
        // The first child is the template for reward items; with no children, no rewards are drawn
        // at all.
        if (this.ui.content.transform.childCount < 1)
        {
            return;
        }

        // The first child is cloned until there are as many children as rewards; for example, 1
        // child and 3 rewards give 2 clones. Children are never destroyed.
        if (ui.content.transform.childCount < rewardIds.Length)
        {
            var spawnNum = rewardIds.Length - ui.content.transform.childCount;
            for (int i = 0; i < spawnNum; i++)
            {
                GameObject.Instantiate(this.ui.content.transform.GetChild(0), ui.content.transform);
            }
        }

        for (int i = 0; i < this.ui.content.transform.childCount; i++)
        {
            var item = this.ui.content.transform.GetChild(i);
            // Only the first rewardIds.Length children stay visible, so extra children left from a
            // longer list are hidden.
            item.SetActive(i < rewardIds.Length);
        }

        int curIndex = 0;
        // curIndex always equals i, so child i shows reward i; rewardNums must be at least as long
        // as rewardIds.
        for (int i = 0; i < rewardIds.Length; i++)
        {
            SetRewardItem(this.ui.content.transform.GetChild(curIndex),
                    rewardIds[i], rewardNums[i], isGetReward);
            curIndex++;
        }
    }


    /// <summary>
    /// Fills one reward cell, looking up its parts by fixed child paths; every clone must keep the
    /// template's hierarchy.
    /// </summary>
    private void SetRewardItem(Transform tf, int rewardId, double count, bool isGet)
    {
        // UI组件
        var tfBg = tf.GetComponent<ButtonPress>();
        var blueprintBg = tf.Find("#Bg/PrintNode").GetComponent<RectTransform>();
        var blueprintBgImg = tf.Find("#Bg/PrintNode/printBg").GetComponent<Image>();
        var blueprintIcon = tf.Find("#Bg/PrintNode/printBg/printIcon").GetComponent<Image>();
        var propBg = tf.Find("#Bg/PropNode").GetComponent<RectTransform>();
        var propIcon = tf.Find("#Bg/PropNode/prop").GetComponent<Image>();
        var countText = tf.Find("#Bg/txtCount").GetComponent<MyText>();
        var getMask = tf.Find("maskGet").GetComponent<Image>();

        // 创建奖励显示结构
        var awarditem = BaseRewardItem.CreateByRewardId(rewardId, count);

        // 点击事件
        tfBg.RemoveAllListeners();
        // Listeners are cleared first so that a reused cell does not stack handlers from earlier
        // refreshes.
        tfBg.AddListener(() =>
        {
            awarditem.OnClick(tf);
        });

        // 图纸 提示框
        if (awarditem.RewardType == RewardTypeEnum.Blueprint)
        {
            // A blueprint shows its own background and icon node; any other reward type shows only
            // the prop icon.
            blueprintBg.SetActive(true);
            propBg.SetActive(false);
            blueprintBgImg.SetSpritePath(awarditem.IconBgPath);
            blueprintIcon.SetSpritePath(awarditem.IconPath);
        }
        else // 物品 提示框
        {
            blueprintBg.SetActive(false);
            propBg.SetActive(true);
            propIcon.SetSpritePath(awarditem.IconPath);
        }

        // 奖励数量
        countText.SetCurrencyCountText(awarditem.AwardPropCount);

        getMask.SetActive(isGet);
    }                              

    #region 点击事件

    /// <summary>
    /// 点击领取
    /// </summary>
    private void OnClickGetReward()
    {
        // 进度是否已经完成
        var progressData = cfg.GetProgress(TaskSystemEnum.SprintActTask);

        // Completion is checked again here, so the claim request is sent only when the task is
        // complete.
        if (progressData.isComplete)
        {
            GameEntity.SprintActCtrl.TryGetTaskReward(taskId);
        }
    }

    /// <summary>
    /// 点击前往
    /// </summary>
    private void OnClickJumpTask()
    {
        // The jump runs only while the activity is open; otherwise a tip text id is shown.
        if (this.actInfo.State == SprintActState.Open)
        {
            var cfg = this.cfg;
            if (cfg == null)
            {
                return;
            }

            cfg.DoJump();
        }
        else
        {
            GameEntity.TipCtrl.Tip("SprintAct_23");
        }
    }
    #endregion

    /// <summary>
    /// Any of these three events redraws the row.
    /// </summary>
    [EventBinding("SprintAct_Task_UpdateChange")]
    [EventBinding("SprintAct_Task_GetReward")]
    [EventBinding("SprintAct_TaskCircle_Change")]
    private void OnNeedRefresh(BaseEventArgs args)
    {
        if (gameObject == null)
        {
            return;
        }

        // A row that is inactive when the event fires keeps its old display until the next
        // SetItem, or until an event arrives while it is active.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        RefreshUI();
    }
}
