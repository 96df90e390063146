/*
 * Drives one attribute row of a star-up view: a label, a from value, an arrow and a to value, or a
 * single max value with the arrow hidden, plus a Spine "start" animation. The Left and Right
 * methods fill the two sides separately, so a full row takes one call of each. The Max variants
 * clear both sides to show one value. The Percentage variants multiply by 100 and add "%".
 * PlayAnim does nothing unless SetAnimState(true) was called first.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UISupervisorStarUpAttribute : UIElement
{
    [UIViewBinding] private uiUISupervisorStarUpAttribute ui;
    private bool isDelayToPlay = false;

    /// <summary>
    /// Set only by the three non-percentage refresh methods.
    /// </summary>
    public string AttributeTextId;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void RefreshLeftAttribute(string attributeTextId, double fromValue)
    {
        this.AttributeTextId = attributeTextId;
        ui.AttributeText.SetTextID(attributeTextId);
        ui.FromValue_MyText.SetCurrencyCountText(fromValue);
        ui.Arrow.gameObject.SetActive(true);
        // Showing the arrow and clearing MaxValue undoes an earlier Max refresh when a row is
        // reused.
        ui.MaxValue.SetText("");
    }

    /// <summary>
    /// Leaves the arrow and MaxValue as the last Left or Max call set them.
    /// </summary>
    public void RefreshRightAttribute(string attributeTextId, double toValue)
    {
        this.AttributeTextId = attributeTextId;
        ui.AttributeText.SetTextID(attributeTextId);
        ui.ToValue_MyText.SetCurrencyCountText(toValue);
    }

    public void RefreshMaxAttribute(string attributeTextId, double toValue)
    {
        this.AttributeTextId = attributeTextId;
        ui.AttributeText.SetTextID(attributeTextId);
        ui.FromValue_MyText.SetText("");
        ui.ToValue_MyText.SetText("");
        ui.Arrow.gameObject.SetActive(false);
        ui.MaxValue.SetCurrencyCountText(toValue);
    }

    /// <summary>
    /// Example: 0.125 is formatted as 12.5 and then "%" is appended.
    /// </summary>
    public void RefreshLeftPercentageAttribute(string attributeTextId, double fromValue)
    {
        ui.AttributeText.SetTextID(attributeTextId);
        ui.FromValue_MyText.SetText(UnitUtils.ConvertCurrencyFormatDynamic(fromValue * 100, false, true) + "%");
        ui.Arrow.gameObject.SetActive(true);
        ui.MaxValue.SetText("");
    }

    public void RefreshRightPercentageAttribute(string attributeTextId, double toValue)
    {
        ui.AttributeText.SetTextID(attributeTextId);
        ui.ToValue_MyText.SetText(UnitUtils.ConvertCurrencyFormatDynamic(toValue * 100, false, true) + "%");
    }

    public void RefreshMaxPercentageAttribute(string attributeTextId, double toValue)
    {
        ui.AttributeText.SetTextID(attributeTextId);
        ui.FromValue_MyText.SetText("");
        ui.ToValue_MyText.SetText("");
        ui.Arrow.gameObject.SetActive(false);
        ui.MaxValue.SetText(UnitUtils.ConvertCurrencyFormatDynamic(toValue * 100, false, true) + "%");
    }


    /// <summary>
    /// The stored flag gates PlayAnim and starts out false.
    /// </summary>
    public void SetAnimState(bool delayToPlay)
    {
        this.isDelayToPlay = delayToPlay;
    }

    public void PlayAnim(Spine.AnimationState.TrackEntryEventDelegate callback)
    {
        if (!isDelayToPlay)
            return;

        if (!ui.UpAnim.gameObject.activeSelf)
        {
            ui.UpAnim.gameObject.SetActive(true);
        }

        // Turning the bone followers on makes both value texts track the animation's bones while
        // it plays.
        ui.FromValue_BoneFollowerGraphic.enabled = true;
        ui.ToValue_BoneFollowerGraphic.enabled = true;
        // The animation plays once on track 0; callback receives the Spine events of this playback
        // only.
        var obj = ui.UpAnim.AnimationState.SetAnimation(0, "start", false);
        obj.Event += callback;
    }
}
