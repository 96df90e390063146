/*
 * Shows a customer's morale as a coloured slider on a screen-following entity. InitView sets the
 * fill at once and SimulateValueChange tweens it. Both colour the fill green above half, yellow
 * above a fifth and red otherwise. Each OnInit pops the bar in from a tenth of its size. Off
 * screen only the inner node is deactivated, and the bar hides once the followed transform is gone
 * or inactive.
 */
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class MoraleBar : AutoFollowEntity
{
    private Transform node;
    private Slider slider;
    private Image imgFill;

    private readonly Color Color_Red = ColorUtils.HexToColor("FB3F26");
    private readonly Color Color_Yellow = ColorUtils.HexToColor("FFBA00");
    private readonly Color Color_Green = ColorUtils.HexToColor("57D835");

    /// <summary>
    /// The customer id passed to the latest InitView.
    /// </summary>
    public int UsingCustomerID { get; private set; }

    protected override void OnAwake()
    {
        node = transform.Find("Node");
        slider = node.Find("Slider").GetComponent<Slider>();
        imgFill = node.Find("Slider/#FillArea/Fill").GetComponent<Image>();
    }


    public void InitView(float maxValue, float curValue,int usingCustomerID)
    {
        UsingCustomerID = usingCustomerID;
        // For example, 30 of 100 gives 0.3, which shows yellow, and 120 of 100 clamps to 1. The
        // thresholds are strict, so exactly 0.5 is yellow and exactly 0.2 is red.
        var value = curValue / maxValue;
        value = Mathf.Clamp01(value);
        slider.value = value;
        if (value > 0.5f)
        {
            imgFill.SetColor(Color_Green);
        }
        else if (value > 0.2f)
        {
            imgFill.SetColor(Color_Yellow);
        }
        else
        {
            imgFill.SetColor(Color_Red);
        }
    }

    protected override void OnInScreenView()
    {
        node.SetActive(true);
    }

    protected override void OnOutScreenView()
    {
        node.SetActive(false);
    }

    protected override void OnInit()
    {
        transform.DOKill();
        transform.localScale = Vector3.one * 0.1f;
        transform.DOScale(1, 0.8f).SetEase(Ease.OutBack);
    }

    public void SimulateValueChange(float targetValue, float maxValue, float time)
    {
        var value = targetValue / maxValue;
        value = Mathf.Clamp01(value);

        // Recolouring on each tween step changes the colour as the fill crosses 0.5 or 0.2 during
        // the animation, not only at its end.
        slider.DOValue(value, time).OnUpdate(() =>
        {
            var curValue = slider.value;
            if (curValue > 0.5f)
            {
                imgFill.SetColor(Color_Green);
            }
            else if (curValue > 0.2f)
            {
                imgFill.SetColor(Color_Yellow);
            }
            else
            {
                imgFill.SetColor(Color_Red);
            }
        });
    }

    protected override void OnUpdate()
    {
        // Hides the bar when the followed transform is missing or its GameObject is deactivated.
        if (this._followTransform == null ||this._followTransform.gameObject.activeSelf == false)
        {
            this.Hide();
        }
    }
}
