/*
 * Configures one world boss activity, mostly its look: entrance, banner, title, rank list and
 * bottom bar art given as resource paths and color strings, then the ticket and store-coin item
 * ids, battle background, and the fight's turn limit, monster and round count. Every column is
 * read by fixed index 0 to 33 in field order, so inserting a column in the sheet shifts every
 * later field.
 */
using Dortario.Framework;

public class Data_WorldBoss
{
    public int ActivityID;//id
    public string EntranceIconPath;//入口图片路径
    public string EntranceSpinePath;  //入口特效Spine路径
    public string BannerBackgroundPath;  //大banner背景路径
    public string BannerSpinePath;  //大banner特效Spine路径
    public string BannerAnimationName; //大banner播放动画名
    /// <summary>
    /// Read with ParseString, so the text-table key stays text rather than being converted to a
    /// number.
    /// </summary>
    public string TitleTextId;//标题文本表格ID		
    /// <summary>
    /// Colors are held as raw strings; nothing here converts them to color values.
    /// </summary>
    public string TitleStartColor;//标题渐变开始颜色
    public string TitleEndColor;//标题渐变结束颜色
    public string TitleOutlineColor;//标题渐变描边颜色
    public string ShopIconPath;//商店入口按钮图片路径
    public string RankIconPath;//排行入口按钮图片路径
    public string IconDescColor;//排行入口按钮文本颜色
    public string IconDescOutlineColor;//排行入口按钮描边颜色
    public string RankTitleBackgroundPath;//排行榜控件标题背景路径
    public string RankTitleColor;//排行榜控件标题颜色
    public string RankTitleOutlineColor;//排行榜控件标题描边颜色
    public string RankContentBackgroundColor;//排行榜控件内容背景颜色
    public string  SelfRankBackgroundColor; //排行榜控件自己排名背景颜色
    public string SelfRankTextColor1;  //排行榜控件自己排名名字 渐变颜色开始
    public string SelfRankTextColor2;//排行榜控件自己排名名字 渐变颜色结束
    public string RankPointIconPath;//分数图标图片路径
    public string BottomBackgroundPath;//底部背景图片路径
    public string BottomTextColor;///底部文本渐变颜色
    public string BottomTextOutlineColor;///底部文本渐变描边颜色
    public string TicketIconPath;//底部文本门票图标路径
    public string TicketShopIconPath;  //门票商店图标路径
    /// <summary>
    /// StoreCoinPropID and TicketPropID are item ids, read as ints unlike the string fields around
    /// them.
    /// </summary>
    public int StoreCoinPropID;//商店代币道具ID
    public int TicketPropID;  //门票道具ID
    public string BattleFieldBgPath;  //战斗界面背景 图片路径
    public string BattleFieldBgSpinePath;//战斗界面背景特效Spine  路径
    /// <summary>
    /// TurnLimit, MonsterID and TotalRound are the only battle-rule fields; everything above them
    /// is presentation or item ids.
    /// </summary>
    public int TurnLimit;//单轮战斗时限
    public int MonsterID;//怪物ID
    public int TotalRound;//总回合数

    /// <summary>
    /// Needs at least 34 columns; a shorter row throws IndexOutOfRangeException at the first
    /// missing index.
    /// </summary>
    public Data_WorldBoss(string[] dataStrs)
    {
        ActivityID = dataStrs[0].ParseInt();
        EntranceIconPath = dataStrs[1].ParseString();
        EntranceSpinePath = dataStrs[2].ParseString();
        BannerBackgroundPath = dataStrs[3].ParseString();
        BannerSpinePath = dataStrs[4].ParseString();
        BannerAnimationName = dataStrs[5].ParseString();
        TitleTextId = dataStrs[6].ParseString();
        TitleStartColor = dataStrs[7].ParseString();
        TitleEndColor = dataStrs[8].ParseString();
        TitleOutlineColor = dataStrs[9].ParseString();
        ShopIconPath = dataStrs[10].ParseString();
        RankIconPath = dataStrs[11].ParseString();
        IconDescColor = dataStrs[12].ParseString();
        IconDescOutlineColor = dataStrs[13].ParseString();
        RankTitleBackgroundPath = dataStrs[14].ParseString();
        RankTitleColor = dataStrs[15].ParseString();
        RankTitleOutlineColor = dataStrs[16].ParseString();
        RankContentBackgroundColor = dataStrs[17].ParseString();
        SelfRankBackgroundColor = dataStrs[18].ParseString();
        SelfRankTextColor1 = dataStrs[19].ParseString();
        SelfRankTextColor2 = dataStrs[20].ParseString();
        RankPointIconPath = dataStrs[21].ParseString();
        BottomBackgroundPath = dataStrs[22].ParseString();
        BottomTextColor = dataStrs[23].ParseString();
        BottomTextOutlineColor = dataStrs[24].ParseString();
        TicketIconPath = dataStrs[25].ParseString();
        TicketShopIconPath = dataStrs[26].ParseString();
        StoreCoinPropID = dataStrs[27].ParseInt();
        TicketPropID = dataStrs[28].ParseInt();
        BattleFieldBgPath = dataStrs[29].ParseString();
        BattleFieldBgSpinePath = dataStrs[30].ParseString();
        TurnLimit = dataStrs[31].ParseInt();
        MonsterID = dataStrs[32].ParseInt();
        TotalRound = dataStrs[33].ParseInt();
    }
}
