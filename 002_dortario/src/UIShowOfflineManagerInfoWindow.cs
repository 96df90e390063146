/*
 * Shows a manager's description in a speech bubble placed over a 3D world position. InitView takes
 * the text from the coach config by id, converts the world position into UI camera space and lifts
 * the bubble 1.2 units above it.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIShowOfflineManagerInfoWindow)]
public class UIShowOfflineManagerInfoWindow : UIWindow
{
    [UIViewBinding] private uiUIShowOfflineManagerInfoWindow ui;

    protected override async ETTask OnAwake()
    {

    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int managerId, Vector3 targetPos)
    {
        var desc = CoachCfgHelper.GetCoachCfg(managerId).desc;
        ui.txtDesc.SetTextID(desc);

        var posUi = GameEntity.UICtrl.WorldPos3dToUICameraWorldPos(targetPos);
        posUi.y += 1.2f;
        ui.imgBubble.transform.position = posUi;
    }
}
