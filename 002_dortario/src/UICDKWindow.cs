/*
 * Window for entering a redeem code. Typed text is stored only when editing ends, and the confirm
 * button sends that stored value to the redeem service. isProcessing blocks further submits until
 * the result returns, and the window closes only on success. Each show clears the field and
 * restores the placeholder, which selecting an empty field blanks through an EventTrigger added in
 * OnAwake.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.EventSystems;

[UIWindowConfigBinding(155)]
public class UICDKWindow: UIWindow
{
    [UIViewBindingAttribute]
    private uiUICDKWindow ui;

    private string CDKstring = string.Empty;
    private bool isProcessing;

    private bool isFirstTimeInput = false;

    private EventTrigger eventTrigger;

    protected override async ETTask OnAwake()
    {
	    ui.InputArea_InputField.onValueChanged.AddListener(OnInputValueChange);
	    ui.InputArea_InputField.onEndEdit.AddListener(OnInputEndEdit);

	    ui.BtnSure.AddListener(TryUseCDK);
	    ui.CloseBtn.onClick.AddListener(ToCloseWindow);
	    
	    RegisterEvent();
    }

    protected override void OnDestroy()
    {
	    ui.InputArea_InputField.onValueChanged.RemoveListener(OnInputValueChange);
	    ui.InputArea_InputField.onEndEdit.RemoveListener(OnInputEndEdit);
    }

    protected override ETTask OnBeforeShow(object[] args)
    {
	    ui.InputArea_InputField.text = string.Empty;
	    CDKstring = string.Empty;
	    // Restores placeholder text that CheckDefaultTextActive may have blanked during an earlier
	    // open.
	    ui.placeholder.SetTextID("RedeemCode_2");
	    
	    return base.OnBeforeShow(args);
    }

    void OnInputValueChange(string value)
    {
    }

    void OnInputEndEdit(string value)
    {
	    // The submitted code is this value, and each show resets it to empty.
	    CDKstring = value;
    }
    
    void RegisterEvent()
    {
	    eventTrigger = ui.InputArea_InputField.GetOrAddComponent<EventTrigger>("");
	    EventTrigger.Entry entry = new EventTrigger.Entry();
	    entry.eventID = EventTriggerType.Select;
	    entry.callback.AddListener(CheckDefaultTextActive);
	    eventTrigger.triggers.Add(entry);
    }
    
    void CheckDefaultTextActive(BaseEventData eventData)
    {
	    if (ui.InputArea_InputField.text == string.Empty)
	    {
		    ui.placeholder.SetText("");
	    }
    }

    void TryUseCDK()
    {
	    // Ignores taps while a request is pending, so a code cannot be sent twice at once.
	    if (isProcessing)
	    {
		    return;
	    }

	    isProcessing = true;

	    UseCDKAsync().Coroutine();
    }

    async ETTask UseCDKAsync()
    {
	    bool isSuccess = await GameEntity.RedeemCode.TryUseRedeemCode(CDKstring);

	    // Cleared before the result is checked, so after a failure the window stays open and
	    // another try is allowed.
	    isProcessing = false;
		
	    if (!isSuccess)
	    {
		    return;
	    }

	    ToCloseWindow();
    }
}
