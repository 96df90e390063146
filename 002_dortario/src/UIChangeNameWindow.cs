/*
 * Rename window. It shows the free confirm button if the player has never changed name, and
 * otherwise the diamond button with its configured cost. Both paths send the input text to
 * TryChangeName and close on success. The diamond path first checks the balance, raises a
 * not-enough event and stops if the player is short, and deducts diamonds only after the rename is
 * accepted.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(139)]
public class UIChangeNameWindow: UIWindow
{
    [UIViewBindingAttribute]
    private uiUIChangeNameWindow ui;

    protected override async ETTask OnAwake()
    {
	    ui.btnConfirm_free.AddListener(BtnComfirm_free);
	    ui.btnConfirm_diamond.AddListener(BtnComfirm_diamond);
	    ui.btnClose.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
	    
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
	    ui.InputFieldName_InputField.text = string.Empty;
	    UpdateView();
    }

    void UpdateView()
    {
	    bool isNeverChangeName = PlayerCfgHelper.IsPlayerNeverChangeName();
	    ui.btnConfirm_free.SetActive(isNeverChangeName);
	    ui.btnConfirm_diamond.SetActive(!isNeverChangeName);

	    ui.txtChangeNameCost.SetCurrencyCountText(NormalCfgHelper.Data.ChangeNameCostDiamond);
    }
    
    void BtnComfirm_free()
    {
	    ConfirmFreeAsync().Coroutine();
    }
    
    void BtnComfirm_diamond()
    {
	    ConfirmDiamondAsync().Coroutine();
    }
    
    async ETTask ConfirmFreeAsync()
    {
	    bool result = await GameEntity.Player.TryChangeName(ui.InputFieldName_InputField.text);
	    if (result)
	    {
		    ToCloseWindow();
	    }
    }
    
    async ETTask ConfirmDiamondAsync()
    {
	    double cost = NormalCfgHelper.Data.ChangeNameCostDiamond;
	    if (!GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, cost))
	    {
		    // Stops before any request is sent, passing the required cost with the event.
		    GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_GamePropsNotEnough", 2, cost));
		    return;
	    }
	    bool result = await GameEntity.Player.TryChangeName(ui.InputFieldName_InputField.text);
	    if (result)
	    {
		    // Charging after success means a rejected name costs nothing.
		    GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, cost);
		    ToCloseWindow();
	    }
    }
}
