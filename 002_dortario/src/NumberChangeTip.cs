/*
 * Shows a short floating value label, optionally with a weight or strength icon, that pops up with
 * a grow-and-rise tween each time a value is set. OnAwake caches the child panel, the text and the
 * optional icons, and fixes the follow rect size. ShowValue then sets the text, colour and icon
 * visibility before restarting the animation. Leaving the screen view only disables the text and
 * icon components and does not deactivate their objects.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class NumberChangeTip : AutoFollowEntity
{
    /// <summary>
    /// Default green text colour, applied once in OnAwake; the three-argument ShowValue overwrites
    /// it and the one-argument overload does not restore it.
    /// </summary>
    private readonly Color NumberChangeTipDefaultColor = new Color(0.12941177f, 0.81960785f, 0.22352941f, 1f);

    RectTransform animTrans;
    Text changedValueTxt;
    Image weightIcon;
    Image strengthIcon;
    protected override void OnAwake()
    {
        animTrans = transform.Find("panel").GetComponent<RectTransform>();
        changedValueTxt = transform.Find("panel/changedValue").GetComponent<Text>();
        changedValueTxt.color = NumberChangeTipDefaultColor;
        // The icon children are optional, so a missing child leaves the field null; every later
        // use checks for null.
        weightIcon = transform.Find("panel/weight")?.GetComponent<Image>();
        strengthIcon = transform.Find("panel/strength")?.GetComponent<Image>();

        RectSize = new Vector2(180, 60);
        AnchorPos = new Vector2(0.5f, 0.5f);
    }
    protected override void OnInScreenView()
    {
        changedValueTxt.enabled = true;
        if (weightIcon != null) weightIcon.enabled = true;
        if (strengthIcon != null) strengthIcon.enabled = true;
    }

    protected override void OnOutScreenView()
    {
        changedValueTxt.enabled = false;
        if (weightIcon != null) weightIcon.enabled = false;
        if (strengthIcon != null) strengthIcon.enabled = false;
    }

    public void ShowValue(string changedValue)
    {
        changedValueTxt.text = changedValue;
        weightIcon?.gameObject.SetActive(false);
        strengthIcon?.gameObject.SetActive(false);
        ShowAnim();
    }

    public void ShowValue(string changedValue, Color setColor, int iconType)
    {
        changedValueTxt.color = setColor;
        changedValueTxt.text = changedValue;
        // iconType 1 shows only the weight icon, 2 shows only the strength icon, and any other
        // value hides both.
        weightIcon?.gameObject.SetActive(iconType == 1);//显示重量图标
        strengthIcon?.gameObject.SetActive(iconType == 2);//显示体力图标
        ShowAnim();
    }

    void ShowAnim()
    {
        if (animTrans != null)
        {
            // Resets the panel to a fixed start pose at 40% scale and y = -50; over 0.8 s it rises
            // to y = 10 and grows to full size.
            animTrans.localPosition= new Vector3(42.2f,-50 ,0);
            animTrans.localScale= Vector3.one * 0.4f;
            // Killing the panel's tweens first lets a repeated ShowValue restart from the reset
            // pose instead of stacking a new move and scale on the old ones.
            animTrans.DOKill();
            animTrans.DOLocalMoveY(10, 0.8f).SetEase(Ease.OutQuart);
            animTrans.DOScale(1, 0.8f).SetEase(Ease.OutQuart);
        }
    }
}
