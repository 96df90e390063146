/*
 * JSON shapes for an A/B test group and its parameters as parsed by ABTestCtrl, plus a copy into
 * the stored ABTestParameter. GetGroup is case-sensitive: only a value of exactly "b" is group B,
 * so "B" or null is Base.
 */
using System;
using System.Collections.Generic;
using Dortario.PB;

[Serializable]
public class ABTestParameterArray_Json
{
    public int test_id;
    public string variant_code;
    /// <summary>
    /// The @ lets the field use the keyword params as its name, matching the JSON key.
    /// </summary>
    public List<ABTestParameter_Json> @params;
    public ABTestParameterArray_Json()
    {

    }
}
[Serializable]
public class ABTestParameter_Json
{
    public int test_id;
    public string variant_code;
    public string params_name;
    public string value;
    public string variant_name;
    public int ratio;
    public ABTestGroup GetGroup()
    {
        return value == "b" ? ABTestGroup.B : ABTestGroup.Base;
           
    }
}
//Json类负责字段的相互转换, 不负责数据保存
public static class ABTestParameter_JsonExtension
{
    public static ABTestParameter ToABTestParameter(this ABTestParameter_Json aBTestParameter_Json)
    {
        return new ABTestParameter()
        {
            TestId = aBTestParameter_Json.test_id,
            VariantCode = aBTestParameter_Json.variant_code,
            ParamsName = aBTestParameter_Json.params_name,
            Value = aBTestParameter_Json.value,
            VariantName = aBTestParameter_Json.variant_name,
            Ratio = aBTestParameter_Json.ratio
        };
    }
}
