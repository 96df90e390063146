/*
 * Shows one of the three podium entries of the weekly rank. InitView stores the entry and rank,
 * and RefreshView applies them to name, score, head and chest visuals. An ID of 9999 switches to
 * the self styling: outline and name colours, the self badge, the spine effects and a special head
 * background sprite. PlayAnimation hides the score group, refreshes while it is hidden, then shows
 * it again. The clicks open the player-info and reward windows, as the list rows do.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine;
using Spine.Unity;

using ET;
using Dortario.Framework;
using DG.Tweening;

public class UIWeeklyRankTop3Item : UIElement
{
    [UIViewBinding]
    private uiUIWeeklyRankTop3Item ui;
    private WeeklyRankRobotInfo info;
    private int rank;
    Text2DOutline m_outline;
    /// <summary>
    /// The head background sprite from the prefab is captured once in OnAwake, so a later non-self
    /// refresh can restore it after a self refresh replaced it.
    /// </summary>
    Sprite m_defaultHeadBg;

    CommonPlayerItem commonPlayerItem = new CommonPlayerItem();
    protected override async ETTask OnAwake()
    {
        await commonPlayerItem.Awake(ui.CommonPlayerItem.gameObject,this);
        commonPlayerItem.SetOnClickAction(OnClickHead);
        ui.BtnChest.AddListener(OnClickTip);
        // Assumes the name text carries a Text2DOutline; RefreshView writes to it without a null
        // check.
        m_outline = ui.nameTxt.GetComponent<Text2DOutline>();
        m_defaultHeadBg = ui.imgHeadBg.sprite;
    }

    protected override void OnDestroy()
    {
        commonPlayerItem.Destroy();
    }

    public void InitView(WeeklyRankRobotInfo info, int rank)
    {
        this.info = info;
        this.rank = rank;
    }

    public void RefreshView()
    {
        ui.nameTxt.SetText(info.Name);
        ui.scoreTxt.SetText(info.Score.ToString());
        bool isSelf = info.ID == 9999;
        ui.imgIsSelf.SetActive(isSelf);
        
        m_outline.OutlineColor = ColorUtils.HexToColor(isSelf ? "203617": "4B2910", 1f);
        ui.nameTxt.color = ColorUtils.HexToColor(isSelf ? "85FF4F": "FFFFFF", 1f);
        
        bool hasCard = isSelf ? GameEntity.DataCtrl.StoreData.IsSubscriptionWeeklyCard : false;
        int avatar = isSelf ? GameEntity.DataCtrl.PlayerData.GetCurrentAvatarId() : info.Avatar;
        commonPlayerItem.UpdateInfo(avatar,GameEntity.DataCtrl.Blueprint.GetLv(),hasCard).ShowLv(false);

        // Both spine effects are active only for the self entry.
        ui.spineHeadBg.SetActive(isSelf);
        ui.spineChestBg.SetActive(isSelf);
        // Plays the chest animation named after the rank once, without looping; rank 2 gives
        // "level02". On completion the chest effect is deactivated again.
        ui.spineChestBg.Play($"level0{rank}", 0, false)
            .OnComplete(t =>
            {
                ui.spineChestBg.SetActive(false);
            });
        if (isSelf)
        {
            // The self entry loads its head background from this asset path; the other branch
            // reverts to the cached default.
            ImageExtention.SetSpritePath(ui.imgHeadBg,"Assets/GameMain/ArmyRes/UISpritesInAtlas/WeeklyRank/Img_Active_Box1_3.png",false);
        }
        else
        {
            ui.imgHeadBg.sprite = m_defaultHeadBg;
        }
    }

    
    public void PlayAnimation()
    {
        // Scales the score group to zero in 0.3s, refreshes the whole item, then scales it back in
        // 0.3s. The data therefore changes while it is invisible.
        DOTween.Sequence()
            .Append(ui.group.transform.DOScale(Vector3.zero, 0.3f))
            .AppendCallback(RefreshView)
            .Append(ui.group.transform.DOScale(Vector3.one, 0.3f));
    }
    

    private void OnClickHead()
    {
        GameEntity.UICtrl.OpenWindow<UIWeeklyRankPlayerInfoWindow>((UIWeeklyRankPlayerInfoWindow win) =>
        {
            win.InitView(commonPlayerItem.transform, info, rank);
        }, null);
    }
    
    private void OnClickTip()
    {
        // The reward detail is looked up by this item's rank.
        var rankCfg = WeeklyRankCfgHelper.GetRankCfg(rank);
        GameEntity.UICtrl.OpenWindow<UIBossBoxDetailWindow>((UIBossBoxDetailWindow win) =>
        {
            win.InitView(rankCfg.RewardID);
        }, null);
    }
}
