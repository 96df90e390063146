/*
 * Asks the web service whether the named feature is switched on and returns that as a bool. A
 * failed request is logged and counts as off. Only status 1 on the first returned item counts as
 * on.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

/// <summary>
/// 控制各种feature开启管控的ctrl
/// </summary>
public class FeatureSwitchCtrl : BaseCtrl
{
    public override void InitCtrl()
    {

    }

    public async ETTask<bool> RequestFeatureSwitch(string featureName)
    {
        var (isOk, rsp, webErrorInfo) = await GameEntity.WebRequest.RequestRedeemCodeSwitch(featureName);
        bool result = false;
        if (!isOk)
        {
            Debug.LogError("Error when request feature switch state, " + webErrorInfo);
            return false;
        }
        
        if (rsp.Items[0].Status == 1)
        {
            result = true;
        }

        return result;
    }
}
