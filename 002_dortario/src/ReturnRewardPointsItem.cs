/*
 * Displays one points-milestone reward and lets the player claim it. InitView loads the config by
 * id and calls Update. Update works out the state from current points and the claimed record,
 * refreshes the icon and texts, then styles the item for that state. A click while the item is
 * claimable asks the return reward controller to grant it at the background's position. In any
 * other state the click goes to a reward item built from the same config.
 */
using ET;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine.UI;

public class ReturnRewardPointsItem : UIElement
{
    [UIViewBinding]
    private uiReturnRewardPointsItem ui;

    /// <summary>
    /// Config for this milestone; InitView must set it before Update or a click, since every lookup
    /// reads it.
    /// </summary>
    private Data_ReturnRewardPoints rewardCfg;

    /// <summary>
    /// Normal means the points are not yet reached, CanGet means reached but not claimed, and Get
    /// means already claimed.
    /// </summary>
    private enum RewardState
    {
        Normal,
        CanGet,
        Get
    }
    
    private RewardState state;
    
    private BaseRewardItem rewardItem;

    protected override async ETTask OnAwake()
    {
        // The listener is registered once; OnClick reads whatever state the last Update worked
        // out.
        ui.bg.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
        rewardCfg = null;
        rewardItem = null;
    }

    public void InitView(int rewardId)
    {
        rewardCfg = ReturnRewardCfgHelper.GetTaskPointsRewardCfg(rewardId);
        Update();
    }

    public void Update()
    {
        // The state is computed first because ShowByState switches on it.
        CheckRewardState();
        InitBasic();
        ShowByState();
    }

    public void OnHide()
    {
        // Hides the claim spine; ShowCanGet shows it again on a later Update.
        ui.spineNode.SetActive(false);
    }

    private void InitBasic()
    {
        ui.icon.SetSpritePath(GetIconPath());
        ui.count.SetText(UnitUtils.ConvertCurrencyFormat(GetRewardCount()));
        ui.rewardScore.SetText(UnitUtils.ConvertCurrencyFormat(GetNeedPoints()));
        rewardItem = GetRewardItem();
    }
    
    private void ShowByState()
    {
        switch (state)
        {
            case RewardState.Normal:
                ShowNormal();
                break;
            case RewardState.CanGet:
                ShowCanGet();
                break;
            case RewardState.Get:
                ShowGet();
                break;
        }
    }

    private void CheckRewardState()
    {
        var curPoints = GameEntity.DataCtrl.ReturnReward.GetPoints();
        // The claimed status is checked first, so a claimed milestone stays Get even though the
        // points still meet NeedPoints. Example: with NeedPoints 100, having 120 points gives
        // CanGet if unclaimed and Get if claimed, and having 80 points gives Normal.
        if (GameEntity.DataCtrl.ReturnReward.TaskPointsRewardIsGet(rewardCfg.Id))
        {
            state = RewardState.Get;
            return;
        }
        if (curPoints >= rewardCfg.NeedPoints)
        {
            state = RewardState.CanGet;
            return;
        }
        state = RewardState.Normal;
    }

    private void ShowNormal()
    {
        SetBgColor("FEF9E7", "CCC4AC");
        ui.redDot.SetActive(false);
        ui.GetNode.SetActive(false);
        ui.spineNode.SetActive(false);
    }

    private void ShowCanGet()
    {
        SetBgColor("94EA6D", "76B851");
        ui.redDot.SetActive(true);
        ui.GetNode.SetActive(false);
        ui.spineNode.SetActive(true);
        ui.spineNode.Play("idle", 0, true);
    }
    
    private void ShowGet()
    {
        SetBgColor("FEF9E7", "CCC4AC");
        ui.redDot.SetActive(false);
        ui.GetNode.SetActive(true);
        ui.spineNode.SetActive(false);
    }

    /// <summary>
    /// The first color tints the button background and the second the corner image, both passed as
    /// six-digit hex strings.
    /// </summary>
    private void SetBgColor(string color1, string color2)
    {
        ui.bg.image.SetColor(ColorUtils.HexToColor(color1));
        ui.angle.SetColor(ColorUtils.HexToColor(color2));
    }

    private string GetIconPath()
    {
        return GamePropCfgHelper.GetPropsIconPath(rewardCfg.RewardId);
    }

    private double GetRewardCount()
    {
        return rewardCfg.RewardNum;
    }

    private int GetNeedPoints()
    {
        return rewardCfg.NeedPoints;
    }

    private BaseRewardItem GetRewardItem()
    {
        return BaseRewardItem.CreateByRewardId(rewardCfg.RewardId, rewardCfg.RewardNum);
    }

    private void OnClick()
    {
        if (state == RewardState.CanGet)
        {
            GameEntity.ReturnRewardCtrl.GetTaskPointsReward(rewardCfg.Id, ui.bg.transform.position);
            return;
        }
        // Clicks in a non-claimable state go to the reward item made in InitBasic, together with
        // this view's transform.
        rewardItem.OnClick(ui.transform);
    }
}
