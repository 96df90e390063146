/// <summary>
/// Names are sent as analytics event keys, so renaming a member changes the reported event; numbers
/// are fixed and new events go at the end.
/// </summary>
public enum EventTrackType
{
    gt_init_info = 0, //初始化信息
    login_day = 1, //登录天数
    gt_ad_btn_show = 2, //查看广告按鈕显示
    gt_ad_click = 3, //观看广告次数
    gt_ad_show = 4, //见实际观看广告
    purchase_show = 5, //购买入口显示
    purchase_click = 6, //点击购买
    task_finish = 7, //任务完成
    gt_guide = 8, //新手引导
    gem_get = 9, //钻石获得
    gem_cost = 10, //钻石消耗
    fight_start = 11, //开始战斗
    fight_end = 12, //战斗胜利
    purchase = 13, //购买成功
    pass_levelup = 14, //通行证升级
    device_build = 15, //建造设施
    device_upgrade = 16, //升级设施
    warehouse_build = 17, //铁匠铺建造
    TerrainUpgrade = 18, //建造设施铁匠铺建造
    buff_upgrade = 19, //升级增益
    terrain = 20, //切换地形
    blueprintbox_open = 21, //图纸开盲盒
    petbox_open = 22, //宠物开蛋
    Arenafight_start = 23, //打擂台开始战斗
    Arenafight_end = 24, //打擂台胜利
    fightlevel_upgrade = 25, //升级战力
    weaponlevel_upgrade = 26, //升级武器
    techlevel_upgrade = 27, //科技
    /// <summary>
    /// Members 28 and 29 carry no comment; the values still must not be reused.
    /// </summary>
    win_box_choose = 28,
    arena_milestone = 29,
    flag_get = 30, //获得旗帜
    flag_upgrade = 31, //使用旗帜
    pet_get = 32, //获得宠物
    pet_fuse = 33, //宠物融合
    mgr_upgrade = 34, //经理升级
    device_re_upgrade = 35, //设施登山
    activity_upgrade = 36, //活动里程碑升级
    story_anim_end = 37, //剧情完成
    actbundle_purchase = 38, //活动礼包购买
    stagereward_claim = 39, //领取阶段奖励
    mail_claim = 40, //邮件领奖
    purchase_verify_fail = 41, //购买出现异常
    purchase_replenish = 42, //补单成功
    dungeon1_fight_start = 43, //深渊1开始战斗
    dungeon1_fight_end = 44, //深渊1胜利
    dungeon2_fight_start = 45, //深渊2开始战斗
    dungeon2_fight_end = 46, //深渊2胜利
    redeemcode_use = 47, //兑换码兑换
    enter_game = 48, // 玩家玩游戏每日会上报一次
    sevendtask_finish = 49, // 连续登录天数任务完成的次数
    sevendbigwin_finish = 50, // 连续登录7天领取幸运大奖
    sevendbigwin_claim = 51, // 连续登录7天领取
    gold_bar_get = 52,//金条获得
    blueprint_get = 53,//图纸获得
    weeklyrank_point = 54,//每周排行榜获得积分
    activepass_levelup = 55,//活动通行证升级
    skin_get = 56,//皮肤获得
    skin_upgrade = 57,//皮肤升星
    worldboss_fight_start = 58,//世界Boss开始战斗
    worldboss_fight_end = 59,//世界Boss胜利
    topup_reward_cliam = 60,//累计充值领取
    webpay_click = 61,//网页支付点击
    webpay_success = 62,//网页支付成功
    webpay_reward = 63,//网页支付发放奖励
    webpay_show = 64,//网页支付相关界面弹出
    webpay_official = 65,//跳转官网次数
    webpay_close = 66,//网页支付返回次数
    manager_get = 67,//经理角色碎片获得
    manager_lvlup = 68,//经理角色升级
    manager_starup = 69,//经理角色升星
    managerbox_open = 70,//经理角色碎片宝箱
}
