/// <summary>
/// Values are grouped by range: below 1000 for game state, 1001–1004 for window events, 2001–2002
/// for guide group state, and 10001 upward for one-off actions. Block is -1 so it never equals the
/// default 0.
/// </summary>
public enum GuideCheckType
{
    Block = -1,     // 直接卡住不走
    Default = 0,	// 默认
    UnlockSystem = 1, //系统解锁
    NoWindowShow = 2,//窗口关闭
    FinishTask=3,//完成任务
    AfterGetTaskAward=4,//领取日常任务步骤
    /// <summary>
    /// Value 6 is not used between OnTaskJump and TerrainUpgeade.
    /// </summary>
    OnTaskJump=5,//任务跳转时
    TerrainUpgeade = 7,//按钮解锁后升级地形时
    AfterPurchasedProduct=8,//成功领取双倍加成
    LootStart = 9,//战斗战利品阶段开始
    BattleStart  = 10,//进入战斗阶段
    UnlockTerrainRewardReceived = 11,//解锁终点后的地形奖励已经领取，引导跳转下一个地形
    IsNoT3=12,//只有没到T3世界才显示引导

    /// <summary>
    /// The arena check reads 1 as open and 2 as not open.
    /// </summary>
    ArenaIsOpen = 13, //竞技场是否开启  [1 是/ 2 否]

    TerrainIDEquals = 14, //检测地形ID C#:公式触发
    AnyManagerEnoughAutomatic = 15, //经理升级到满足引导条件(自动化专用)

    AnyManagerEnoughUpgrade = 16, //经理升级到满足引导条件(升级类金币任务专用)

    GetDrawCoinProp = 17,//拿到齿轮道具
    ActivityTerrainState = 18,  //当前活动地形的进度状态 
    InMainTerrain = 19, //是否在主地形
    ActTimedRankingActivityState = 20,//检测限时排行榜活动
    ActTerrain5BossDefeat = 21, //里程碑5BOSS击败
    OrderCurState = 22,//当前订单状态检测
    GuideTask = 23, //检测任务状态
    GuideTaskPhase=24,   //进入新阶段
    StoryObjClicked=25, //节日剧情点击某占位物体时
    ActivityTerrainHasNoSeasonReward=26, //当前活动地形，无赛季奖励


    /// <summary>
    /// The four window hooks come in before/after pairs for show and hide.
    /// </summary>
    UIWindowBeforeShow = 1001,//打开窗口之前
    UIWindowAfterShow = 1002,//打开窗口之后
    UIWindowBeforeHide=1003,//关闭窗口之前
    UIWindowAfterHide=1004,//关闭窗口之后

    GuideGroupIsFinish = 2001,//引导组已经完成
    GuideGroupIsNotFinish = 2002,//引导组没有完成

    /// <summary>
    /// Action triggers start at 10001, well clear of the state checks.
    /// </summary>
    AfterGetDoubleIncome = 10001,//领取1周离线时间
    AfterClickFreeTurntableBtn=10002,//点击免费抽卡按钮，启动转盘时
    AfterSelectPrint = 10003,//选择生产线蓝图
    AfterClickExploreUnlockAnimChest = 10004,//地图探索解锁时
    AfterExploreUnlockChestRecycle = 10005,// 地图探索解锁回收箱子抽到紫色、金色、钻石时
    AfterTechnologyUpgrade = 10006,//升级一次科技
    AfterClickMoreTactical = 10007,//点击战术装备界面的更多按钮弹出抽卡选择窗口
    OnClickTactical20Lottery = 10008,//点击战术装备20连抽按钮进行确定抽卡时
    AfterClickEuipTactical = 10009,//点击战术装备的卸下或装备时
	AfterCamMoveToActMilestoneSceneObj=10010,       // 相机聚焦到场景物体后
    AfterCamMoveToAutomaticManager=10011,           // 相机聚焦到自动化经理后
    SlotMachineRaffleStart=10012,                   // 抽卡开始后
    SlotMachineRaffleFinish=10013,                  // 抽卡结束后
    WithoutPet=10014,                               // 未拥有宠物
    OnClickPetEquipBtn=10015,                       // 点击一键装备宠物
    OnSupervisorDrawAnimationFinished=10016,        // 在监督者抽卡动画播放完后 【动画播放时，文字就跟随弹出，文字播放结束之后，三秒或手势开始】
    OnClickSupervisorBox=10017,                     // 点击新获得的监督者的碎片箱子时
}
