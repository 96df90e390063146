using System;
using Dortario.Framework;

public class Data_Robot
{
    /// <summary>
    /// ID
    /// </summary>
    public int ID;
    /// <summary>
    /// 主角皮肤ID
    /// </summary>
    public int[] RoleId;
    /// <summary>
    /// 自定义头像
    /// </summary>
    public int[] AvatarId;
    /// <summary>
    /// 是否展示皮肤(Robot建议设置false),如果展示皮肤的话，也没有语音
    /// </summary>
    public bool IsShowSkin;
    /// <summary>
    /// 等级
    /// </summary>
    public int Lv;
    /// <summary>
    /// 作战室等级
    /// </summary>
    public int BattleLv;
    /// <summary>
    /// 战力
    /// </summary>
    public double Score;
    /// <summary>
    /// 运营战力
    /// </summary>
    public double Power;
    /// <summary>
    /// 基础装备配置
    /// </summary>
    public int[][] BaseEquips;
    /// <summary>
    /// 战术配置
    /// </summary>
    public int[][] OwnedTacData;
    /// <summary>
    /// 当前穿戴的战术。不在这个列表的不展示
    /// </summary>
    public int[] DressedTacIds;
    /// <summary>
    /// 初始宠物
    /// </summary>
    public int[] Pet;
    /// <summary>
    /// 初始徽章
    /// </summary>
    public int[] Badge;
    /// <summary>
    /// 支援配置
    /// </summary>
    public int[][] OwnedRoleData;
    /// <summary>
    /// 激活的魔女之心id
    /// </summary>
    public int[] ActiveRelations;
    /// <summary>
    /// 竞技场旗帜id
    /// </summary>
    public int ArenaFlagPropId;
    /// <summary>
    /// 木棉vip
    /// </summary>
    public bool IsVip;
    
    /// <summary>
    /// Columns are parsed strictly in field order. The array fields take one cell each, and the 2D
    /// fields also take one cell each.
    /// </summary>
    public Data_Robot(String[] dataStrs)
    {
        int index = 0;
        ID = dataStrs[index++].ParseInt();
        RoleId = dataStrs[index++].ParseIntArray();
        AvatarId = dataStrs[index++].ParseIntArray();
        IsShowSkin = dataStrs[index++].ParseBool();
        Lv = dataStrs[index++].ParseInt();
        BattleLv = dataStrs[index++].ParseInt();
        Score = dataStrs[index++].ParseDouble();
        Power = dataStrs[index++].ParseDouble();
        BaseEquips = dataStrs[index++].ParseIntArray2D();
        OwnedTacData = dataStrs[index++].ParseIntArray2D();
        DressedTacIds = dataStrs[index++].ParseIntArray();
        Pet = dataStrs[index++].ParseIntArray();
        Badge = dataStrs[index++].ParseIntArray();
        OwnedRoleData = dataStrs[index++].ParseIntArray2D();
        ActiveRelations = dataStrs[index++].ParseIntArray();
        ArenaFlagPropId = dataStrs[index++].ParseInt();
        IsVip = dataStrs[index++].ParseBool();
    }
}
