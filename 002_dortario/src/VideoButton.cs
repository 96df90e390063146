/*
 * Drives a rewarded-video button that shows one of two areas. If the backpack holds skip-ad
 * tickets, it shows a use-ticket area; otherwise it shows a watch-ad area, which is swapped for a
 * loading panel until the ad controller reports a reward ad ready. Awake caches components and the
 * starting text colors, subscribes UpdateView to the ad-loaded and ticket-change events (removed
 * in OnDestroy), and wires the click handler. A click fires a click event and asks the ad
 * controller to show a reward, with the stored action run through the video callback. Enabling the
 * button sends a show report and refreshes the view.
 */
using System;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class VideoButton : MonoBehaviour
{
    [SerializeField]
    private ButtonPress button;

    [SerializeField]
    private MyText descText;

    [SerializeField]
    private MyText ticketText;

    [SerializeField]
    private GameObject loadingPanel;
    private GameObject loading;
    [SerializeField]
    private Image imgAd;

    [SerializeField]
    private Image imgAdTicket;

    [SerializeField]
    private GameObject watchAdArea;

    [SerializeField]
    private GameObject UseTicketArea;

    private Text2DOutline descOutline;

    private Text2DOutline ticketOutline;

    private Action clickAction;

    private bool isLoading;

    [Header("埋点视频类型")]
    [SerializeField]
    private ETVideoType _videoType;

    /// <summary>
    /// Captured in Awake from descText and its outline, falling back to white when there is no
    /// outline. The Reset methods apply these values to both texts.
    /// </summary>
    private Color color_Text;

    private Color color_Text2DOutline;

    private void Awake()
    {
        loading = loadingPanel.transform.GetChild(0).gameObject;
        descOutline = descText.GetComponent<Text2DOutline>();
        ticketOutline = ticketText.GetComponent<Text2DOutline>();
        color_Text = descText.color;
        color_Text2DOutline = descOutline?.OutlineColor ?? Color.white;
        GameEntity.EventCtrl.AddListener(GameEventDefines.Event_AD_Is_Loaded, UpdateView);
        GameEntity.EventCtrl.AddListener(GameEventDefines.Event_SkipADTicket_Change, UpdateView);
        button.AddListener(OnClickBtn);
    }

    private void OnDestroy()
    {
        GameEntity.EventCtrl.RemoveListener(GameEventDefines.Event_AD_Is_Loaded, UpdateView);
        GameEntity.EventCtrl.RemoveListener(GameEventDefines.Event_SkipADTicket_Change, UpdateView);
    }

    private void OnEnable()
    {
        ShowReport();
        UpdateView();
    }

    private void UpdateView(BaseEventArgs args = null)
    {
        // A ticket count above zero takes priority over ad readiness, and the early return leaves
        // isLoading at its last value.
        if (GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.SkipADTicket, true) > 0)
        {
            UseTicketArea.SetActive(true);
            watchAdArea.SetActive(false);
            loadingPanel.SetActive(false);
            return;
        }

        UseTicketArea.SetActive(false);
        // True while no reward ad is ready. OnClickBtn reports this value with the click event.
        isLoading = !GameEntity.AdsCtrl.IsReadyReward();
        loadingPanel.SetActive(isLoading);
        watchAdArea.SetActive(!isLoading);
    }

    void ShowReport()
    {
        if (_videoType == ETVideoType.None)
        {
            return;
        }
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Event_ADBtn_Show, (int)_videoType));
    }

    public void SetEnable(bool enable)
    {
        button.SetEnable(enable);
    }

    /// <summary>
    /// Stores a single action and replaces any earlier one. It runs from the ad callback, not on
    /// the raw click.
    /// </summary>
    public void AddListener(Action clickAction)
    {
        this.clickAction = clickAction;
    }

    /// <summary>
    /// Removes every button listener, including OnClickBtn added in Awake, so clicks then skip both
    /// the ad flow and the click report.
    /// </summary>
    public void OverrideListener(Action clickAction)
    {
        button.RemoveAllListeners();
        button.AddListener(clickAction);

    }

    /// <summary>
    /// Both texts get the same label, so whichever area is showing reads the same. isStaticText is
    /// cleared before the text is set.
    /// </summary>
    public void SetButtonText(string text)
    {
        descText.isStaticText = false;
        ticketText.isStaticText = false;
        descText.SetText(text);
        ticketText.SetText(text);
    }

    public void SetButtonTextID(string textID, params object[] args)
    {
        descText.isStaticText = false;
        ticketText.isStaticText = false;
        descText.SetTextID(textID, args);
        ticketText.SetTextID(textID, args);
    }

    public void SetVideoType(ETVideoType videoType)
    {
        // OnEnable skips the show report while the type is None. So changing from None to a real
        // type on an active object sends that missed report; later changes do not.
        ETVideoType oldType = _videoType;
        _videoType = videoType;

        // 首次设置类型
        if (oldType == ETVideoType.None && _videoType != ETVideoType.None && gameObject.activeInHierarchy)
        {
            ShowReport();
        }
    }

    public void SetGray(bool isGray)
    {
        button.SetGray(isGray);
    }

    public void SetColor(ButtonColor color)
    {
        UIHelper.SetBtnToColor(button, color);
    }

    public void SetTextColor(Color color)
    {
        descText.color = color;
        ticketText.color = color;
    }

    public void SetText2DOutlineColor(Color color)
    {
        if (descOutline != null)
        {
            descOutline.OutlineColor = color;
        }

        if (ticketOutline != null)
        {
            ticketOutline.OutlineColor = color;
        }
    }

    public void ResetTextColor()
    {
        descText.color = color_Text;
        ticketText.color = color_Text;
    }

    public void ResetText2DOutLineColor()
    {
        if (descOutline != null)
        {
            descOutline.OutlineColor = color_Text2DOutline;
        }

        if (ticketOutline != null)
        {
            ticketOutline.OutlineColor = color_Text2DOutline;
        }
    }

    private void OnClickBtn()
    {
        if (_videoType == ETVideoType.None)
        {
            Debug.LogError($"VideoButton的_videoType未初始化:");
            return;
        }
        // The third argument is "true" when an ad was ready at the last refresh and "false" while
        // the button was loading.
        GameEntity.EventCtrl.TriggerEvent(
            GameEventArgsPool.Args2(GameEventDefines.Event_ADBtn_Click, (int)_videoType, isLoading ? "false" : "true"));

        GameEntity.AdsCtrl.ShowReward(_videoType, new VideoCallBacks(new VideoCallBack(() => { clickAction?.Invoke(); })));
    }
}
