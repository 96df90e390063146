/*
 * Runs the manual explore button. It shows the shovel count, a red dot while any shovels are held,
 * and gray styling whenever exploring cannot start. A click spends one shovel to start looting.
 * The styling follows battle and looting state events and shovel count changes, while the red dot
 * is refreshed only on shovel changes.
 */
using Dortario.Framework;
using UnityEngine.UI;
using Dortario.PB;
using UnityEngine;
using Text = UnityEngine.UI.Text;

public class UIExploreBtnItem : UIElement
{
    [UIViewBinding] private uiUIExploreBtnItem ui;
    private Text2DOutline shovelCountOutLine;
    private Text2DOutline txtOutLine;

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
        shovelCountOutLine = ui.txtShovelCount.GetComponent<Text2DOutline>();
        // Expects a child named "#txt" under the button that carries a Text2DOutline.
        txtOutLine = ui.Btn.transform.Find("#txt").GetComponent<Text2DOutline>();
        UpdateUI();
    }

    protected override void OnDestroy()
    {
    }

    private void UpdateUI()
    {
        UpdateShovelCount();
        UpdateBtn();
        UpdateRedDot();
    }

    private void UpdateBtn()
    {
        bool isInBattle = GameEntity.Battle.IsInBattle;
        bool isLooting = GameEntity.Loot.IsLooting;
        bool isAutoLooting = GameEntity.Loot.IsAutoLooting;
        bool isShovelCountEnough = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Shovel) > 0;
        // Any one of these conditions grays the button, its label outline and the count outline.
        // When none holds, all three return to their default colors.
        bool invalid = isInBattle ||
                       isLooting ||
                       isAutoLooting ||
                       !isShovelCountEnough;
        if (invalid)
        {
            UIHelper.SetBtnToColor(ui.Btn, ButtonColor.Gray);
            UIHelper.SetText2DOutlineColorGray(txtOutLine);
            UIHelper.SetText2DOutlineColorGray(shovelCountOutLine);
            return;
        }

        UIHelper.ResetBtnColor(ui.Btn);
        UIHelper.ResetText2DOutlineColor(txtOutLine);
        UIHelper.ResetText2DOutlineColor(shovelCountOutLine);
    }

    private void UpdateShovelCount()
    {
        ui.explorePropIcon_Image.SetPropSprite(PropsIdEnum.Shovel);
        ui.txtShovelCount.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Shovel));
    }

    private void UpdateRedDot()
    {
        ui.imgRedDot.gameObject.SetActive(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Shovel) > 0);
    }

    private void OnClick()
    {
        // The checks run in this order, so when several states hold at once the auto-looting tip
        // wins over looting, and looting wins over battle.
        if (GameEntity.Loot.IsAutoLooting)
        {
            GameEntity.TipCtrl.Tip("Tips_40");
            return;
        }

        if (GameEntity.Loot.IsLooting)
        {
            GameEntity.TipCtrl.Tip("Tips_39");
            return;
        }

        if (GameEntity.Battle.IsInBattle)
        {
            GameEntity.TipCtrl.Tip("Tips_41");
            return;
        }

        // Looting starts only when CostProps reports that one shovel was spent; the shovel count
        // itself is not checked in this method.
        if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Shovel, 1))
        {
            GameEntity.Loot.LootStart();
        }
    }

    public Image GetFingerImage()
    {
        return ui.finger;
    }

    [EventBinding(GameEventDefines.Loot_IsLooting_ValueChange)]
    [EventBinding(GameEventDefines.Loot_IsAutoLooting_ValueChange)]
    [EventBinding(GameEventDefines.Battle_IsInBattle_ValueChange)]
    private void OnBtnStatusShouldUpdate(BaseEventArgs args)
    {
        UpdateBtn();
    }

    [EventBinding(GameEventDefines.Event_Shovel_Change)]
    private void OnShovelCountChange(BaseEventArgs args)
    {
        UpdateShovelCount();
        UpdateBtn();
    }

    [EventBinding(GameEventDefines.Battle_BattleFail_WinClose)]
    private void OnCloseBattleFailWin(BaseEventArgs args)
    {
        // After the battle-fail window closes, the guide finger points down at this button's
        // finger image.
        GameEntity.Finger.PlayFingerAuto(ui.finger.rectTransform, (int)UpArrowType.DownArrow, 60f, 3, 1f, 0.2f);
    }

    /// <summary>
    /// This is a second handler on the same shovel event, so each shovel change runs both this
    /// method and OnShovelCountChange.
    /// </summary>
    [EventBinding(GameEventDefines.Event_Shovel_Change)]
    private void OnSholveUpdate(BaseEventArgs args)
    {
        UpdateRedDot();
    }
}
