/*
 * Loads A/B test parameters at startup and keeps the user's IAP value type in step with native
 * attribution. InitCtrl reads the native A/B value, parses the parameter string held by
 * ABTestParamsGetHelper, caches the data-table group and asks the native side whether the user is
 * a US user. It then schedules two delays: a re-fetch and re-save of parameters after 15 seconds,
 * and an attribution check after 10. Saved parameters and the IAP value type live in
 * GameEntity.DataCtrl, and each real change raises an event for listeners. IsIAPABTestValueCanUse
 * changes only through SetIAPABTestValueCanUse.
 */
using Dortario.Framework;
using Dortario.PB;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ABTestCtrl : BaseCtrl
{
    private const float DelayRegetABTestValueSeconds = 15f;
    private const float DelayGetUserValueTypeSeconds = 10.0f;
    public static bool IsDataTableABTest {get; private set;}
    string firebaseABTestValue;
    public bool IsUSUser { get; set; } = false;
    public bool IsIAPABTestValueCanUse { get; private set; } = true;
    public override void InitCtrl()
    {
        firebaseABTestValue = GameEntity.NativeCtrl.GetFireBaseABTestValue();
        TrySaveABTestParams(ABTestParamsGetHelper.ABTestParams, firebaseABTestValue);
        //缓存是否是表格AB测实验组
        CachedIsDataTableABTest();
        GameEntity.NativeCtrl.CheckIfUserIsUSUser();
        // The native side's later answers: the A/B values again, the attribution's value type (game-long timers).
        GameEntity.TimerCtrl.Delay(DelayRegetABTestValueSeconds, GetAndSaveABTestParamsAgain, false);
        GameEntity.TimerCtrl.Delay(DelayGetUserValueTypeSeconds, TryGetAndChangeUserIAPValueType, false);
    }
    private void TrySaveABTestParams(string paramStr,string firebaseABTestValue)
    {
        Debug.Log("获取到的AB测参数字符串:" + paramStr);
        // An empty string returns before the fetch state and tracking properties are set; the
        // 15-second retry calls this again with the re-fetched string.
        if (string.IsNullOrEmpty(paramStr))
        {
            return;
        }
        try
        {
            
            // The string must be a top-level JSON array of groups; any other shape fails the parse
            // or the cast and lands in the catch.
            JArray array = (JArray) JsonConvert.DeserializeObject(paramStr);
            for (int i = 0; i < array.Count; i++)
            {
                var parameterArray = FullSerializerAPI.Deserialize<ABTestParameterArray_Json>(array[i].ToString());
                if (parameterArray.@params == null || parameterArray.@params.Count==0)
                {
                    continue;
                }
                // Only the first parameter of each group is kept, so a group holding two
                // parameters saves just the first.
                var param = parameterArray.@params[0];
                SaveABTestParam(param);
            }
        }catch(System.Exception e)
        {
            Debug.LogError("解析AB测试 错误"+e.Message);
        }

        // Reached after success and after a caught error alike, so the fetch state is reported as
        // successful either way, and parameters saved before an error stay saved.
        GameEntity.DataCtrl.ABTest.SetABTestGetState(true);

        GameEntity.EventTrackCtrl.SetSuperProperties_ABTest(true,true);
    }
    private void SaveABTestParam(ABTestParameter_Json param)
    {
        var groupByKey = GameEntity.DataCtrl.ABTest.GetABTestGroupByKey(param.params_name);
        var groupNet = param.GetGroup();
        // Saves only a new name or a changed group: a stored value moving from "c" to "d" is Base
        // to Base and is not re-saved, while "c" to "b" is.
        if(!GameEntity.DataCtrl.ABTest.IsABTestParamExist(param.params_name) || groupNet != groupByKey)
        {
            GameEntity.DataCtrl.ABTest.SaveABTestParam(param);
            
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2(GameEventDefines.ABTest_ParameterSaved, param.params_name,groupNet));
        }
    }
    private void CachedIsDataTableABTest()
    {
        IsDataTableABTest = ABTestCfgHelper.GetDataTableABTestGroup() == ABTestGroup.B;
    }
    private void GetAndSaveABTestParamsAgain()
    {
        ABTestParamsGetHelper.GetHwABTestValue();
        TrySaveABTestParams(ABTestParamsGetHelper.ABTestParams, firebaseABTestValue);
    }
    public void TryGetAndChangeUserIAPValueType()
    {
        // High is final: once set, attribution is no longer read.
        if (GameEntity.DataCtrl.PlayerData.GetUserIAPValueType() == UserIAPValueType.High)
        {
            return;
        }

        var hw_Attribution = GameEntity.NativeCtrl.GetHwAttributionValue();
        if (string.IsNullOrEmpty(hw_Attribution))
        {
            return;
        }
        // An attribution of exactly "1" gives High; any other non-empty string gives Low.
        UserIAPValueType aBTest = hw_Attribution == "1" ? UserIAPValueType.High : UserIAPValueType.Low;
        ChangeUserIAPValueType(aBTest);
    }
    public void ChangeUserIAPValueType(UserIAPValueType newType)
    {
        // Equal types return early, so the change event fires only on a real change.
        if (GameEntity.DataCtrl.PlayerData.GetUserIAPValueType() == newType)
        {
            return;
        }
        GameEntity.DataCtrl.PlayerData.SetUserIAPValueType(newType);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_UserIAPValueType_Change);
    }


    //打开窗口后不再能使用 IAP的ABTest结果
    public void SetIAPABTestValueCanUse(bool isCanUse)
    {
        this.IsIAPABTestValueCanUse = isCanUse;
    }
}
