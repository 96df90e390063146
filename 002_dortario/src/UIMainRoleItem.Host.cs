/*
 * Builds the role button: it wires clicks, wakes the shared player portrait, draws the state and
 * registers the portrait as a fly-animation target.
 */
using Dortario.Framework;
using ET;
using UnityEngine;

public partial class UIMainRoleItem : UIElement
{
    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
        // The portrait is awaited before its click action is set and before UpdateUI reads it.
        await commonPlayerItem.Awake(ui.CommonPlayerItem.gameObject, this);
        commonPlayerItem.SetOnClickAction(OnClick);
        UpdateUI();
        SetAnimTarget();
    }
    
    protected override void OnDestroy()
    {
        commonPlayerItem.Destroy();
    }

    private void SetAnimTarget()
    {
        // Every prop of the RolePiece type flies to the portrait.
        var itemIds = GamePropCfgHelper.GetPropsByGamePropsType(GamePropsTypeEnum.RolePiece);
        foreach (var itemId in itemIds)
        {
            GameEntity.FlyAnim.SetAnimTarget(itemId, commonPlayerItem.transform);
        }
    }
}
