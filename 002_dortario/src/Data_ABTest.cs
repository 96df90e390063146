/*
 * Holds one row of the A/B test config table. The constructor parses a parameter group name and
 * three flags (Android, iOS and data-table participation) from columns 0 to 3 of the given string
 * array.
 */
using Dortario.Framework;

public class Data_ABTest
{
    /// <summary>
    /// A/B测试参数组名
    /// </summary>
    public string ABparams_name; 
    public bool IsAndroidParticipate; 
    public bool IsIOSParticipate; 
    public bool IsDataTableABTest; 
    
    
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="dataStrs">数据字符数组</param>
    public Data_ABTest(string[] dataStrs)
    {
        this.ABparams_name = ConfigConvertExtend.ParseString(dataStrs[0]);
        this.IsAndroidParticipate = ConfigConvertExtend.ParseBool(dataStrs[1]);
        this.IsIOSParticipate = ConfigConvertExtend.ParseBool(dataStrs[2]);
        this.IsDataTableABTest = ConfigConvertExtend.ParseBool(dataStrs[3]);


    }
}
