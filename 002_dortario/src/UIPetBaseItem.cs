/*
 * Drives one pet tile. On awake it hooks the button to a caller-supplied click action and wraps
 * the star row in a child UIStarsItem. Either UpdateInfo overload then fills the icon, quality
 * background and star count from config, and hides the whole tile when there is no pet. The star
 * item is created in OnAwake, so UpdateInfo and OnDestroy depend on awake having run first.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

//宠物基础item
public class UIPetBaseItem : UIElement
{
    [UIViewBinding] private uiUIPetBaseItem ui;

    private UIStarsItem _starItem;

    private Action onClick;

    public UIPetBaseItem()
    {
    }

    public UIPetBaseItem(GameObject go)
    {
        // The awake task is started without being awaited.
        this.Awake(go).Coroutine();
    }

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
        _starItem = new UIStarsItem();
        _starItem.Awake(ui.UIStarsItem.gameObject).Coroutine();
    }

    protected override void OnDestroy()
    {
        _starItem.Destroy();
    }

    public void SetOnClickAction(Action onClick)
    {
        this.onClick = onClick;
    }

    //更新
    public void UpdateInfo(Pet data)
    {
        // An Id of 0 counts as no pet, so an empty slot hides the tile instead of loading an icon.
        if (data == null || data.Id == 0)
        {
            transform.SetActive(false);
            return;
        }

        transform.SetActive(true);
        ui.Icon.SetSpritePath(PetCfgHelper.GetPetIconPath(data.Id), false);

        ui.Level.text = $"Lv.{data.Level}";

        var qualityCfg = EquipQualityCfgHelper.GetQualityCfg(data.Quality);
        ui.QualityBg.SetSpritePath(qualityCfg.BgPath, false);
        // The star count comes from the quality config, not from the pet itself.
        _starItem.SetStar(qualityCfg.StarNum);
    }
    /// <summary>
    /// 宠物给的是随机的数据，只有petId和quality两个字段
    /// </summary>
    /// <param name="petId"></param>
    /// <param name="quality"></param>
    public void UpdateInfo(int petId, EquipQuality quality)
    {
        if (petId == 0 || quality == EquipQuality.None)
        {
            transform.SetActive(false);
            return;
        }

        transform.SetActive(true);
        ui.Icon.SetSpritePath(PetCfgHelper.GetPetIconPath(petId), false);

        // Random reward data carries no level, so the level label is hidden.
        ui.Level.SetActive(false);

        var qualityCfg = EquipQualityCfgHelper.GetQualityCfg(quality);
        ui.QualityBg.SetSpritePath(qualityCfg.BgPath, false);
        _starItem.SetStar(qualityCfg.StarNum);
    }

    // 点击事件
    void OnClick()
    {
        onClick?.Invoke();
    }
}
