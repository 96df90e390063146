/*
 * Draws one tactical equipment cell: quality background, icon, star count, level, and optional
 * selection, dressed, lock and upgrade-arrow marks. Three entry points fill it. RefreshEquipInfo
 * works by id and adds selection and lock state. UpdateInfoByTacticalEquip works from a
 * TacticalEquip message. UpdateInfoByTacticalId uses config alone and hides the level and state
 * marks. All three share a star widget that is created on first use and destroyed with the cell.
 * Clicks go through OnBtnClick to whichever callback was stored last.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class UITacticalEquipItem : UIElement
{
    [UIViewBinding]
    private uiUITacticalEquipItem ui;
    private int tacticalEquipId;
    private UIStarsItem starsItem;
    /// <summary>
    /// Set by SetOnClickAction, and overwritten by every RefreshEquipInfo call, which stores null
    /// when no callback is passed.
    /// </summary>
    private Action btnClickCallBack;
    
    protected override async ETTask OnAwake()
    {
        ui.QualityBg.onClick.AddListener(OnBtnClick);
        ui.Dressed.SetActive(false);
        ui.Lock.SetActive(false);
        ui.Mask.SetActive(false);
        ui.imgArrow.SetActive(false);
    }

    protected override void OnDestroy()
    {
        if (starsItem != null)
        {
            starsItem.Destroy();
        }
    }

    public void SetOnClickAction(Action onClick)
    {
        btnClickCallBack = onClick;
    }
    
    public void RefreshEquipInfo(int tacticalEquipId, int currSelectEquipId = 0, bool isShowLight=false, bool isRefreshLockState = false, Action clickCallBack = null)
    {
        // These are stored before the config check, so the callback and id change even when the
        // config is missing and the rest of the refresh is skipped.
        btnClickCallBack = clickCallBack;
        this.tacticalEquipId = tacticalEquipId;
        var cfg = TacticalCfgHelper.GetTacticalCfg(tacticalEquipId);
        if (cfg == null)
        {
            Debug.LogError($"[{nameof(UITacticalEquipItem)}] 装备配置不存在，id:{tacticalEquipId}");
            return;
        }
        var qualityCfg = EquipQualityCfgHelper.GetQualityCfg(cfg.Quality);
        

        var tacInfo = GameEntity.DataCtrl.Tactical.GetTacticalInfoById(tacticalEquipId);
        // Created lazily on the first refresh and reused by later calls.
        if (starsItem == null)
        {
            starsItem = new UIStarsItem();
            starsItem.Awake(ui.UIStarsItem.gameObject).Coroutine();
        }
        starsItem.SetStar(qualityCfg.StarNum);
        ui.QualityBg.image.SetSpritePath(qualityCfg.TacBgPath);
        ui.Icon.SetSpritePath(cfg.IconPath);
        ui.Level.SetText($"Lv.{tacInfo.Lv}");
        // The selection ring shows only when this id is the selected one and isShowLight is true.
        ui.Selected_Image.gameObject.SetActive(currSelectEquipId == tacticalEquipId & isShowLight);
        
        // The arrow needs three things: a lock refresh was requested, the item is unlocked, and
        // either a slot is empty or an upgrade is available.
        ui.imgArrow.SetActive(isRefreshLockState
                              && GameEntity.DataCtrl.Tactical.IsTacticalUnlock(tacticalEquipId)
                              && (TacticalCfgHelper.IsAnySlotEmpty() || TacticalCfgHelper.IsTacCanUpgrade(tacticalEquipId)));
        // When this is false, the mask, dressed and lock marks keep whatever state they had
        // before.
        if (isRefreshLockState)
        {
            RefreshDressAndUnlockState();
        }
    }
    
    public void UpdateInfoByTacticalEquip(TacticalEquip data)
    {
        if (data == null)
        {
            // 刷新状态为没有装备
            transform.SetActive(false);
            return;
        }
        
        // Shows the cell again, since an earlier null message may have hidden it.
        transform.SetActive(true);
        var tacInfo = GameEntity.DataCtrl.Tactical.GetTacticalInfoByTacticalEquip(data);
        var cfg = TacticalCfgHelper.GetTacticalCfg(data.Id);
        if (cfg == null)
        {
            Debug.LogError($"[{nameof(UITacticalEquipItem)}] 装备配置不存在，id:{data.Id}");
            return;
        }
        var qualityCfg = EquipQualityCfgHelper.GetQualityCfg(cfg.Quality);
        
        if (starsItem == null)
        {
            starsItem = new UIStarsItem();
            starsItem.Awake(ui.UIStarsItem.gameObject).Coroutine();
        }
        starsItem.SetStar(qualityCfg.StarNum);
        ui.QualityBg.image.SetSpritePath(qualityCfg.TacBgPath);
        ui.Icon.SetSpritePath(cfg.IconPath);
        ui.Level.SetText($"Lv.{tacInfo.Lv}");
        ui.Selected_Image.gameObject.SetActive(false);
    }
    
    public void UpdateInfoByTacticalId(int tacticalId)
    {
        // These are hidden before the config lookup, so they stay hidden even when the config is
        // missing.
        ui.Level.SetActive(false);
        ui.Selected_Image.gameObject.SetActive(false);
        ui.Mask.gameObject.SetActive(false);
        ui.Dressed.gameObject.SetActive(false);
        ui.Lock.gameObject.SetActive(false);
        
        var cfg = TacticalCfgHelper.GetTacticalCfg(tacticalId);
        if (cfg == null)
        {
            Debug.LogError($"[{nameof(UITacticalEquipItem)}] 装备配置不存在，id:{tacticalId}");
            return;
        }
        var qualityCfg = EquipQualityCfgHelper.GetQualityCfg(cfg.Quality);
        if (starsItem == null)
        {
            starsItem = new UIStarsItem();
            starsItem.Awake(ui.UIStarsItem.gameObject).Coroutine();
        }
        starsItem.SetStar(qualityCfg.StarNum);
        ui.QualityBg.image.SetSpritePath(qualityCfg.TacBgPath);
        ui.Icon.SetSpritePath(cfg.IconPath);
    }

    private void RefreshDressAndUnlockState()
    {
        var dataService = GameEntity.DataCtrl.Tactical;
        var isDressed = dataService.IsTacticalDressed(tacticalEquipId);
        var unlock = dataService.IsTacticalUnlock(tacticalEquipId);
        // The mask covers locked or dressed cells. Unlocked and dressed gives the mask plus the
        // dressed mark; locked and not dressed gives the mask plus the lock.
        ui.Mask.gameObject.SetActive(!unlock|isDressed);
        ui.Dressed.gameObject.SetActive(isDressed);
        ui.Lock.gameObject.SetActive(!unlock);

    }

    private void OnBtnClick()
    {
        btnClickCallBack?.Invoke();
    }
}
