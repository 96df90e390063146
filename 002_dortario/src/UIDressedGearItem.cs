/*
 * Draws one gear slot of the blueprint screen and handles taps on it. Init sets the slot id. Each
 * UpdateUI call reads the slot's lock, dressed-gear and default-equip state from the config
 * helpers and GameEntity.DataCtrl.Blueprint, and caches the dressed GearInfo that the GearInfo
 * property and the tap handler use later. ShowLightAniAndTip and PlayGlowAnim are separate
 * highlight effects, and UpdateUI cancels the blinking one first.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using Dortario.PB;
using DG.Tweening;
using Spine.Unity;
using UnityEngine.UI;

public class UIDressedGearItem : UIElement
{
    [UIViewBinding] private uiUIDressedGearItem ui;

    public int SlotId { get; private set; }
    /// <summary>
    /// Null when the slot has no dressed gear; otherwise, the info cached by the last UpdateUI
    /// call.
    /// </summary>
    public GearInfo? GearInfo
    {
        get
        {
            if (!hasGear)
            {
               return null;
            }

            return info;
        }
    }

    private readonly float ITEM_HEIGHT = 140;
    /// <summary>
    /// Both values are read from config and data on every access, not cached.
    /// </summary>
    private bool isSlotUnlocked => BlueprintCfgHelper.IsSlotUnlocked(SlotId);
    private bool hasGear => GameEntity.DataCtrl.Blueprint.IsSlotDressed(SlotId);

    private GearInfo info;
    private Tweener shineTweener;
    
    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(Btn);
        
        ui.selected_Image.SetActive(false);
        SetUp(false);
        ui.SlotBg.SetActive(false);
    }

    protected override void OnDestroy()
    {
    }

    // 是否有更好的装备装备上
    private Func<int, GearInfo?, bool> isAnyGearIncomeHigherThanDressed;
    /// <summary>
    /// Stores a predicate, supplied by the owner, over a slot id and that slot's gear info.
    /// </summary>
    public void SetIsAnyGearIncomeHigherThanDressed(Func<int, GearInfo?, bool> isAnyGearIncomeHigherThanDressed)
    {
        this.isAnyGearIncomeHigherThanDressed = isAnyGearIncomeHigherThanDressed;
    }

    public void Init(int slotId)
    {
        this.SlotId = slotId;
        ui.txtSlotId.SetText(slotId.ToString());
    }

    /// <summary>
    /// There are three outcomes. A locked slot shows the empty node with the lock. An unlocked slot
    /// with gear shows its quality background, icon and level. An unlocked empty slot shows its
    /// terrain default equip at Normal1 quality and Lv.1, or the empty node if there is no default.
    /// The slot background is offset to (4.5, -4.5) only while gear or a default is shown.
    /// </summary>
    public void UpdateUI()
    {
        StopLightAni();
        
        if (!isSlotUnlocked)
        {
            ui.HasGearNode.SetActive(false);
            ui.NoGearNode.SetActive(true);
            ui.imgLock.SetActive(true);
            SetUp(false);
            ui.SlotBg.rectTransform.anchoredPosition = new Vector2(0, 0);
            return;
        }
        
        ui.HasGearNode.SetActive(true);
        ui.NoGearNode.SetActive(false);
        ui.SlotBg.rectTransform.anchoredPosition = new Vector2(4.5f, -4.5f);

        // A pending unlock flag is consumed here, so it affects only the first refresh after the
        // slot unlocks.
        if (!CheckShowUnlockAnim())
        {
            ui.imgLock.SetActive(false);
        }

        GameEntity.DataCtrl.Blueprint.TryGetDressedGearUniqueId(SlotId, out int uniqueId);
        if (hasGear)
        {
            // info is refreshed only on this branch, so an empty slot keeps the previous value,
            // which the GearInfo property hides by returning null.
            GameEntity.DataCtrl.Blueprint.TryGetGearInfo(uniqueId, out info);
            
            ui.ImgGearBg.SetSpritePath(EquipQualityCfgHelper.GetQualityBgPath(info.Quality));
            ui.imgGear.SetSpritePath(BlueprintCfgHelper.GetGearIconPath(info.GearId));
            ui.txtGearLv.SetText($"Lv.{info.Lv}");
        }
        else
        {
            if (!BlueprintCfgHelper.TryGetTerrainDefaultEquipIdBySlotId(SlotId, out int defaultEquipId))
            {
                ui.HasGearNode.SetActive(false);
                ui.NoGearNode.SetActive(true);
                ui.SlotBg.rectTransform.anchoredPosition = new Vector2(0, 0);
                return;
            }

            ui.ImgGearBg.SetSpritePath(EquipQualityCfgHelper.GetQualityBgPath(EquipQuality.Normal1));
            ui.imgGear.SetSpritePath(EquipCfgHelper.GetEquipIconPath(defaultEquipId));
            ui.txtGearLv.SetText($"Lv.1");
        }
    }

    public void ShowLightAniAndTip()
    {
        ui.selected_Image.SetActive(true);
        ui.selected_Image.SetAlpha(0);
        // Each leg takes one second over six yoyo loops (0 to 1, then back to 0, three times),
        // about 6 s in total, ending fully transparent.
        shineTweener = ui.selected_Image.DOFade(1, 1f).SetLoops(6, LoopType.Yoyo);
        Vector3 itemScreenPos = transform.position;
        GameEntity.TipCtrl.ShowGearItemTip(SlotId, itemScreenPos);
    }

    private void StopLightAni()
    {
        shineTweener?.Kill();
        ui.selected_Image.SetActive(false);
    }

    public void PlayGlowAnim()
    {
        ui.spineGlow.Stop(); // 中断
        ui.spineGlow.Clear(); // 清除
        ui.spineGlow.SetActive(true);
        // Each call restarts the 'start' clip and hides the glow once the clip completes.
        ui.spineGlow.Play("start").OnComplete(e =>
        {
            ui.spineGlow.SetActive(false);
        });
    }
    
    private bool CheckShowUnlockAnim()
    {
        if (GameEntity.DataCtrl.Blueprint.IsSlotIdUnlockNeedShow(SlotId))
        {
            ui.imgLock.SetActive(false);
            GameEntity.DataCtrl.Blueprint.RemoveNeedShowUnlockSlotId(SlotId);
            return true;
        }

        return false;
    }

    public void SetUp(bool isShowArrow)
    {
        ui.imgArrow.SetActive(isShowArrow);
    }

    /// <summary>
    /// A locked slot shows the lock tip for the slot's system, an empty slot shows a general tip,
    /// and a dressed slot opens the detail window with the cached info.
    /// </summary>
    private void Btn()
    {
        if (!isSlotUnlocked)
        {
            SystemIDEnum enzym = BlueprintCfgHelper.GetSystemIDBySlotId(SlotId);
            GameEntity.TipCtrl.SystemLockTip(enzym);
            return;
        }

        if (!hasGear)
        {
            GameEntity.TipCtrl.Tip("Tips_15");
            return;
        }

        GameEntity.UICtrl.OpenWindow<UIGearDetailWindow>(win =>
        {
            win.InitView(info);
        });
    }
}
