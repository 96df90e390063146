/*
 * Shows one gear quality's piece item: its name and colours, how many pieces are owned against how
 * many are needed, and a compose button. InitView must run after awake to set the quality and
 * config, then RefreshView fills in the progress and the button state. Composing plays a Spine
 * animation and, once it completes, closes the window and asks GameEntity.Blueprint to composite.
 * Prop-count change events for this piece prop re-run RefreshView.
 */
using System;
using Dortario.Framework;
using Dortario.PB;
using ET;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Spine;

[UIWindowConfigBinding((int)UIWindowEnum.GearPieceComposizeWindow)]
public class UIGearPieceComposizeWindow : UIWindow
{
    [UIViewBindingAttribute]
    private uiUIGearPieceComposizeWindow ui;

    // 当前品质
    private EquipQuality equipQuality;
    /// <summary>
    /// Set in InitView; RefreshView and the prop-count handler read it, so neither works before
    /// InitView.
    /// </summary>
    private Data_Gear_Quality config;

    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.AddListener(ToCloseWindow);
        ui.GetButton.onClick.AddListener(OnClickGetPiece);
        ui.ComposizeButton.onClick.AddListener(OnClickComposite);
    }

    protected override void OnDestroy()
    {

    }

    public void InitView(EquipQuality quality)
    {
        equipQuality = quality;
        config = BlueprintCfgHelper.GetGearQualityCfg(equipQuality);
        
        var propConfig = GamePropCfgHelper.GetPropCfgByID(config.PiecePropId);
        
        ui.txtQuality.text = EquipQualityCfgHelper.GetQualityName(equipQuality);
        ui.txtQuality.SetColor(EquipQualityCfgHelper.GetQualityColor(equipQuality));
        ui.txtQuality.GetComponent<Text2DOutline>().OutlineColor = 
            EquipQualityCfgHelper.GetQualityOutlineColor(equipQuality);
        ui.imgBg.SetSpritePath(EquipQualityCfgHelper.GetQualityBgPath(equipQuality), false);
        ui.imgPiece.SetSpritePath(BlueprintCfgHelper.GetGearPieceIconPath(quality), false);

        ui.Title.SetTextID(propConfig.name);
        ui.txtDesc.SetTextID(propConfig.desc);

        RefreshView();
    }

    private void RefreshView()
    {
        var propCount = GameEntity.BackpackCtrl.GetPropsCount(config.PiecePropId, true);
        var needCount = config.CompositeNeedNum;
        
        // Cast to float so that, for example, 3 owned of 10 needed gives 0.3 instead of integer 0.
        ui.Progress.value = (float)propCount / needCount;
        ui.ProgressValue.SetText($"{propCount.ConvertCurrencyFormatDynamic(false, false)}/{needCount}");
        
        // The button is disabled and greyed when pieces are short, and reset to its normal look
        // when there are enough.
        var isEnough = propCount >= needCount;
        ui.ComposizeButton.interactable = isEnough;
        if (isEnough)
        {
            UIHelper.ResetBtnAndText2DOutline(ui.ComposizeButton, ui.ComposizeTxt.GetComponent<Text2DOutline>());
        }
        else
        {
            UIHelper.SetBtnAndText2DOutlineGray(ui.ComposizeButton, ui.ComposizeTxt.GetComponent<Text2DOutline>());
        }
    }

    private void OnClickGetPiece()
    {
        // All windows are closed before switching the main tab and opening the rank window on top.
        GameEntity.UICtrl.CloseAllWindow();
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
        GameEntity.UICtrl.OpenWindow<UIWeeklyRankWindow>();
    }

    private void OnClickComposite()
    {
        // Track 0, non-looping "start" animation; the window closes and the composite request is
        // sent only in the completion callback.
        ui.Spine.AnimationState.SetAnimation(0, "start", false).OnComplete((trackEntry) =>
        {
            ToCloseWindow();
            GameEntity.Blueprint.CompositeGearByPiece(config.PiecePropId);
        });
    }
    
    [EventBinding(GameEventDefines.Event_GamePropsNumChanged)]
    private void OnEquipPieceCountChanged(BaseEventArgs args)
    {
        var msg = args as EventArgsThree<int, bool, double>;
        // param1 is the changed prop id; changes to other props are ignored.
        if (msg == null || msg.param1 != config.PiecePropId)
        {
            return;
        }
        RefreshView();
    }
}
