/*
 * Shows one build result slot, either empty through InitEmptyView or filled through InitView with
 * a PrintInfo. A filled slot takes its icon, colour and level from BlueprintCfgHelper, and a click
 * opens UIGearDetailWindow for the stored info. PlayBuildAnim plays a glow spine and sets
 * isPlayingAnim. While that flag is set, InitEmptyView leaves the glow visible. The completion
 * handler clears the flag, restores the button image and then calls the caller's callback.
 */
using Dortario.Framework;
using DG.Tweening;
using ET;
using Spine;
using Spine.Unity;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIBuildGearResultItem : UIElement
{
    [UIViewBinding] uiUIBuildGearResultItem ui;

    PrintInfo info;
    bool isPlayingAnim;

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void InitEmptyView()
    {
        ui.Btn.interactable = false;
        ui.HasNode.SetActive(false);
        ui.NoNode.SetActive(true);
        if (!isPlayingAnim)
        {
            ui.spineGlow.SetActive(false);
        }
    }

    public void InitView(PrintInfo info)
    {
        this.info = info;

        ui.Btn.interactable = true;
        ui.HasNode.SetActive(true);
        ui.NoNode.SetActive(false);

        var blueprintId = info.BlueprintId;
        var quality = BlueprintCfgHelper.GetPrintQuality(blueprintId);
        ui.gear.SetSpritePath(BlueprintCfgHelper.GetPrintIconPath(blueprintId));
        ui.gear.SetColor(BlueprintCfgHelper.GetPrintIconColor(blueprintId));
        // Random prints hide the level label, but its text is still updated.
        ui.txtLv.SetActive(!info.IsRandomPrint());
        ui.txtLv.SetText($"Lv.{info.Lv}");
    }

    private void OnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIGearDetailWindow>(
            win =>
            {
                win.InitView(info, true);
            });
    }

    void AddSpineAttachment(SkeletonGraphic sg,Image img)
    {
    }

    public void PlayBuildAnim(bool isSpecial,int gearUid,Action cb)
    {
        isPlayingAnim = true;
        ui.spineGlow.SetActive(true);
        // The button's own Image is hidden while the glow plays and shown again in the completion
        // handler.
        ui.Btn.GetComponent<Image>().enabled = false;
        ui.spineGlow.Clear();
        TrackEntry start = null;
        // A special build plays "special" and shows tchText, and any other build plays "start";
        // both set start, so OnComplete always has a track entry.
        if (isSpecial)
        {
            start = ui.spineGlow.Play("special",0, false);
        }
        if (isSpecial)
        {
            ui.tchText.SetActive(true);
        }
        else
        {
            start = ui.spineGlow.Play("start", 0, false);
        }
        start.OnComplete(_ =>
        {
            isPlayingAnim = false;
            ui.spineGlow.SetActive(false);
            ui.Btn.GetComponent<Image>().enabled = true;
            ui.tchText.SetActive(false);
            cb?.Invoke();
        });
    }
}
