/*
 * Drives one supervisor card in the inventory grid. Refresh takes a SupervisorSlotData and
 * switches the card among three looks. An unlocked card shows level, stars, piece progress and
 * badges. A card with IsArriveTerrain set shows the piece prop name, and any other card shows the
 * terrain name from the slot data. OnAwake must run before Refresh: it builds the star row and
 * records the star-up marker's resting height, which the bounce tween returns to each time it
 * restarts. Clicking the card opens the level-up window for the supervisor id kept from the latest
 * Refresh.
 */
using System;
using ET;
using DG.Tweening;
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class UISupervisorInventorySlot : UIElement
{
    [UIViewBinding]
    private uiUISupervisorInventorySlot ui;

    /// <summary>
    /// Star row helper, built over the card's star layout in OnAwake and destroyed with the card.
    /// </summary>
    private UISupervisorStars uiSupervisorStars;
    /// <summary>
    /// Id from the most recent Refresh. OnCardClick reads it when the level-up window's callback
    /// runs, so a click uses whatever supervisor the card was last refreshed with.
    /// </summary>
    private int supervisorId;
    
    private RectTransform starUpRectTransform;
    /// <summary>
    /// Resting anchored Y of the star-up marker, captured once in OnAwake. Each PlayStarUpAnimation
    /// snaps back to it before starting, so bounces never drift.
    /// </summary>
    private float starUpInitY;
    /// <summary>
    /// Current looping bounce tween. It is killed before a new one starts or when the marker is
    /// hidden.
    /// </summary>
    private Tween starUpTween;
    
    /// <summary>
    /// The marker bobs 8 units above its resting Y and back, taking 0.5 seconds each way.
    /// </summary>
    private const float STAR_UP_ANIMATION_DISTANCE = 8f;
    private const float STAR_UP_ANIMATION_DURATION = 0.5f;

    protected override async ETTask OnAwake()
    {
        // The helper is created only when absent, so a repeated awake reuses the same instance.
        if (uiSupervisorStars == null)
        {
            uiSupervisorStars = new UISupervisorStars();
        }
        await uiSupervisorStars.Awake(ui.UISupervisorStars_HorizontalLayoutGroup.gameObject);
        starUpRectTransform = ui.StarUpAble.GetComponent<RectTransform>();
        starUpInitY = starUpRectTransform.anchoredPosition.y;
        // The quality background doubles as the card's button; OnDestroy removes this same
        // listener.
        ui.QualityBg.AddListener(OnCardClick);
    }

    protected override void OnDestroy()
    {
        uiSupervisorStars?.Destroy();
        ui.QualityBg.RemoveListener(OnCardClick);
    }

    public void Refresh(SupervisorSlotData slotData)
    {
        supervisorId = slotData.SupervisorId;
        // Background, role icon and portrait are set whatever the unlock state, so locked cards
        // still show their art. The portrait comes from AppearanceId rather than SupervisorId.
        ui.QualityBg.GetComponent<Image>().SetSpritePath(SupervisorConfigHelper.GetSupervisorQualityBgById(slotData.SupervisorId));
        ui.RoleTypeImage.SetSpritePath(SupervisorConfigHelper.GetSupervisorJobImageById(slotData.SupervisorId));
        string roleUIpath = RoleCfgHelper.GetRolePicturePath(slotData.AppearanceId);
        ui.Character.SetSpritePath(roleUIpath);
        
        if (slotData.IsUnlocked)
        {
            ui.LevelText.SetText($"Lv.{slotData.Level}");
            ui.LevelTextBg.gameObject.SetActive(true);
            uiSupervisorStars.RefreshStars(slotData.Star,  slotData.MaxStar);
            uiSupervisorStars.SetActivatedState(true);

            bool isNewer = GameEntity.DataCtrl.Supervisor.IsNewSupervisor(slotData.SupervisorId);
            ui.Newer.gameObject.SetActive(isNewer);
            bool canLevelUp = GameEntity.Supervisor.IsCanLevelUp(slotData.SupervisorId);
            bool canStartUp = GameEntity.Supervisor.IsCanStarUp(slotData.SupervisorId);
            // One red dot covers both upgrades: it shows when the supervisor can level up, star
            // up, or both.
            ui.LevelUpRedot.gameObject.SetActive(canLevelUp || canStartUp);
            ui.IsWorking.gameObject.SetActive(slotData.IsWorking);

            // Slots are reused, so an unlocked card hides both overlays that the other branch may
            // have turned on during an earlier refresh.
            ui.Locked.gameObject.SetActive(false);
            ui.UnCollected.gameObject.SetActive(false);
            // Below max stars the piece progress bar is shown; at max it is replaced by the "Max"
            // label.
            if (slotData.Star < slotData.MaxStar)
            {
                ui.MaxLevel.SetText("");
                ui.StarsText.SetText($"{slotData.PieceNum}/{slotData.NextStarPieceNum}");
                float ratio = (float)(slotData.PieceNum / slotData.NextStarPieceNum);
                // Clamping keeps the bar's horizontal scale between empty (0) and full (1), even
                // when more pieces are held than the next star needs.
                ratio = Mathf.Clamp(ratio, 0f, 1f);
                ui.StarUpBar.GetComponent<RectTransform>().localScale = new Vector3(ratio, 1, 1);
                ui.StarUpBG.gameObject.SetActive(true);
                // With enough pieces for the next star the marker bounces. For example, 12 held
                // against 10 needed starts it, while 9 against 10 stops and hides it.
                if (slotData.PieceNum >= slotData.NextStarPieceNum)
                {
                    PlayStarUpAnimation();
                }
                else
                {
                    StopStarUpAnimation();
                }
            }
            else
            {
                // Hiding StarUpBG also hides the star-up marker, which sits under it in the card
                // hierarchy.
                ui.StarUpBG.gameObject.SetActive(false);
                ui.MaxLevel.SetText("Max");
            }
        }
        else
        {
            // A reused slot may have shown an unlocked supervisor before, so this branch clears
            // every element that only unlocked cards use.
            ui.LevelTextBg.gameObject.SetActive(false);
            uiSupervisorStars.SetActivatedState(false);
            ui.StarUpBG.gameObject.SetActive(false);
            ui.MaxLevel.SetText("");
            ui.StarsText.SetText("");
            
            ui.Newer.gameObject.SetActive(false);
            ui.IsWorking.gameObject.SetActive(false);
            ui.LevelUpRedot.gameObject.SetActive(false);
            
            // Exactly one overlay is shown. The uncollected overlay names the supervisor's piece
            // prop, looked up through its config. The locked overlay shows the terrain name from
            // the slot data.
            if (slotData.IsArriveTerrain)
            {
                ui.UnCollected.gameObject.SetActive(true);
                ui.UnCollectedName.SetText(GamePropCfgHelper.GetPropName(SupervisorConfigHelper.GetSupervisorConfigById(slotData.SupervisorId).PiecePropId));
                ui.Locked.gameObject.SetActive(false);
            }
            else
            {
                ui.LockedTerrainLevel_MyText.SetText(slotData.ArriveTerrainName);
                ui.Locked.gameObject.SetActive(true);
                ui.UnCollected.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 开始上下移动动画
    /// </summary>
    private void PlayStarUpAnimation()
    {
        // The marker is activated before the null check, so without a captured transform it still
        // appears, just without motion.
        ui.StarUpAble.gameObject.SetActive(true);
        if (starUpRectTransform == null)
        {
            return;
        }

        // Killing the previous tween first stops repeated refreshes from stacking several endless
        // loops on one transform.
        starUpTween?.Kill();
        starUpRectTransform.anchoredPosition =
            new Vector2(starUpRectTransform.anchoredPosition.x, starUpInitY);
        // Loops of -1 repeat forever, and Yoyo reverses each loop, giving a continuous bob that is
        // eased at both ends.
        starUpTween = starUpRectTransform.DOAnchorPosY(starUpInitY + STAR_UP_ANIMATION_DISTANCE, STAR_UP_ANIMATION_DURATION)
            .SetEase(Ease.InOutSine)
            .SetLoops(-1, LoopType.Yoyo);
    }

    /// <summary>
    /// 停止上下移动动画
    /// </summary>
    private void StopStarUpAnimation()
    {
        // The position is not reset here; the next PlayStarUpAnimation snaps it back to the
        // resting Y.
        starUpTween?.Kill();
        ui.StarUpAble.gameObject.SetActive(false);
    }

    void OnCardClick()
    {
            // The rest of the work runs in the window's callback. It fills the window for this
            // supervisor and clears the new mark in data and on the badge. It then raises
            // Supervisor_CheckCard for other listeners.
            GameEntity.UICtrl.OpenWindow<UISupervisorLevelUpWindow>((win) =>
            {
                win.RefreshWindow(supervisorId);
                GameEntity.DataCtrl.Supervisor.RemoveNewSupervisor(supervisorId);
                ui.Newer.gameObject.SetActive(false);
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args0("Supervisor_CheckCard"));
            });
    }
}
