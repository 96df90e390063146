/*
 * One slot in a gear material list. InitView shows the prop's icon and the owned count.
 * InitEmptyView hides both, clears the selection and sets PropId to -1. Tapping the icon opens the
 * shared prop bubble, anchored to that icon.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using Dortario.Framework;
using ET;
using DG.Tweening;
using Text = TMPro.TextMeshProUGUI;


public class UIGearMaterialItem : UIElement
{
    [UIViewBinding] private uiUIGearMaterialItem ui;
    public int PropId { get; private set; }

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(Btn);
        SetSelect(false);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int propId)
    {
        PropId = propId;
        ui.HasPropNode.SetActive(true);
        ui.NoPropNode.SetActive(false);
        UpdateUI();
    }

    public void InitEmptyView()
    {
        // -1 marks a slot with no prop; the has-prop node is hidden, so the button that reads
        // PropId cannot be pressed.
        PropId = -1;
        ui.HasPropNode.SetActive(false);
        ui.NoPropNode.SetActive(true);
        SetSelect(false);
    }

    public void SetSelect(bool isSelect)
    {
        ui.select.SetActive(isSelect);
    }

    private void UpdateUI()
    {
        ui.prop.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(PropId));
        UpdateCount();
    }

    /// <summary>
    /// Public so callers can refresh only the count after the backpack changes, without reloading
    /// the icon.
    /// </summary>
    public void UpdateCount()
    {
        double count = GameEntity.BackpackCtrl.GetPropsCount(PropId);
        ui.txtCount.SetCurrencyCountText(count);
    }

    private void Btn()
    {
        GameEntity.TipCtrl.ShowCommonPropBubbleWindow(PropId, ui.prop.transform);
    }
}
