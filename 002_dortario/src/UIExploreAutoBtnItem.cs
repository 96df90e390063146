/*
 * Drives the auto-explore button. Its color, label, outline and spinning icon are recomputed from
 * battle, looting and auto-looting state, plus whether any shovel cost is unlocked. A click either
 * ends auto-looting or opens the auto-explore window. Every bound state event reruns the same
 * UpdateBtn, which also restarts the icon tween.
 */
using System.Linq;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIExploreAutoBtnItem : UIElement
{
    [UIViewBinding] private uiUIExploreAutoBtnItem ui;
    private Text2DOutline txtOutLine;
    /// <summary>
    /// Holds the running icon rotation so it can be killed before a new one starts; without that,
    /// repeated updates would leave several rotation tweens running on the same icon.
    /// </summary>
    private Tween rotationTween;

    protected override async ETTask OnAwake()
    {
        ui.Btn.onClick.AddListener(OnClick);
        txtOutLine = ui.txt.GetComponent<Text2DOutline>();
        UpdateUI();
    }

    protected override void OnDestroy()
    {
    }

    private void UpdateUI()
    {
        UpdateBtn();
    }

    private void UpdateBtn()
    {
        bool isInGuiding = GameEntity.GuideCtrl.IsGuiding;
        bool isInBattle = GameEntity.Battle.IsInBattle;
        bool isLooting = GameEntity.Loot.IsLooting;
        bool isAutoLooting = GameEntity.Loot.IsAutoLooting;
        double shovelAmount = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Shovel);
        int[] costArray = LootCfgHelper.GetShovelCostArray();
        // True when at least one shovel cost tier is unlocked; an empty cost array counts as
        // locked.
        bool equipFeatureIsEnough = costArray.Any(LootCfgHelper.IsCostUnlock);
        // Auto-looting alone keeps the button valid, since a click in that state is what ends
        // auto-looting in OnClick.
        bool invalid = isInBattle ||
                       (isLooting && !isAutoLooting) ||
                       !equipFeatureIsEnough;

        // The checks apply in order: battle gives gray first, then auto-looting gives red, then
        // looting or a locked feature gives gray, and anything else gives blue. So auto-looting
        // during a battle still shows gray.
        UIHelper.SetBtnToColor(ui.Btn, isInBattle ? ButtonColor.Gray :
            isAutoLooting ? ButtonColor.Red :
            isLooting ? ButtonColor.Gray :
            !equipFeatureIsEnough ? ButtonColor.Gray :
            ButtonColor.Blue);

        ui.txt.SetTextID(isAutoLooting ? "UIExploreWindow_4" : "UIExploreWindow_3");
        if (invalid)
        {
            UIHelper.SetText2DOutlineColorGray(txtOutLine);
            UIHelper.SetImageColorWhite(ui.imgAuto);
        }
        else
        {
            UIHelper.ResetText2DOutlineColor(txtOutLine);
            UIHelper.ResetImageColor(ui.imgAuto);
        }

        // While auto-looting, the icon is forced white even when its color was reset just above.
        if (isAutoLooting)
        {
            UIHelper.SetImageColorWhite(ui.imgAuto);
        }

        SetImgRotate(ui.imgAuto.transform, isAutoLooting, 90f);
    }

    private void SetImgRotate(Transform tf, bool isEnable, float rotationSpeed)
    {
        if (tf == null) return;
        rotationTween.Kill();
        rotationTween = null;
        
        if (isEnable)
        {
            // Each loop turns -360 degrees on Z relative to the current angle and lasts 360 /
            // rotationSpeed seconds. With 90, that is one clockwise turn every 4 seconds, repeated
            // forever at a constant speed.
            rotationTween = tf.DORotate(new Vector3(0, 0, -360f), 360f / rotationSpeed, RotateMode.FastBeyond360)
                .SetRelative().SetLoops(-1, LoopType.Incremental).SetEase(Ease.Linear);
            rotationTween.Play();
        }
    }

    private void OnClick()
    {
        int[] costArray = LootCfgHelper.GetShovelCostArray();
        bool equipFeatureIsEnough = costArray.Any(LootCfgHelper.IsCostUnlock);
        if (GameEntity.Battle.IsInBattle)
        {
            return;
        }

        if (!equipFeatureIsEnough)
        {
            // The lock tip names the system tied to the cheapest cost; Min needs a non-empty cost
            // array.
            GameEntity.TipCtrl.SystemLockTip((SystemIDEnum)LootCfgHelper.GetSysIDByShovelCost(costArray.Min()));
            return;
        }

        // Clicking while auto-looting stops it; otherwise the window for starting it opens.
        if (GameEntity.Loot.IsAutoLooting)
        {
            GameEntity.Loot.AutoLootEnd();
        }
        else
        {
            GameEntity.UICtrl.OpenWindow<UIAutoExploreWindow>();
        }
    }

    /// <summary>
    /// Each of these events only needs the button state recomputed, so they all share one handler.
    /// </summary>
    [SystemStatusEventBinding(SystemIDEnum.ShovelCostItem1)]
    [EventBinding(GameEventDefines.Event_Shovel_Change)]
    [EventBinding(GameEventDefines.Loot_IsLooting_ValueChange)]
    [EventBinding(GameEventDefines.Loot_IsAutoLooting_ValueChange)]
    [EventBinding(GameEventDefines.Battle_IsInBattle_ValueChange)]
    private void OnIsAutoLootingValueChange(BaseEventArgs args)
    {
        UpdateBtn();
    }

    [EventBinding(GameEventDefines.Event_Change_Language)]
    private void OnLanguageChange(BaseEventArgs args)
    {
        UpdateBtn();
    }
}
