/*
 * Builds typed, in-memory config tables from text assets stored under Assets/ResBundles/Configs.
 * Every method has the same shape: it passes a fixed path to LoadAssetText, allocates a result
 * array of the same Length as what comes back, and constructs one record per source entry by
 * handing that entry unchanged to the record type's constructor. The methods share no state and
 * none calls another, so they can run in any order. Each call reloads and reallocates, and nothing
 * is cached here. How an entry is read into fields is decided entirely by each record type's
 * constructor.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Networking;

public partial class ConfigCtrl : BaseCtrl
{
    /// <summary>
    /// Returns the Data_MothersDayLotteryReward table, with one record per entry in its asset, in
    /// asset order. The steps below are commented once here and apply unchanged to every loader in
    /// this class.
    /// </summary>
    public static Data_MothersDayLotteryReward[] InitData_MothersDayLotteryReward()
    {
        // The path is a plain string literal whose file name matches the record type. Renaming the
        // type or moving the asset means editing this string as well, because the compiler does
        // not link them.
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_MothersDayLotteryReward.txt");
        // Sizing the result from dataSource.Length keeps a strict one-to-one count between source
        // entries and records. An asset with zero entries produces an empty array, never null.
        Data_MothersDayLotteryReward[] datas = new Data_MothersDayLotteryReward[dataSource.Length];
        // The same index i addresses both source and result, so record order follows source order
        // exactly. For example, the entry at dataSource[2] always becomes datas[2], and a caller
        // indexing by position relies on that order.
        for (int i = 0; i < dataSource.Length; i++)
        {
            // If this constructor throws for any entry, the exception leaves the method and the
            // partly filled array is dropped. A single malformed row therefore loses the whole
            // table rather than leaving a gap.
            datas[i] = new Data_MothersDayLotteryReward(dataSource[i]);
        }
        // A new array is returned on every call. A caller that needs the table repeatedly should
        // keep this result, since calling again reloads the asset and rebuilds every record.
        return datas;
    }
    /// <summary>
    /// Builds the Data_MothersDayPack table. The length equals the entry count of
    /// Data_MothersDayPack.txt, and an empty asset yields an empty array.
    /// </summary>
    public static Data_MothersDayPack[] InitData_MothersDayPack()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_MothersDayPack.txt");
        Data_MothersDayPack[] datas = new Data_MothersDayPack[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_MothersDayPack(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_MothersDayPass table in asset order. The Nth entry of the asset is always
    /// the Nth element returned.
    /// </summary>
    public static Data_MothersDayPass[] InitData_MothersDayPass()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_MothersDayPass.txt");
        Data_MothersDayPass[] datas = new Data_MothersDayPass[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_MothersDayPass(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_MothersDayTask table. A constructor failure on any entry aborts the whole
    /// load, so no partial task list is ever returned.
    /// </summary>
    public static Data_MothersDayTask[] InitData_MothersDayTask()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_MothersDayTask.txt");
        Data_MothersDayTask[] datas = new Data_MothersDayTask[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_MothersDayTask(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds Data_WeeklyRank_Const as an array like every other table. Nothing here limits it to
    /// one record, so a caller reading element 0 must handle an empty result.
    /// </summary>
    public static Data_WeeklyRank_Const[] InitData_WeeklyRank_Const()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_WeeklyRank_Const.txt");
        Data_WeeklyRank_Const[] datas = new Data_WeeklyRank_Const[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_WeeklyRank_Const(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_WeeklyRank_Rank table. It is loaded independently of the other WeeklyRank
    /// tables, and no cross-table consistency is checked at this point.
    /// </summary>
    public static Data_WeeklyRank_Rank[] InitData_WeeklyRank_Rank()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_WeeklyRank_Rank.txt");
        Data_WeeklyRank_Rank[] datas = new Data_WeeklyRank_Rank[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_WeeklyRank_Rank(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_WeeklyRank_Robot table from its own asset. Related robot tables are separate
    /// calls and may be loaded in any order.
    /// </summary>
    public static Data_WeeklyRank_Robot[] InitData_WeeklyRank_Robot()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_WeeklyRank_Robot.txt");
        Data_WeeklyRank_Robot[] datas = new Data_WeeklyRank_Robot[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_WeeklyRank_Robot(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_WeeklyRank_Robot_Avatar table. Its record count comes only from this asset
    /// and is not matched against the robot table's count.
    /// </summary>
    public static Data_WeeklyRank_Robot_Avatar[] InitData_WeeklyRank_Robot_Avatar()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_WeeklyRank_Robot_Avatar.txt");
        Data_WeeklyRank_Robot_Avatar[] datas = new Data_WeeklyRank_Robot_Avatar[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_WeeklyRank_Robot_Avatar(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_WeeklyRank_Robot_Chase table, with one record per asset entry and the index
    /// preserved from the source.
    /// </summary>
    public static Data_WeeklyRank_Robot_Chase[] InitData_WeeklyRank_Robot_Chase()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_WeeklyRank_Robot_Chase.txt");
        Data_WeeklyRank_Robot_Chase[] datas = new Data_WeeklyRank_Robot_Chase[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_WeeklyRank_Robot_Chase(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_WeeklyRank_Robot_GrowRate table. Each call allocates a new array, so holding
    /// on to the result avoids a repeated load.
    /// </summary>
    public static Data_WeeklyRank_Robot_GrowRate[] InitData_WeeklyRank_Robot_GrowRate()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_WeeklyRank_Robot_GrowRate.txt");
        Data_WeeklyRank_Robot_GrowRate[] datas = new Data_WeeklyRank_Robot_GrowRate[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_WeeklyRank_Robot_GrowRate(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_DailyReward table. Position in the result mirrors position in
    /// Data_DailyReward.txt, and nothing is sorted or filtered.
    /// </summary>
    public static Data_DailyReward[] InitData_DailyReward()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_DailyReward.txt");
        Data_DailyReward[] datas = new Data_DailyReward[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_DailyReward(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_DailyTask table. An empty asset produces a zero-length array that callers
    /// can iterate without a null check.
    /// </summary>
    public static Data_DailyTask[] InitData_DailyTask()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_DailyTask.txt");
        Data_DailyTask[] datas = new Data_DailyTask[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_DailyTask(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_WeeklyReward table. Entries are passed to the constructor exactly as
    /// LoadAssetText returns them, with no trimming or skipping here.
    /// </summary>
    public static Data_WeeklyReward[] InitData_WeeklyReward()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_WeeklyReward.txt");
        Data_WeeklyReward[] datas = new Data_WeeklyReward[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_WeeklyReward(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_BlindBox table. Duplicate entries in the asset become duplicate records,
    /// because this loader does not deduplicate.
    /// </summary>
    public static Data_BlindBox[] InitData_BlindBox()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_BlindBox.txt");
        Data_BlindBox[] datas = new Data_BlindBox[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_BlindBox(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_Skin_Quality table. The path repeats the type name, so changing one name
    /// without the other breaks the load.
    /// </summary>
    public static Data_Skin_Quality[] InitData_Skin_Quality()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_Skin_Quality.txt");
        Data_Skin_Quality[] datas = new Data_Skin_Quality[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_Skin_Quality(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_SignInReward table, one record per source entry. Any exception from a record
    /// constructor propagates to the caller.
    /// </summary>
    public static Data_SignInReward[] InitData_SignInReward()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_SignInReward.txt");
        Data_SignInReward[] datas = new Data_SignInReward[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_SignInReward(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds Data_ValentinesDayConst. Although the name suggests constants, it is returned as an
    /// array of whatever length the asset has.
    /// </summary>
    public static Data_ValentinesDayConst[] InitData_ValentinesDayConst()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ValentinesDayConst.txt");
        Data_ValentinesDayConst[] datas = new Data_ValentinesDayConst[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ValentinesDayConst(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_ValentinesDayGlobal table. It is loaded separately from the other Valentine
    /// tables and does not depend on them.
    /// </summary>
    public static Data_ValentinesDayGlobal[] InitData_ValentinesDayGlobal()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ValentinesDayGlobal.txt");
        Data_ValentinesDayGlobal[] datas = new Data_ValentinesDayGlobal[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ValentinesDayGlobal(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_ValentinesDayGrowthType table, preserving source order so that index-based
    /// lookups line up with the asset.
    /// </summary>
    public static Data_ValentinesDayGrowthType[] InitData_ValentinesDayGrowthType()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ValentinesDayGrowthType.txt");
        Data_ValentinesDayGrowthType[] datas = new Data_ValentinesDayGrowthType[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ValentinesDayGrowthType(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_ValentinesDayInvite table. An asset with no entries yields an empty array,
    /// not an error.
    /// </summary>
    public static Data_ValentinesDayInvite[] InitData_ValentinesDayInvite()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ValentinesDayInvite.txt");
        Data_ValentinesDayInvite[] datas = new Data_ValentinesDayInvite[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ValentinesDayInvite(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_ValentinesDayPersonal table. Each record is built only from its own entry,
    /// so rows do not influence one another here.
    /// </summary>
    public static Data_ValentinesDayPersonal[] InitData_ValentinesDayPersonal()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ValentinesDayPersonal.txt");
        Data_ValentinesDayPersonal[] datas = new Data_ValentinesDayPersonal[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ValentinesDayPersonal(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_Flag table. The result length always equals dataSource.Length, and no entry
    /// is left unconstructed unless an exception aborts the call.
    /// </summary>
    public static Data_Flag[] InitData_Flag()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_Flag.txt");
        Data_Flag[] datas = new Data_Flag[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_Flag(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_Flag_Lv table from its own asset. Its link to Data_Flag, if any, is not
    /// checked in this loader.
    /// </summary>
    public static Data_Flag_Lv[] InitData_Flag_Lv()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_Flag_Lv.txt");
        Data_Flag_Lv[] datas = new Data_Flag_Lv[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_Flag_Lv(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_Flag_LvAttr table. Records keep asset order, so the Nth entry is at index N
    /// minus one, for example entry 1 at index 0.
    /// </summary>
    public static Data_Flag_LvAttr[] InitData_Flag_LvAttr()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_Flag_LvAttr.txt");
        Data_Flag_LvAttr[] datas = new Data_Flag_LvAttr[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_Flag_LvAttr(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_Flag_Rank table. A fresh array is returned per call, and changes a caller
    /// makes to it do not affect later loads.
    /// </summary>
    public static Data_Flag_Rank[] InitData_Flag_Rank()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_Flag_Rank.txt");
        Data_Flag_Rank[] datas = new Data_Flag_Rank[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_Flag_Rank(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_Flag_RankAttr table. A single bad entry makes the constructor throw and
    /// discards the entire table.
    /// </summary>
    public static Data_Flag_RankAttr[] InitData_Flag_RankAttr()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_Flag_RankAttr.txt");
        Data_Flag_RankAttr[] datas = new Data_Flag_RankAttr[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_Flag_RankAttr(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_MainTask table, with a count equal to the number of entries in
    /// Data_MainTask.txt.
    /// </summary>
    public static Data_MainTask[] InitData_MainTask()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_MainTask.txt");
        Data_MainTask[] datas = new Data_MainTask[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_MainTask(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_TaskType table. It is loaded independently of the task tables, so calling
    /// order between them does not matter.
    /// </summary>
    public static Data_TaskType[] InitData_TaskType()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_TaskType.txt");
        Data_TaskType[] datas = new Data_TaskType[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_TaskType(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds Data_ChannelPay_Const as an array. No single-row rule is enforced, so callers choose
    /// which element to read.
    /// </summary>
    public static Data_ChannelPay_Const[] InitData_ChannelPay_Const()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ChannelPay_Const.txt");
        Data_ChannelPay_Const[] datas = new Data_ChannelPay_Const[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ChannelPay_Const(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_ChannelPay_Reward table, mapping each source entry to one record at the same
    /// index.
    /// </summary>
    public static Data_ChannelPay_Reward[] InitData_ChannelPay_Reward()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ChannelPay_Reward.txt");
        Data_ChannelPay_Reward[] datas = new Data_ChannelPay_Reward[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ChannelPay_Reward(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_WorldBoss_Robot table. An empty asset gives a zero-length array that is safe
    /// to loop over.
    /// </summary>
    public static Data_WorldBoss_Robot[] InitData_WorldBoss_Robot()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_WorldBoss_Robot.txt");
        Data_WorldBoss_Robot[] datas = new Data_WorldBoss_Robot[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_WorldBoss_Robot(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_WolrdBoss_Reward table. Type and path share the exact spelling
    /// Data_WolrdBoss_Reward, and both must stay identical for the load to find its asset.
    /// </summary>
    public static Data_WolrdBoss_Reward[] InitData_WolrdBoss_Reward()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_WolrdBoss_Reward.txt");
        Data_WolrdBoss_Reward[] datas = new Data_WolrdBoss_Reward[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_WolrdBoss_Reward(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_WorldBoss table. Rows are constructed in source order, and none is dropped
    /// or reordered.
    /// </summary>
    public static Data_WorldBoss[] InitData_WorldBoss()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_WorldBoss.txt");
        Data_WorldBoss[] datas = new Data_WorldBoss[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_WorldBoss(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_WorldBoss_Boss table from its own asset, independent of Data_WorldBoss and
    /// the other WorldBoss tables.
    /// </summary>
    public static Data_WorldBoss_Boss[] InitData_WorldBoss_Boss()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_WorldBoss_Boss.txt");
        Data_WorldBoss_Boss[] datas = new Data_WorldBoss_Boss[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_WorldBoss_Boss(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_WorldBoss_Boss_RewardPool table. Any pooling or weighting is left to the
    /// records and their users, since this loader only converts entries.
    /// </summary>
    public static Data_WorldBoss_Boss_RewardPool[] InitData_WorldBoss_Boss_RewardPool()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_WorldBoss_Boss_RewardPool.txt");
        Data_WorldBoss_Boss_RewardPool[] datas = new Data_WorldBoss_Boss_RewardPool[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_WorldBoss_Boss_RewardPool(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds Data_WorldBoss_Const, returned as an array of however many entries the asset
    /// contains, including zero.
    /// </summary>
    public static Data_WorldBoss_Const[] InitData_WorldBoss_Const()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_WorldBoss_Const.txt");
        Data_WorldBoss_Const[] datas = new Data_WorldBoss_Const[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_WorldBoss_Const(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_WorldBoss_PackShop table. One record is produced for each entry, with the
    /// index kept from the source.
    /// </summary>
    public static Data_WorldBoss_PackShop[] InitData_WorldBoss_PackShop()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_WorldBoss_PackShop.txt");
        Data_WorldBoss_PackShop[] datas = new Data_WorldBoss_PackShop[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_WorldBoss_PackShop(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_WorldBoss_Store table. Every call reloads the asset and returns a new array.
    /// </summary>
    public static Data_WorldBoss_Store[] InitData_WorldBoss_Store()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_WorldBoss_Store.txt");
        Data_WorldBoss_Store[] datas = new Data_WorldBoss_Store[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_WorldBoss_Store(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreBase table. A constructor exception on any entry stops the load and
    /// returns nothing.
    /// </summary>
    public static Data_StoreBase[] InitData_StoreBase()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreBase.txt");
        Data_StoreBase[] datas = new Data_StoreBase[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreBase(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreBase_ABTest table. It is a separate array from Data_StoreBase, and this
    /// loader does not merge or pick between the two.
    /// </summary>
    public static Data_StoreBase_ABTest[] InitData_StoreBase_ABTest()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreBase_ABTest.txt");
        Data_StoreBase_ABTest[] datas = new Data_StoreBase_ABTest[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreBase_ABTest(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreBase_OfficialWebsite table, also separate from Data_StoreBase, with one
    /// record per asset entry.
    /// </summary>
    public static Data_StoreBase_OfficialWebsite[] InitData_StoreBase_OfficialWebsite()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreBase_OfficialWebsite.txt");
        Data_StoreBase_OfficialWebsite[] datas = new Data_StoreBase_OfficialWebsite[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreBase_OfficialWebsite(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_ActivityStoreChild table. Source order is kept, so positional references
    /// into the asset stay valid.
    /// </summary>
    public static Data_ActivityStoreChild[] InitData_ActivityStoreChild()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ActivityStoreChild.txt");
        Data_ActivityStoreChild[] datas = new Data_ActivityStoreChild[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ActivityStoreChild(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds Data_Store_Const as an array. Callers reading a single entry should allow for an
    /// empty result when the asset has no rows.
    /// </summary>
    public static Data_Store_Const[] InitData_Store_Const()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_Store_Const.txt");
        Data_Store_Const[] datas = new Data_Store_Const[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_Store_Const(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreBlackFriday table. Its length matches Data_StoreBlackFriday.txt
    /// exactly.
    /// </summary>
    public static Data_StoreBlackFriday[] InitData_StoreBlackFriday()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreBlackFriday.txt");
        Data_StoreBlackFriday[] datas = new Data_StoreBlackFriday[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreBlackFriday(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreChest table, converting each entry through the Data_StoreChest
    /// constructor without any filtering.
    /// </summary>
    public static Data_StoreChest[] InitData_StoreChest()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreChest.txt");
        Data_StoreChest[] datas = new Data_StoreChest[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreChest(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreCombination_Arena table, one of several StoreCombination tables that
    /// are each loaded by their own call.
    /// </summary>
    public static Data_StoreCombination_Arena[] InitData_StoreCombination_Arena()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreCombination_Arena.txt");
        Data_StoreCombination_Arena[] datas = new Data_StoreCombination_Arena[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreCombination_Arena(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreCombination_Flag table. It is independent of the Data_Flag loader, and
    /// no cross-reference is checked here.
    /// </summary>
    public static Data_StoreCombination_Flag[] InitData_StoreCombination_Flag()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreCombination_Flag.txt");
        Data_StoreCombination_Flag[] datas = new Data_StoreCombination_Flag[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreCombination_Flag(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreCombination_Helment table. The spelling Helment appears in both type
    /// and path and must stay matched.
    /// </summary>
    public static Data_StoreCombination_Helment[] InitData_StoreCombination_Helment()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreCombination_Helment.txt");
        Data_StoreCombination_Helment[] datas = new Data_StoreCombination_Helment[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreCombination_Helment(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreCombination_NewPlayer table. An empty asset yields an empty array
    /// rather than a failure.
    /// </summary>
    public static Data_StoreCombination_NewPlayer[] InitData_StoreCombination_NewPlayer()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreCombination_NewPlayer.txt");
        Data_StoreCombination_NewPlayer[] datas = new Data_StoreCombination_NewPlayer[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreCombination_NewPlayer(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreCombination_Pet table, with records in the same order as the asset's
    /// entries.
    /// </summary>
    public static Data_StoreCombination_Pet[] InitData_StoreCombination_Pet()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreCombination_Pet.txt");
        Data_StoreCombination_Pet[] datas = new Data_StoreCombination_Pet[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreCombination_Pet(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreCombination_Sholve table. Type name and file name share the spelling
    /// Sholve, so changing either one alone breaks the load.
    /// </summary>
    public static Data_StoreCombination_Sholve[] InitData_StoreCombination_Sholve()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreCombination_Sholve.txt");
        Data_StoreCombination_Sholve[] datas = new Data_StoreCombination_Sholve[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreCombination_Sholve(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreConsumables table. Duplicate source entries remain duplicates, because
    /// nothing here checks for uniqueness.
    /// </summary>
    public static Data_StoreConsumables[] InitData_StoreConsumables()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreConsumables.txt");
        Data_StoreConsumables[] datas = new Data_StoreConsumables[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreConsumables(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreFreeProp table. Each call returns a new array, so callers should keep
    /// the result.
    /// </summary>
    public static Data_StoreFreeProp[] InitData_StoreFreeProp()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreFreeProp.txt");
        Data_StoreFreeProp[] datas = new Data_StoreFreeProp[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreFreeProp(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StorePage table. Its record count is set by this asset alone and is not
    /// compared with Data_StoreSubPage.
    /// </summary>
    public static Data_StorePage[] InitData_StorePage()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StorePage.txt");
        Data_StorePage[] datas = new Data_StorePage[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StorePage(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StorePushPack table. A constructor failure on any entry discards the whole
    /// array.
    /// </summary>
    public static Data_StorePushPack[] InitData_StorePushPack()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StorePushPack.txt");
        Data_StorePushPack[] datas = new Data_StorePushPack[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StorePushPack(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreRepetition_Child table, one record per entry with indices matching the
    /// source.
    /// </summary>
    public static Data_StoreRepetition_Child[] InitData_StoreRepetition_Child()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreRepetition_Child.txt");
        Data_StoreRepetition_Child[] datas = new Data_StoreRepetition_Child[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreRepetition_Child(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreRepetition_OnSale table, loaded separately from
    /// Data_StoreRepetition_Child and in no required order.
    /// </summary>
    public static Data_StoreRepetition_OnSale[] InitData_StoreRepetition_OnSale()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreRepetition_OnSale.txt");
        Data_StoreRepetition_OnSale[] datas = new Data_StoreRepetition_OnSale[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreRepetition_OnSale(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreSpecialPack table, with a length equal to the entry count of its asset
    /// and zero when that asset is empty.
    /// </summary>
    public static Data_StoreSpecialPack[] InitData_StoreSpecialPack()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreSpecialPack.txt");
        Data_StoreSpecialPack[] datas = new Data_StoreSpecialPack[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreSpecialPack(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_StoreSubPage table. Source order is preserved, so the first entry is always
    /// at index 0.
    /// </summary>
    public static Data_StoreSubPage[] InitData_StoreSubPage()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_StoreSubPage.txt");
        Data_StoreSubPage[] datas = new Data_StoreSubPage[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_StoreSubPage(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds Data_ChristmasTree_Const as an array. No rule limits it to one record, so an empty
    /// result is possible.
    /// </summary>
    public static Data_ChristmasTree_Const[] InitData_ChristmasTree_Const()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ChristmasTree_Const.txt");
        Data_ChristmasTree_Const[] datas = new Data_ChristmasTree_Const[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ChristmasTree_Const(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_ChristmasTree_Invite table, loaded independently of the other ChristmasTree
    /// tables.
    /// </summary>
    public static Data_ChristmasTree_Invite[] InitData_ChristmasTree_Invite()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ChristmasTree_Invite.txt");
        Data_ChristmasTree_Invite[] datas = new Data_ChristmasTree_Invite[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ChristmasTree_Invite(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_ChristmasTree_Personal table, one record per source entry in source order.
    /// </summary>
    public static Data_ChristmasTree_Personal[] InitData_ChristmasTree_Personal()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ChristmasTree_Personal.txt");
        Data_ChristmasTree_Personal[] datas = new Data_ChristmasTree_Personal[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ChristmasTree_Personal(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_ChristmasTree_Progress table. Any ordering the records rely on comes only
    /// from the asset, since this loader does not sort.
    /// </summary>
    public static Data_ChristmasTree_Progress[] InitData_ChristmasTree_Progress()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ChristmasTree_Progress.txt");
        Data_ChristmasTree_Progress[] datas = new Data_ChristmasTree_Progress[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ChristmasTree_Progress(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_ChristmasTree_Server table. An exception from any record constructor reaches
    /// the caller and no array is returned.
    /// </summary>
    public static Data_ChristmasTree_Server[] InitData_ChristmasTree_Server()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ChristmasTree_Server.txt");
        Data_ChristmasTree_Server[] datas = new Data_ChristmasTree_Server[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ChristmasTree_Server(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds Data_Christmas_Const, kept apart from Data_ChristmasTree_Const because each reads its
    /// own asset path.
    /// </summary>
    public static Data_Christmas_Const[] InitData_Christmas_Const()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_Christmas_Const.txt");
        Data_Christmas_Const[] datas = new Data_Christmas_Const[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_Christmas_Const(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_ChristmasLotteryItem table. The records are created exactly as listed, with
    /// no weighting or filtering in this loader.
    /// </summary>
    public static Data_ChristmasLotteryItem[] InitData_ChristmasLotteryItem()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ChristmasLotteryItem.txt");
        Data_ChristmasLotteryItem[] datas = new Data_ChristmasLotteryItem[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ChristmasLotteryItem(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_ChristmasLotteryTotal table from its own asset, with no link checked against
    /// the lottery item table.
    /// </summary>
    public static Data_ChristmasLotteryTotal[] InitData_ChristmasLotteryTotal()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ChristmasLotteryTotal.txt");
        Data_ChristmasLotteryTotal[] datas = new Data_ChristmasLotteryTotal[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ChristmasLotteryTotal(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_ChristmasPack table. Each call reloads Data_ChristmasPack.txt and allocates
    /// a new array.
    /// </summary>
    public static Data_ChristmasPack[] InitData_ChristmasPack()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ChristmasPack.txt");
        Data_ChristmasPack[] datas = new Data_ChristmasPack[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ChristmasPack(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_ChristmasPassLevel table. Index order follows the asset, so level rows
    /// appear in the order they are stored.
    /// </summary>
    public static Data_ChristmasPassLevel[] InitData_ChristmasPassLevel()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ChristmasPassLevel.txt");
        Data_ChristmasPassLevel[] datas = new Data_ChristmasPassLevel[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ChristmasPassLevel(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_ChristmasPassTask table. An empty asset results in a zero-length array.
    /// </summary>
    public static Data_ChristmasPassTask[] InitData_ChristmasPassTask()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_ChristmasPassTask.txt");
        Data_ChristmasPassTask[] datas = new Data_ChristmasPassTask[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_ChristmasPassTask(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_TerrainUpgrade table, one record per entry in Data_TerrainUpgrade.txt.
    /// </summary>
    public static Data_TerrainUpgrade[] InitData_TerrainUpgrade()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_TerrainUpgrade.txt");
        Data_TerrainUpgrade[] datas = new Data_TerrainUpgrade[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_TerrainUpgrade(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_TerrainUpgradeType table, independently of Data_TerrainUpgrade, so the two
    /// can be loaded in either order.
    /// </summary>
    public static Data_TerrainUpgradeType[] InitData_TerrainUpgradeType()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_TerrainUpgradeType.txt");
        Data_TerrainUpgradeType[] datas = new Data_TerrainUpgradeType[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_TerrainUpgradeType(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_TerrainCfg table. A malformed entry that makes its constructor throw aborts
    /// the whole table.
    /// </summary>
    public static Data_TerrainCfg[] InitData_TerrainCfg()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_TerrainCfg.txt");
        Data_TerrainCfg[] datas = new Data_TerrainCfg[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_TerrainCfg(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_TerrainChapter table, keeping source order so that chapter rows stay in
    /// asset sequence.
    /// </summary>
    public static Data_TerrainChapter[] InitData_TerrainChapter()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_TerrainChapter.txt");
        Data_TerrainChapter[] datas = new Data_TerrainChapter[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_TerrainChapter(dataSource[i]);
        }
        return datas;
    }
    /// <summary>
    /// Builds the Data_TerrainUnlockSystem table. Its length equals the asset's entry count, and a
    /// new array is returned on each call.
    /// </summary>
    public static Data_TerrainUnlockSystem[] InitData_TerrainUnlockSystem()
    {
        var dataSource = LoadAssetText("Assets/ResBundles/Configs/Data_TerrainUnlockSystem.txt");
        Data_TerrainUnlockSystem[] datas = new Data_TerrainUnlockSystem[dataSource.Length];
        for (int i = 0; i < dataSource.Length; i++)
        {
            datas[i] = new Data_TerrainUnlockSystem(dataSource[i]);
        }
        return datas;
    }
}
