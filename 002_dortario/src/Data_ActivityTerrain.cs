/*
 * Parses one activity definition row of thirty-seven columns into ids, display strings, resource
 * paths, enum lists and a few limits. A single cursor reads the cells in the constructor's order,
 * which differs from the order the fields are declared in. Enum columns go through ParseEnum and
 * ParseEnumArray, and list columns through ParseStringArray.
 */
using Dortario.Framework;
using UnityEngine;

//ActivityTerrain实体
public class Data_ActivityTerrain
{
    //ID
    public int ActTerrainID;
    //活动名
    public string ActTerrainName;
    //活动说明
    public string ActTerrainDesc;
    //里程碑节点提示
    public string ActMilestoneNodeTips;
    //活动入口banner路径
    public string ActTerrainBanner;
    //预告界面banner路径
    public string ForecastBanner;
    //对应的里程碑ID
    public int ActMilestoneID;
    //升级道具ID
    public int UpgradePropId;
    //招募许可证道具ID
    public int DrawCoinPropId;
    //开放系统
    public Dortario.PB.SystemIDEnum[] OpenSystemIDEnums;
    //商店页签ID
    public StorePageEnum StorePageId;
    //广告角色ID
    public int ADRoleId;
    //任务2的图片路径
    public string TaskIconPath_update_device;
    /// <summary>
    /// The second task icon path is read at index 13, right after the first at index 12.
    /// </summary>
    public string TaskIconPath_device_renovate;
    //活动内里程碑点图标路径
    public string MilestonePointIconPath;
    //活动内里程碑专属货币-设备零件
    public string DevicePieceIconPath;
    //活动内里程碑专属货币-请示券
    public string ManagerPieceIconPath;
    //储存罐图标路径
    public string SavingPotEntranceIconPath;
    //支付标签-宝箱的标签
    public string[] StoreChestPayTag;
    //支付标签-易耗品道具的标签
    public string[] StoreUpgradePropPayTag;
    //支付标签-商城稀有道具的标签
    public string[] StoreDrawCoinPropPayTag;
    //入口图标
    public string EntryIcon;
    //入口界面动画名字
    public string EntrySpine;
    //活动进度条
    public int ProgressBarType;
    //进度条颜色
    public string ProgressBarColor;
    //Token的图标
    public string TokenIconPath;
    //免费Token
    public string BigFreeTokenIcon;
    //猪动画名字
    public string PigSpineName;
    //经理人获取指引
    public int MgrGetWay;
    //里程碑专属货币
    public CurrencyUIEnum[] CurrencyUIs;
    //活动里程碑名称
    public string MilestoneName;
    //进阶系统的氛围语言
    public string UpgradePhaseTips;
    //活动储存罐的提示图1
    public string ActSavingPotTipsImg1;
    //活动储存罐的提示图2
    public string ActSavingPotTipsImg2;
    //活动储存罐的提示图3
    public string ActSavingPotTipsImg3;
    //活动商店每日免费道具领取上限
    public int StoreFreePropADUplimit;
    //是否显示这个小精灵
    public bool  IsGoblinLeft;

    public Data_ActivityTerrain(string[] dataStrs)
    {
	    // The reads below set the column order, not the field declarations; each read takes the
	    // next cell, so removing one shifts every later field.
	    int index = 0;               
	    ActTerrainID = dataStrs[index++].ParseInt();
	    ActTerrainName = dataStrs[index++].ParseString();
	    ActTerrainDesc = dataStrs[index++].ParseString();
	    ActMilestoneNodeTips = dataStrs[index++].ParseString();
	    ActTerrainBanner = dataStrs[index++].ParseString();
	    ForecastBanner = dataStrs[index++].ParseString();
	    // Indices 6 to 8 are the milestone id and two item ids, all ints.
	    ActMilestoneID = dataStrs[index++].ParseInt();
	    UpgradePropId = dataStrs[index++].ParseInt();
	    DrawCoinPropId = dataStrs[index++].ParseInt();
	    // At index 9, one cell yields an array of SystemIDEnum values, followed at index 10 by a
	    // single StorePageEnum.
	    OpenSystemIDEnums = dataStrs[index++].ParseEnumArray<Dortario.PB.SystemIDEnum>();
        StorePageId = dataStrs[index++].ParseEnum<StorePageEnum>();
        ADRoleId = dataStrs[index++].ParseInt();
        TaskIconPath_update_device = dataStrs[index++].ParseString();
        TaskIconPath_device_renovate = dataStrs[index++].ParseString();
        MilestonePointIconPath = dataStrs[index++].ParseString();
        DevicePieceIconPath = dataStrs[index++].ParseString();
        ManagerPieceIconPath = dataStrs[index++].ParseString();
        // Indices 17 to 19 are three pay-tag lists, each a string array from one cell.
        StoreChestPayTag = dataStrs[index++].ParseStringArray();
        StoreUpgradePropPayTag = dataStrs[index++].ParseStringArray();
        StoreDrawCoinPropPayTag = dataStrs[index++].ParseStringArray();
        EntryIcon = dataStrs[index++].ParseString();
        EntrySpine = dataStrs[index++].ParseString();
        ProgressBarType = dataStrs[index++].ParseInt();
        ProgressBarColor = dataStrs[index++].ParseString();
        // Read at index 24, after ProgressBarColor, even though it is declared earlier among the
        // icon paths.
        SavingPotEntranceIconPath = dataStrs[index++].ParseString();
        TokenIconPath = dataStrs[index++].ParseString();
        BigFreeTokenIcon = dataStrs[index++].ParseString();
        PigSpineName = dataStrs[index++].ParseString();
        MgrGetWay = dataStrs[index++].ParseInt();
        // At index 29, the currency display enums are parsed as an array from one cell.
        CurrencyUIs = dataStrs[index++].ParseEnumArray<CurrencyUIEnum>();
        MilestoneName = dataStrs[index++].ParseString();
        UpgradePhaseTips = dataStrs[index++].ParseString();
        // The three tip images are separate columns, indices 32 to 34, rather than one array.
        ActSavingPotTipsImg1 = dataStrs[index++].ParseString();
        ActSavingPotTipsImg2 = dataStrs[index++].ParseString();
        ActSavingPotTipsImg3 = dataStrs[index++].ParseString();
        StoreFreePropADUplimit = dataStrs[index++].ParseInt();
        // This is the last read, at index 36, so a row needs at least thirty-seven cells.
        IsGoblinLeft = dataStrs[index++].ParseBool();
    }
}
