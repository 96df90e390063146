/*
 * Maps one row of the terrain master table onto a Data_TerrainCfg, one column per field in
 * declaration order from index 0 to 25. The row covers what a terrain needs to start: scene and
 * map prefab, starting staff, device and coins, monster spawns, unlock cost and rewards, ambient
 * audio and camera framing. Array and vector cells are expanded by the framework parse helpers, so
 * a single cell can carry a list.
 */
using Dortario.Framework;
using UnityEngine;

//地形总表
public class Data_TerrainCfg
{
    public int Id;//地形Id
    public string SceneName;//场景名
    public string Name;//名字
    public string iconPath;//地形图片路径
     public bool NeedRelay;//是否需要导航
     public int[] DefaultEmployeeIds;//初始加载的员工
     public int DefaultDeviceId;//初始的设备
     public int[] SpawnMonsterIds;//正常出的怪物
     public int ExploreMonsterId;//勘探专属怪物
     public double DefaultCoins;//默认初始化金额
     public double UnlockNeedCoin;//解锁当前地形所需的财富值
     /// <summary>
     /// Read together with unlockRewardCounts: the count at index i goes with the reward id at
     /// index i, so both cells should list the same number of entries.
     /// </summary>
     public int[] unlockRewardIds;//解锁当前地形给予的奖励ID
     public double[] unlockRewardCounts;//解锁当前地形给予的奖励数量
    public double SupervisorUpgradePropBaseValue;//解锁主管属性提升的基础值
    public int orderMaxProductCount;//订单最大数量
    public int audio;//环境音效ID
    public float volume;//环境音量
    public float CameraSize;//环境摄像机大小
    public Vector3 CameraPos;//环境摄像机位置
    public Vector2[] CameraLimit;//摄像机四角的移动限制
     public string UnlockFuncDesc;//解锁功能描述，后面改成了老板的说说对话
     public string MapPath;//地图预制体
     public string MapIconPath;//地块图标
     public double[] Multiples;//本章节的五个地块倍率
     public int[] UnlockSystems;//解锁玩法
     public int NeedShopLv;//进入该地形需要的商店等级

    /// <summary>
    /// A row shorter than 26 columns throws IndexOutOfRangeException when the missing index is
    /// reached.
    /// </summary>
    public Data_TerrainCfg(string[] dataStrs)
    {
        Id = dataStrs[0].ParseInt();
        SceneName = dataStrs[1].ParseString();
        Name = dataStrs[2].ParseString();
        iconPath = dataStrs[3].ParseString();
        NeedRelay = dataStrs[4].ParseBool();
        DefaultEmployeeIds = dataStrs[5].ParseIntArray();
        DefaultDeviceId = dataStrs[6].ParseInt();
        SpawnMonsterIds = dataStrs[7].ParseIntArray();
        ExploreMonsterId = dataStrs[8].ParseInt();
        DefaultCoins = dataStrs[9].ParseDouble();
        UnlockNeedCoin = dataStrs[10].ParseDouble();
        unlockRewardIds = dataStrs[11].ParseIntArray();
        unlockRewardCounts = dataStrs[12].ParseDoubleArray();
        SupervisorUpgradePropBaseValue = dataStrs[13].ParseDouble();
        orderMaxProductCount = dataStrs[14].ParseInt();
        audio = dataStrs[15].ParseInt();
        volume = dataStrs[16].ParseFloat();
        CameraSize = dataStrs[17].ParseFloat();
        CameraPos = dataStrs[18].ParseVector3();
        CameraLimit = dataStrs[19].ParseVector2Array();
        UnlockFuncDesc = dataStrs[20].ParseString();
        MapPath = dataStrs[21].ParseString();
        MapIconPath = dataStrs[22].ParseString();
        Multiples = dataStrs[23].ParseDoubleArray();
        UnlockSystems = dataStrs[24].ParseIntArray();
        NeedShopLv = dataStrs[25].ParseInt();
    }
}
