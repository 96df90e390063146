using Dortario.Framework;
using UnityEngine;

/// <summary>
/// 通用数值 config
/// Normal.xlsx
/// </summary>
public class Data_Normal 
{
    /// <summary>
    /// 全局固定参数数值类型，建议写标识，如：123_1000
    /// </summary>
    public int Id;
    /// <summary>
    /// 初始钻石数量
    /// </summary>
    public double DefaultDiamond;
    /// <summary>
    /// 基础移动速度
    /// </summary>
    public float SpeedMan;
    /// <summary>
    /// 离线可获取收益的时间段，单位：小时
    /// </summary>
    public int[] OfflineIncomeTimeRange;
    /// <summary>
    /// 离线收益比例
    /// </summary>
    public float OfflineIncomeScale;
    /// <summary>
    /// 离线升级道具比例
    /// </summary>
    public float OfflineUpgradePropScale;
    /// <summary>
    /// 跳过蓄力消耗钻石数
    /// </summary>
    public float TripleRevenueCostDiamond;
    /// <summary>
    /// 获得五星评价阈值
    /// </summary>
    public int PraiseGuideNum;
    /// <summary>
    /// 五星评价周期
    /// </summary>
    public int PraiseGuideCD;
    /// <summary>
     /// 接单时间
     /// </summary>
    public float OrderingDuration;
    /// <summary>
    /// 每5级 - 装备品质颜色值
    /// </summary>
    public string[] DeviceRankColors;
    /// <summary>
    /// 生产机最多工位数
    /// </summary>
    public int ProductionEmployeeCapacity;
    /// <summary>
    /// 单个产品制作周期
    /// </summary>
    public float ProductionDuration;
    /// <summary>
    /// 产品飞向布告牌动画持续时间
    /// </summary>
    public float FlyAnimtionDuration;
    /// <summary>
    /// 探索中生成小怪间隔
    /// </summary>
    public float SpawnMonsterInterval;
    /// <summary>
    /// 获得宝石道具的基础概率
    /// </summary>
    public float FeeBaseProbability;
    /// <summary>
    /// 获得宝石每层挂机时间增加概率
    /// </summary>
    public float FeeRate;
    /// <summary>
    /// 击杀小怪获得宝石比例系数
    /// </summary>
    public float MonsterDeathRewardRate;
    /// <summary>
    /// 战斗摄像机位置
    /// </summary>
    public Vector3 BattleCameraPos;
    /// <summary>
    /// 战斗摄像机大小
    /// </summary>
    public float BattleCameraSize;
    /// <summary>
    /// 背景滚动速度
    /// </summary>
    public float BattleBgRollSpeedDefault;
    /// <summary>
    /// 探索背景滚动速度
    /// </summary>
    public float BattleBgRollSpeedExplore;
    /// <summary>
    /// 生命值属性系数
    /// </summary>
    public float BattlePowerHPFactor;
    /// <summary>
    /// 攻击力属性系数
    /// </summary>
    public float BattlePowerATKFactor;
    /// <summary>
    /// 其他效因数合并后属性系数
    /// </summary>
    public float BattlePowerSpeAttrSumFactor;
    /// <summary>
    /// 探索和竞技场战斗回合上限
    /// </summary>
    public int ExploreAndArenaBattleMaxTurnLimit;
    /// <summary>
    /// 第一名1min收益
    /// </summary>
    public double Default1MinuteCoinRevenue;
    /// <summary>
    /// 玩家反馈问题的API（提交给第三方问题回馈平台）
    /// </summary>
    public string FeedbackAPI;
    /// <summary>
    /// 邮件物质市场转换折价率
    /// </summary>
    public int EmailRewardConvertCount;
    /// <summary>
    /// 满分产品收益加成
    /// </summary>
    public float PerfectProductIncomeMultiplier;
    /// <summary>
    /// 评价等级区间
    /// </summary>
    public float[] EvaluateSection;
    /// <summary>
    /// 商业礼包 - 累计总收益对应buff
    /// </summary>
    public int TotalRevenueChestId;
    /// <summary>
    /// 商业礼包 - 累计总收益buff效果
    /// </summary>
    public int TotalRevenueChestAddRevenuePercent;
    /// <summary>
    /// 钻石支付的双倍收益持续时间
    /// </summary>
    public float DoubleRevenuePayInDiamondDuration;
    /// <summary>
    /// BP低级VIP折扣系数
    /// </summary>
    public float BPLowVIPDiscount;
    /// <summary>
    /// BP高级VIP折扣系数
    /// </summary>
    public float BPHighVIPDiscount;
    /// <summary>
    /// 主角产品生产线工位上限升级装备收益比例提升
    /// </summary>
    public float MainActorLineRate;
    /// <summary>
    /// 广告生产线工位上限升级装备收益比例提升
    /// </summary>
    public float CommonActorLineRate;
    /// <summary>
    /// 探险生产线工位上限升级装备收益比例提升
    /// </summary>
    public float AdventureLineRate;
    /// <summary>
    /// 无限广告点击获得物质上限
    /// </summary>
    public int MonsterClickRewardUplimit;
    /// <summary>
    /// 第一次官僚系统赠送几个铲子
    /// </summary>
    public int ExploreUnlockGetShovelNum;
    /// <summary>
    /// 第一次机械系统赠送几个齿轮材料
    /// </summary>
    public int BluePrintUnlockGetGearMaterialNum;
    /// <summary>
    /// 地形升级价格系数
    /// </summary>
    public float TerrainUpgradeRatio;
    /// <summary>
    /// 钻石兑换物质汇率系数
    /// </summary>
    public float TerrainUpgradeDiamondExchangeCoinRatio;
    /// <summary>
    /// 开启后购入最高级商品（不填则开启所有）
    /// </summary>
    public int OpenHighestTerrainId;
    /// <summary>
    /// 钻石购买升级由道具价格（钻石）
    /// </summary>
    public double UpgradePropDiamondPrice;
    /// <summary>
    /// 营地场景 - 生产建筑单次制作时间区间
    /// </summary>
    public Vector2 ProcessingDurationCamp;
    /// <summary>
    /// 开服活动持续时间
    /// </summary>
    public float ActTerranOfflineMaxHours;
    /// <summary>
    /// 装备礼包档位不足商品校验 - 对应商品枚举
    /// </summary>
    public StoreProductEnum[] GearNoEnoughPaytags;
    /// <summary>
    /// 装备礼包档位不足商品校验 - 对应商品校验
    /// </summary>
    public int[][] GearNoEnoughConvertNums;
    /// <summary>
    /// discord
    /// </summary>
    public string DiscordUrlPath;
    /// <summary>
    /// 修改玩家昵称花费的钻石数
    /// </summary>
    public double ChangeNameCostDiamond;
    /// <summary>
    /// 投资商赠送玩家钻石数
    /// </summary>
    public int InvestorDiamond;
    /// <summary>
    /// 投资商购买商品赠送每周挑战赛积分值
    /// </summary>
    public int WeeklyRankPointFromInvestor;
    /// <summary>
    /// 禁止上榜时长
    /// </summary>
    public int SlotMacineRankProhibitTime;
    /// <summary>
    /// 邀请码兑
    /// </summary>
    public int RedeemCodeReqInterval;
    /// <summary>
    /// 每一个装备购买材料2消耗的物质数量
    /// </summary>
    public double FactorZ2BuyGearMaterial1;
    /// <summary>
    /// 解锁地牢双倍速地图ID
    /// </summary>
    public int[] DungeonSpeedx2UnlockTerrain;
    /// <summary>
    /// 成长礼包入口消失倒计时
    /// </summary>
    public float GrowthPackEntranceDisappearDelaySeconds;
    /// <summary>
    /// 七日目标持续天数
    /// </summary>
    public int SevenDayDuring;
    /// <summary>
    /// 组合建筑电梯等速度
    /// </summary>
    public float ElevatorDeviceSpeed;
    /// <summary>
    /// 主线任务展示数量
    /// </summary>
    public int MainTaskShowNum;
    /// <summary>
    /// 单个偏好需求表变更
    /// </summary>
    public float ProductPreferRatio;
    /// <summary>
    /// 单个偏好增加或减少需要的数量
    /// </summary>
    public int ProductPreferNeedNum;
    /// <summary>
    /// 订单产品变化需要持续时间
    /// </summary>
    public int ProductPreferDurationTime;
    /// <summary>
    /// 订单产品变化的CD时间
    /// </summary>
    public int ProductPreferCDTime;
    /// <summary>
    /// 装备替换界面、战斗界面，公用锦囊框上限数
    /// </summary>
    public int GearBackpackMaxNum;
    /// <summary>
    /// 展示角色缩放
    /// </summary>
    public float[] Act8RoleScale;
    /// <summary>
    /// 展示怪物缩放
    /// </summary>
    public float[] Act8MonsterScale;
    /// <summary>
    /// 见面会出现角色区域间隔
    /// </summary>
    public float[] Act8CreateRoleInterval;
    /// <summary>
    /// 新手系统奖励 不需要服务器校验
    /// </summary>
    public float GuideSystemShowTime;
    /// <summary>
    /// 自动建造时间
    /// </summary>
    public float AutoBuildTime;
    /// <summary>
    /// Constructor from data
    /// </summary>
    public Data_Normal(string[] dataStrs)
    {
        // Each field reads a fixed column index, 0 to 71, so a row needs at least 72 cells. Adding
        // a column in the middle of the sheet moves every later index.
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        // DefaultDiamond is read as a double although diamonds are whole counts elsewhere; keep
        // the sheet value integral.
        DefaultDiamond = ConfigConvertExtend.ParseDouble(dataStrs[1]);
        SpeedMan = ConfigConvertExtend.ParseFloat(dataStrs[2]);
        // By its comment this is a range in hours, normally two entries such as "0,8". Its callers
        // depend on how many entries there are.
        OfflineIncomeTimeRange = ConfigConvertExtend.ParseIntArray(dataStrs[3]);
        OfflineIncomeScale = ConfigConvertExtend.ParseFloat(dataStrs[4]);
        OfflineUpgradePropScale = ConfigConvertExtend.ParseFloat(dataStrs[5]);
        TripleRevenueCostDiamond = ConfigConvertExtend.ParseFloat(dataStrs[6]);
        PraiseGuideNum = ConfigConvertExtend.ParseInt(dataStrs[7]);
        PraiseGuideCD = ConfigConvertExtend.ParseInt(dataStrs[8]);
        OrderingDuration = ConfigConvertExtend.ParseFloat(dataStrs[9]);
        // One colour string for each five device levels, so entry i covers levels 5*i to 5*i+4.
        DeviceRankColors = ConfigConvertExtend.ParseStringArray(dataStrs[10]);
        ProductionEmployeeCapacity = ConfigConvertExtend.ParseInt(dataStrs[11]);
        ProductionDuration = ConfigConvertExtend.ParseFloat(dataStrs[12]);
        FlyAnimtionDuration = ConfigConvertExtend.ParseFloat(dataStrs[13]);
        SpawnMonsterInterval = ConfigConvertExtend.ParseFloat(dataStrs[14]);
        FeeBaseProbability = ConfigConvertExtend.ParseFloat(dataStrs[15]);
        FeeRate = ConfigConvertExtend.ParseFloat(dataStrs[16]);
        MonsterDeathRewardRate = ConfigConvertExtend.ParseFloat(dataStrs[17]);
        // ParseVector3 needs a cell that holds three numbers in the format ConfigConvertExtend
        // expects.
        BattleCameraPos = ConfigConvertExtend.ParseVector3(dataStrs[18]);
        BattleCameraSize = ConfigConvertExtend.ParseFloat(dataStrs[19]);
        BattleBgRollSpeedDefault = ConfigConvertExtend.ParseFloat(dataStrs[20]);
        BattleBgRollSpeedExplore = ConfigConvertExtend.ParseFloat(dataStrs[21]);
        BattlePowerHPFactor = ConfigConvertExtend.ParseFloat(dataStrs[22]);
        BattlePowerATKFactor = ConfigConvertExtend.ParseFloat(dataStrs[23]);
        BattlePowerSpeAttrSumFactor = ConfigConvertExtend.ParseFloat(dataStrs[24]);
        ExploreAndArenaBattleMaxTurnLimit = ConfigConvertExtend.ParseInt(dataStrs[25]);
        Default1MinuteCoinRevenue = ConfigConvertExtend.ParseDouble(dataStrs[26]);
        FeedbackAPI = ConfigConvertExtend.ParseString(dataStrs[27]);
        EmailRewardConvertCount = ConfigConvertExtend.ParseInt(dataStrs[28]);
        PerfectProductIncomeMultiplier = ConfigConvertExtend.ParseFloat(dataStrs[29]);
        // EvaluateSection holds the boundaries of the rating grades and should be sorted in
        // ascending order.
        EvaluateSection = ConfigConvertExtend.ParseFloatArray(dataStrs[30]);
        TotalRevenueChestId = ConfigConvertExtend.ParseInt(dataStrs[31]);
        // An int percentage, for example 20 meaning a 20% revenue boost from the chest buff.
        TotalRevenueChestAddRevenuePercent = ConfigConvertExtend.ParseInt(dataStrs[32]);
        DoubleRevenuePayInDiamondDuration = ConfigConvertExtend.ParseFloat(dataStrs[33]);
        // The BP discount factors are multipliers, for example 0.8 makes a price 80% of the
        // original.
        BPLowVIPDiscount = ConfigConvertExtend.ParseFloat(dataStrs[34]);
        BPHighVIPDiscount = ConfigConvertExtend.ParseFloat(dataStrs[35]);
        MainActorLineRate = ConfigConvertExtend.ParseFloat(dataStrs[36]);
        CommonActorLineRate = ConfigConvertExtend.ParseFloat(dataStrs[37]);
        AdventureLineRate = ConfigConvertExtend.ParseFloat(dataStrs[38]);
        MonsterClickRewardUplimit = ConfigConvertExtend.ParseInt(dataStrs[39]);
        ExploreUnlockGetShovelNum = ConfigConvertExtend.ParseInt(dataStrs[40]);
        BluePrintUnlockGetGearMaterialNum = ConfigConvertExtend.ParseInt(dataStrs[41]);
        TerrainUpgradeRatio = ConfigConvertExtend.ParseFloat(dataStrs[42]);
        TerrainUpgradeDiamondExchangeCoinRatio = ConfigConvertExtend.ParseFloat(dataStrs[43]);
        OpenHighestTerrainId = ConfigConvertExtend.ParseInt(dataStrs[44]);
        UpgradePropDiamondPrice = ConfigConvertExtend.ParseDouble(dataStrs[45]);
        // ProcessingDurationCamp packs a minimum and maximum duration into x and y.
        ProcessingDurationCamp = ConfigConvertExtend.ParseVector2(dataStrs[46]);
        ActTerranOfflineMaxHours = ConfigConvertExtend.ParseFloat(dataStrs[47]);
        // Each entry in column 48 must be a StoreProductEnum name, and the rows of column 49 are
        // matched to these entries by position.
        GearNoEnoughPaytags = ConfigConvertExtend.ParseEnumArray<StoreProductEnum>(dataStrs[48]);
        // A two-dimensional int array. Its row and column separators are set by ParseIntArray2D.
        GearNoEnoughConvertNums = ConfigConvertExtend.ParseIntArray2D(dataStrs[49]);
        DiscordUrlPath = ConfigConvertExtend.ParseString(dataStrs[50]);
        ChangeNameCostDiamond = ConfigConvertExtend.ParseDouble(dataStrs[51]);
        InvestorDiamond = ConfigConvertExtend.ParseInt(dataStrs[52]);
        WeeklyRankPointFromInvestor = ConfigConvertExtend.ParseInt(dataStrs[53]);
        SlotMacineRankProhibitTime = ConfigConvertExtend.ParseInt(dataStrs[54]);
        RedeemCodeReqInterval = ConfigConvertExtend.ParseInt(dataStrs[55]);
        // Read as a double so that large resource costs stay precise.
        FactorZ2BuyGearMaterial1 = ConfigConvertExtend.ParseDouble(dataStrs[56]);
        // A list of terrain IDs that unlock double dungeon speed.
        DungeonSpeedx2UnlockTerrain = ConfigConvertExtend.ParseIntArray(dataStrs[57]);
        GrowthPackEntranceDisappearDelaySeconds = ConfigConvertExtend.ParseFloat(dataStrs[58]);
        SevenDayDuring = ConfigConvertExtend.ParseInt(dataStrs[59]);
        ElevatorDeviceSpeed = ConfigConvertExtend.ParseFloat(dataStrs[60]);
        MainTaskShowNum = ConfigConvertExtend.ParseInt(dataStrs[61]);
        ProductPreferRatio = ConfigConvertExtend.ParseFloat(dataStrs[62]);
        ProductPreferNeedNum = ConfigConvertExtend.ParseInt(dataStrs[63]);
        ProductPreferDurationTime = ConfigConvertExtend.ParseInt(dataStrs[64]);
        ProductPreferCDTime = ConfigConvertExtend.ParseInt(dataStrs[65]);
        GearBackpackMaxNum = ConfigConvertExtend.ParseInt(dataStrs[66]);
        // The three Act8 arrays are parsed independently, so their lengths are not checked against
        // each other.
        Act8RoleScale = ConfigConvertExtend.ParseFloatArray(dataStrs[67]);
        Act8MonsterScale = ConfigConvertExtend.ParseFloatArray(dataStrs[68]);
        Act8CreateRoleInterval = ConfigConvertExtend.ParseFloatArray(dataStrs[69]);
        GuideSystemShowTime = ConfigConvertExtend.ParseFloat(dataStrs[70]);
        AutoBuildTime = ConfigConvertExtend.ParseFloat(dataStrs[71]);
    }
}
