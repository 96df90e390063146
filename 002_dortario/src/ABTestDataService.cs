/*
 * Stores and queries A/B parameters in the ABTestData passed to the constructor, keyed by
 * parameter name, and keeps the fetch state in PlayerPrefs under "ABTestGetState". It also builds
 * the A/B value string used as a tracking super property and pushes the same value to the native
 * side.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Dortario.PB;
using UnityEngine;

public class ABTestDataService
{
    private ABTestData data;
    public ABTestDataService(ABTestData d)
    {
        data = d;
    }
    public bool HasGetABTestParams()
    {
        // The stored value is 0 when never set, 1 after success and 2 after failure, so any
        // reported attempt, successful or not, counts as got.
        return PlayerPrefs.GetInt("ABTestGetState", 0) != 0;
    }
    public void SetABTestGetState(bool isSuccess)
    {
        GameEntity.NativeCtrl.SetUserABTestGetState(isSuccess);
        PlayerPrefs.SetInt("ABTestGetState", isSuccess ? 1 : 2);
    }
    //保存一个ABTestParam
    public void SaveABTestParam(ABTestParameter_Json param)
    {
        string currKey = param.params_name;
        if (string.IsNullOrEmpty(currKey))
        {
            return;
        }

        // Overwrites any earlier entry under the same name; parameters with an empty name are
        // dropped.
        data.ABTestParams[currKey] = param.ToABTestParameter();
    }
    public ABTestGroup GetABTestGroupByKey(string key)
    {
        if (data.ABTestParams.ContainsKey(key))
        {
            string value = data.ABTestParams[key].Value; ;
            // As in GetGroup, only "b" is B; any other value, including null, is Base.
            if (!"b".Equals(value))
            {
                return ABTestGroup.Base;
            }
            else
            {
                return ABTestGroup.B;
            }
        }
        return ABTestGroup.Base;
    }
    public bool IsABTestParamExist(string key)
    {
        return data.ABTestParams.ContainsKey(key);
    }
    public bool IsGroupB(string key)
    {
        return this.GetABTestGroupByKey(key) == ABTestGroup.B;
    }
    //计算和设置ThinkingAnalytics的超级属性的值
    public string GetThinkingAnalysticSuperPropertiesValue(bool containOldABTest,bool containNewABTest)
    {
        StringBuilder sb = new StringBuilder();
        //1.FireBase的AB测
        if (containNewABTest)
        {
            string fireBaseValue = GameEntity.NativeCtrl.GetFireBaseABTestValue();
            // Exactly "b" from the native side maps to "252-a"; anything else, including null,
            // stays "252-base".
            string resultValue = "252-base";
            if ("b".Equals(fireBaseValue))
            {
                resultValue = "252-a";
            }
            GameEntity.NativeCtrl.SetABTestValue(resultValue);
            sb.Append(resultValue);
        }
        

        //移除多余的StringBuilder中多余的","
        if (sb.Length > 0)
        {
            if (sb[sb.Length - 1] == ',')
            {
                sb.Remove(sb.Length - 1, 1);
            }
        }
        return sb.ToString();
    }


}
