/// <summary>
/// Three slot-machine enums: the conditions that get checked, the reward kinds and the window
/// kinds. Reward kinds are numbered 0 to 12 explicitly, and the rest count up implicitly, so
/// OnlyPropItem = 13 and LuckyComplete = 28. The window kind numbers do not follow the activity
/// number in each name: Activity2 = 1, Activity4 = 2, Activity3 = 3 and Activity1 = 4.
/// </summary>
public enum SlotMachineCheckType
{
    AfterActivityOpenHours = 1, //【活动开启时间】游戏开启几个小时之后
    CompleteTask = 2, //【任务】当持续进行游戏至X层(单选HIVE表)
    DeviceLvReach = 3, //【生产线】单个生产线(单选设备SN表)升级达到X级
    MilestonePhaseReach = 4, //【活动里程碑轨道】地图成功推至X周目(例如第二周目BOSS，则阶段类型(显隐窗口则开)大于等于2时触发)
}

public enum SlotMachineRewardType
{
    None = 0, //无奖励(拉霸没中)

    //所有的美术的命名规则尽量配合SlotMachineWindow.cs的逻辑
    Differ = 1, //与设计一样的物品
    Manager2Design = 2,
    Device2Design = 3,
    Coin2Design = 4,
    Upgrade2Design = 5,
    Manager3Design = 6,
    Device3Design = 7,
    Coin3Design = 8,
    Upgrade3Design = 9,
    Upgeade1Design = 10,
    Manager1Design = 11,
    Device1Design = 12,
    OnlyPropItem,
    PropItemAndOther,
    PureTreasureChest,
    TreasureChestAndOther,
    AllEmployees,
    Treausue,
    Coin,
    NiuNiu,
    powerful_1,
    powerful_2,
    powerful_3,
    powerful_1_3,
    Chest3,
    Lucky,
    LuckyCover,
    LuckyComplete,
}

public enum SlotMachineWindowType
{
    None = 0,
    Activity2 = 1,
    Activity4 = 2, //拉霸在限时活动4里面，
    Activity3 = 3,
    Activity1 = 4,
    Activity5 = 5,
    Activity6 = 6,
    Activity7 = 7,
    Activity8 = 8,
    Activity9 = 9,
}
