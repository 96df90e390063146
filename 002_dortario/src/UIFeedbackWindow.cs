/*
 * Sends the player's typed feedback as a UTF-8 JSON POST to the configured feedback URL, then
 * enforces a 60-second cooldown. m_CanPost gates each post. It is cleared when a request starts
 * and set again at once on failure. After a success, a one-second repeating timer counts
 * m_CheckTimer down from 60 and sets m_CanPost again when the count reaches 0. A separate
 * input-field listener keeps a remaining-characters label updated.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Text;
using Dortario.Framework;
using Google.Protobuf.WellKnownTypes;
using System;
using ET;

[UIWindowConfigBinding((int)UIWindowEnum.UIFeedbackWindow)]
public class UIFeedbackWindow:UIWindow
{
    [UIViewBinding]
    private uiUIFeedbackWindow ui;
    /// <summary>
    /// True when a post may start; false while a request is in flight and during the cooldown that
    /// follows a success.
    /// </summary>
    private bool m_CanPost = true;
    private const float m_PostInterval = 60f;
    private const float m_CheckInterval = 1f;
    /// <summary>
    /// Seconds left in the cooldown, from 60 down to 0; PostFeedback also shows this value in the
    /// wait tip.
    /// </summary>
    private float m_CheckTimer = 0f;
    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.onClick.AddListener(ToCloseWindow);
        ui.Post_Button.onClick.AddListener(PostFeedback);
        // Calls CheckPostInterval every m_CheckInterval (1) seconds, and the first interval is 0.
        GameEntity.TimerCtrl.AddTimer(nameof(m_PostInterval), m_CheckInterval, -1, CheckPostInterval,firstInterval: 0);
        ui.InputField_InputField.onValueChanged.AddListener(InputFieldValueChanged);
    }
    protected override void OnDestroy()
    {
        ui.CloseBtn.onClick.RemoveAllListeners();
        ui.Post_Button.onClick.RemoveAllListeners();
    }
    void PostFeedback()
    {
        // Only a completely empty field is rejected here; text made only of spaces still gets
        // posted.
        if(ui.InputField_InputField.text==string.Empty)
        {
            GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("UIFeedbackWindow_6"));
            return;
        }
        if(m_CanPost)
        {
            // The request is started without awaiting; its reply shows the tip, and only a success
            // clears the input and starts the 60-second cooldown.
            PostFeedbackAsync().Coroutine();
        }
        else
        {
            // The tip is formatted with the seconds still left; for example, 37 seconds after a
            // success the remaining count is 23.
            GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("UIFeedbackWindow_3",m_CheckTimer));
        }
    }
    async ETTask PostFeedbackAsync()
    {
        // Cleared before the await, so a second tap while the request is pending goes to the
        // wait-tip branch instead of starting another post.
        m_CanPost = false;
        var feedback = new Feedback
        {
            CurrentScene = TerrainCfgHelper.GetTerrainCfg(GameEntity.Terrain.CurrentTerrainId).SceneName,
            FeedbackStr = ui.InputField_InputField.text,
        };
        byte[] jsonToSend = System.Text.Encoding.UTF8.GetBytes(Feedback.Generate(feedback));
        var url = NormalCfgHelper.Data.FeedbackAPI;
        UnityWebRequest request = new UnityWebRequest(url, "POST");
        request.uploadHandler = new UploadHandlerRaw(jsonToSend);
        request.downloadHandler = new DownloadHandlerBuffer();
        request.SetRequestHeader("Content-Type", "application/json");
        await request.SendWebRequest();

        // Only connection errors and protocol errors count as failure; any other result goes to
        // the success branch.
        if (request.result == UnityWebRequest.Result.ConnectionError || request.result == UnityWebRequest.Result.ProtocolError)
        {
            Debug.LogError("Error: " + request.error);
            OnPostFailure();
        }
        else
        {
            Debug.Log("Response: " + request.downloadHandler.text);
            OnPostSuccess();
        }
    }
    /// <summary>
    /// Reopens posting at once, with no cooldown, and leaves the typed text in place so the same
    /// feedback can be sent again.
    /// </summary>
    void OnPostFailure()
    {
        GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("UIFeedbackWindow_5"));
        m_CanPost = true;
    }
    void OnPostSuccess()
    {
        GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("UIFeedbackWindow_4"));
        ui.InputField_InputField.text = string.Empty;
        // Starts the cooldown; m_CanPost stays false until CheckPostInterval counts this value
        // down to 0.
        m_CheckTimer = m_PostInterval;
    }
    /// <summary>
    /// Example: after a success m_CheckTimer is 60, and each tick subtracts 1. On the 60th tick it
    /// reaches 0 and m_CanPost becomes true. Later ticks return early, so the value stays at 0.
    /// </summary>
    void CheckPostInterval()
    {
        if(m_CheckTimer<=0)
        {
            return;
        }
        m_CheckTimer -= 1;
        if(m_CheckTimer<=0)
        {
            m_CanPost = true;
        }
    }
    void InputFieldValueChanged(string arg0)
    {
        if(arg0.Length==0)
        {
            ui.CharacterLimit.SetActive(false);
            return;
        }
        ui.CharacterLimit.SetActive(true);
        // Example: with a character limit of 200 and 150 characters typed, countRemain is 50. The
        // label uses the first color only when countRemain is exactly 0.
        var countRemain = ui.InputField_InputField.characterLimit - arg0.Length;
        ui.CharacterLimit.color = ColorUtils.HexToColor(countRemain==0?"FF5949":"B98D5A");
        ui.CharacterLimit.SetTextID("UIFeedbackWindow_7",countRemain);
    }
}
