/*
 * Shows one row of the weekly rank list and lets it be animated and clicked. InitView stores the
 * entry and its rank, and RefreshView writes them to the labels and the shared player-head
 * element. An entry whose ID is 9999 takes the self branch, which uses local player avatar and
 * weekly-card data and green colours. The head click and the reward-box click each open a window
 * filled from this row's stored entry or rank.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using ET;
using DG.Tweening;

public class UIWeeklyRankItem : UIElement
{
    [UIViewBinding]
    private uiUIWeeklyRankItem ui;
    private WeeklyRankRobotInfo info;
    private int rank;

    /// <summary>
    /// The head widget is created here but bound to its view in OnAwake, and it is released in
    /// OnDestroy.
    /// </summary>
    private CommonPlayerItem commonPlayerItem = new CommonPlayerItem();
    protected override async ETTask OnAwake()
    {
        await this.commonPlayerItem.Awake(this.ui.CommonPlayerItem.gameObject,this);
        this.commonPlayerItem.SetOnClickAction(this.OnClickHead);
        ui.btnRewardBox.AddListener(OnClickReward);
    }

    protected override void OnDestroy()
    {
        commonPlayerItem.Destroy();
    }

    /// <summary>
    /// Only stores the data; nothing is drawn until RefreshView runs, either directly or from
    /// PlayAnimation.
    /// </summary>
    public void InitView(WeeklyRankRobotInfo info, int rank)
    {
        this.info = info;
        this.rank = rank;
    }

    public void RefreshView()
    {
        ui.txtRank.SetText(rank.ToString());
        ui.txtPlayerName.SetText(info.Name);
        ui.scoreTxt.SetText(info.Score.ToString());
        // Only ID 9999 selects the self styling; every other entry uses its own Avatar field and
        // never shows the weekly card.
        bool isSelf = info.ID == 9999;
        bool hasCard = isSelf ? GameEntity.DataCtrl.StoreData.IsSubscriptionWeeklyCard : false;
        int avatar = isSelf ? GameEntity.DataCtrl.PlayerData.GetCurrentAvatarId() : info.Avatar;
        // Every row receives the same blueprint level, and ShowLv(false) hides it on the head
        // widget.
        commonPlayerItem.UpdateInfo(avatar,GameEntity.DataCtrl.Blueprint.GetLv(),hasCard).ShowLv(false);
        ui.imgRankItemBg.SetColor(ColorUtils.HexToColor(isSelf ? "A7E873": "FFF6DC", 1f));
        ui.imgRewardBoxBg.SetColor(ColorUtils.HexToColor(isSelf ? "95D463": "DFCDF8", 1f));
        ui.scoreBg.SetColor(ColorUtils.HexToColor(isSelf ? "609635": "BFBDCA", 1f));
    }

    public void PlayAnimation()
    {
        RectTransform rect = this.gameObject.GetComponent<RectTransform>();
        float posX = rect.anchoredPosition.x;
        // Rows are staggered by rank: rank 4 starts at once, and rank 7 waits (7 - 4) × 0.1 =
        // 0.3s.
        DOTween.Sequence()
            .AppendInterval((rank - 4) * 0.1f)
            .Append(rect.DOAnchorPosX(1800, 0.5f))
            .AppendCallback(() =>
            {
                // The content swaps while the row is off screen at x 1800. The row then jumps to x
                // -600 and slides back to the x captured before the sequence began, for 1s of
                // motion in total.
                RefreshView();
                rect.anchoredPosition = new Vector2(-600, rect.anchoredPosition.y);
            })
            .Append(rect.DOAnchorPosX(posX, 0.5f));
    }

    private void OnClickHead()
    {
        // The callback receives the opened window and anchors its bubble to this row's head
        // transform.
        GameEntity.UICtrl.OpenWindow<UIWeeklyRankPlayerInfoWindow>((UIWeeklyRankPlayerInfoWindow win) =>
        {
            win.InitView(commonPlayerItem.transform, info, rank);
        }, null);
    }

    private void OnClickReward()
    {
        // The reward shown comes from the rank config for this row's rank, not from the entry
        // data.
        var rankCfg = WeeklyRankCfgHelper.GetRankCfg(rank);
        GameEntity.UICtrl.OpenWindow<UIBossBoxDetailWindow>((UIBossBoxDetailWindow win) =>
        {
            win.InitView(rankCfg.RewardID);
        }, null);
    }
}
