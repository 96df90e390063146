/// <summary>
/// Values are group ids and are not contiguous; gaps such as 8–9 and 13–18 are unused.
/// </summary>
public enum GuideGroupEnum
{
    TerrainUpgrade = 1,//地形手动升级
    TerrainChange = 2,//切换地形
    DoubleIncome = 3,//领取1周离线时间
    TaskJump =  4,//点击任务上的任务跳转按钮
	TaskGetReward =  5,// 任务领取
    Store = 6,//商城
    Turntable=7,//转盘

    Print =  10,//生产线1,2,3>随机
    Arena = 11,//竞技场
    Technology = 12,//科技
    
    ActivityTerrainIntroduction=19, // 活动地形介绍
    Order=29,//订单
    SupervisorOrder = 34,//监督者订单

    /// <summary>
    /// Story ids read as 1 and chapter digits, then the step: 1021 is story 1-2 step 1.
    /// </summary>
    Story1_2_1 = 1021,//节日剧情引导的第一组点击
    Story1_2_2 = 1022,//节日剧情引导的第二组滑动
    Story1_3_1 = 1031,//信任经营人自动化的第一个点击
    Story1_3_2 = 1032,//信任经营人自动化的第二个点击，自动化开关
    Story1_3_3 = 1033,//点击一个地方收取全部自动化的金币
    Story1_4_1 = 1041,//伤脑筋机关炮的第一个点击中央的开关
    Story1_4_2 = 1042,//伤脑筋机关炮的第二个点击出门的开关
    Story1_5_1 = 1051,//兑换券出现的第一个点击
    Story1_5_2 = 1052,//兑换券出现的第二个点击
    Story1_6_1 = 1061,//重看第二段剧情引导的第一个点击宝箱
    Story1_6_2 = 1062,//重看第二段剧情引导的第二个点击生产线
    Story1_7_1 = 1071,//愤怒的小火龙出现的第一个点击
    Story1_7_2 = 1072,//愤怒的小火龙出现的第二个点击


}
