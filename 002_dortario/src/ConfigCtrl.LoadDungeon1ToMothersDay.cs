/*
 * Builds typed configuration tables from text assets. Each static factory asks LoadAssetText for a
 * jagged string array read from "Assets/ResBundles/Configs/" plus its record type's name plus
 * ".txt". It then allocates a record array of the same length and passes row i, unchanged, to that
 * record type's constructor, so record indexes match row positions. The factories share no state
 * and may be called in any order. Every call runs LoadAssetText again and allocates fresh records
 * instead of reusing an earlier result. Field parsing lives in the record constructors, and any
 * exception they throw escapes the factory with no array returned.
 */
using Dortario.Framework;
public partial class ConfigCtrl : BaseCtrl
{
    /// <summary>
    /// Turns the Data_Dungeon1 asset into records, one per returned row. The path literal is the
    /// only thing tying this record type to its asset, so the two change together.
    /// </summary>
    public static Data_Dungeon1[] InitData_Dungeon1()
    {
        // data is row-major: data[i] is a whole row of cells and is passed on intact, so splitting
        // it into fields is left to the record constructor.
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Dungeon1.txt");
        // The length comes from the row count, so a 3-row asset gives a 3-slot array with indexes
        // 0, 1 and 2 and no spare slots.
        Data_Dungeon1[] list = new Data_Dungeon1[data.Length];
        // The strict < bound stops at data.Length - 1. With 3 rows, i takes 0, 1 and 2 and never
        // reads past the last row.
        for (int i = 0;i < data.Length;i++)
        {
            // Slot i is filled from row i, keeping table order. Nothing is sorted, filtered or
            // deduplicated, so identical rows still give separate, equal records.
            list[i] = new Data_Dungeon1( data[i]);
        }
        // With zero rows the loop never runs and a zero-length array is returned. The result is
        // never null, because a null data would already have thrown on data.Length.
        return list;
    }
    /// <summary>
    /// Same shape as the factory above, but for Data_Dungeon1_RewardPool. The two returned arrays
    /// share no indexes or references through this code.
    /// </summary>
    public static Data_Dungeon1_RewardPool[] InitData_Dungeon1_RewardPool()
    {
        // If LoadAssetText returns null, the data.Length read on the next line throws
        // NullReferenceException before any record is allocated.
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Dungeon1_RewardPool.txt");
        Data_Dungeon1_RewardPool[] list = new Data_Dungeon1_RewardPool[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            // If a constructor throws here, list is left partly filled, but the method exits
            // through the exception, so callers never see the half-built array.
            list[i] = new Data_Dungeon1_RewardPool( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Dungeon1Reward rows map to records by position only. A caller looking up by a field
    /// value must search the array, since no index or dictionary is built here.
    /// </summary>
    public static Data_Dungeon1Reward[] InitData_Dungeon1Reward()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Dungeon1Reward.txt");
        Data_Dungeon1Reward[] list = new Data_Dungeon1Reward[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            // Each pass builds a fresh Data_Dungeon1Reward, so two calls give two distinct sets of
            // objects even when the asset is unchanged.
            list[i] = new Data_Dungeon1Reward( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Loads the Data_Dungeon2 table. Being static and touching no field, it needs no ConfigCtrl
    /// instance and can run before or after any sibling factory.
    /// </summary>
    public static Data_Dungeon2[] InitData_Dungeon2()
    {
        // The asset path is a fixed literal and no path is taken from the caller, so a table
        // stored elsewhere needs an edited literal or another factory.
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Dungeon2.txt");
        Data_Dungeon2[] list = new Data_Dungeon2[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Dungeon2( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Dungeon2_Boss records keep the order in which the loader returns the rows, so any
    /// ordering the bosses rely on is set by the asset, not here.
    /// </summary>
    public static Data_Dungeon2_Boss[] InitData_Dungeon2_Boss()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Dungeon2_Boss.txt");
        Data_Dungeon2_Boss[] list = new Data_Dungeon2_Boss[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            // The row reaches the constructor as the same string[] object held in data; no copy is
            // made at this call.
            list[i] = new Data_Dungeon2_Boss( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_EasterConst comes back as an array like every other table. The row count is not checked
    /// here, so a caller reading element 0 relies on the asset having at least one row.
    /// </summary>
    public static Data_EasterConst[] InitData_EasterConst()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_EasterConst.txt");
        Data_EasterConst[] list = new Data_EasterConst[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            // Rows of a jagged array may differ in length, and nothing here checks the column
            // count. The constructor receives each row at whatever length it has.
            list[i] = new Data_EasterConst( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_EasterPack factory. An asset of n rows costs one array of n references plus n record
    /// objects on every call, with no caching in this method.
    /// </summary>
    public static Data_EasterPack[] InitData_EasterPack()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_EasterPack.txt");
        Data_EasterPack[] list = new Data_EasterPack[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_EasterPack( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_EasterPass rows become records in the same positions. For example, the fifth loaded row
    /// ends up at list[4].
    /// </summary>
    public static Data_EasterPass[] InitData_EasterPass()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_EasterPass.txt");
        Data_EasterPass[] list = new Data_EasterPass[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_EasterPass( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_EasterSpin loader. The loop writes every index from 0 to data.Length - 1, so a returned
    /// array has no slot left at its default null.
    /// </summary>
    public static Data_EasterSpin[] InitData_EasterSpin()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_EasterSpin.txt");
        Data_EasterSpin[] list = new Data_EasterSpin[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_EasterSpin( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_EasterSpinCumReward factory. The result length equals the row count LoadAssetText
    /// reported, so list.Length can stand in for that count.
    /// </summary>
    public static Data_EasterSpinCumReward[] InitData_EasterSpinCumReward()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_EasterSpinCumReward.txt");
        Data_EasterSpinCumReward[] list = new Data_EasterSpinCumReward[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_EasterSpinCumReward( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_EasterTask factory. This method only builds records; any check between this table and
    /// other tables happens outside it.
    /// </summary>
    public static Data_EasterTask[] InitData_EasterTask()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_EasterTask.txt");
        Data_EasterTask[] list = new Data_EasterTask[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_EasterTask( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_PropCheck loader. A failure inside LoadAssetText propagates unchanged, because the call
    /// is not wrapped in any try block.
    /// </summary>
    public static Data_PropCheck[] InitData_PropCheck()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_PropCheck.txt");
        Data_PropCheck[] list = new Data_PropCheck[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_PropCheck( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Ads records, one per row and in order. With 0 rows the caller gets an empty array that
    /// it can iterate without a null check.
    /// </summary>
    public static Data_Ads[] InitData_Ads()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Ads.txt");
        Data_Ads[] list = new Data_Ads[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Ads( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Ads_Buy factory. It is independent of InitData_Ads, so loading this table neither loads
    /// nor requires the other one.
    /// </summary>
    public static Data_Ads_Buy[] InitData_Ads_Buy()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Ads_Buy.txt");
        Data_Ads_Buy[] list = new Data_Ads_Buy[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Ads_Buy( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Ads_Const comes back as a plain array. A single-row asset gives a length-1 array rather
    /// than a lone object.
    /// </summary>
    public static Data_Ads_Const[] InitData_Ads_Const()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Ads_Const.txt");
        Data_Ads_Const[] list = new Data_Ads_Const[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Ads_Const( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Ads_UpgradeProp loader. The constructor runs exactly data.Length times, once per row.
    /// </summary>
    public static Data_Ads_UpgradeProp[] InitData_Ads_UpgradeProp()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Ads_UpgradeProp.txt");
        Data_Ads_UpgradeProp[] list = new Data_Ads_UpgradeProp[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Ads_UpgradeProp( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_AdsLimit factory. Values are parsed by the record type, so changing their text format
    /// means editing that constructor, not this method.
    /// </summary>
    public static Data_AdsLimit[] InitData_AdsLimit()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_AdsLimit.txt");
        Data_AdsLimit[] list = new Data_AdsLimit[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_AdsLimit( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Monster loader. The returned array is new and writable, and replacing an element
    /// changes only that array, because the next call builds another one.
    /// </summary>
    public static Data_Monster[] InitData_Monster()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Monster.txt");
        Data_Monster[] list = new Data_Monster[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Monster( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Thanksgiving_Const factory. Slots are filled in ascending order, so an exception at row
    /// k means no rows after k were constructed.
    /// </summary>
    public static Data_Thanksgiving_Const[] InitData_Thanksgiving_Const()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Thanksgiving_Const.txt");
        Data_Thanksgiving_Const[] list = new Data_Thanksgiving_Const[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Thanksgiving_Const( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ThanksgivingLotteryItem loader. Nothing is summed, normalized or cross-checked between
    /// rows here; each record sees only its own row.
    /// </summary>
    public static Data_ThanksgivingLotteryItem[] InitData_ThanksgivingLotteryItem()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ThanksgivingLotteryItem.txt");
        Data_ThanksgivingLotteryItem[] list = new Data_ThanksgivingLotteryItem[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ThanksgivingLotteryItem( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ThanksgivingLotteryTotal factory. A row count of 0 gives an empty array, so callers
    /// must not assume a first entry exists.
    /// </summary>
    public static Data_ThanksgivingLotteryTotal[] InitData_ThanksgivingLotteryTotal()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ThanksgivingLotteryTotal.txt");
        Data_ThanksgivingLotteryTotal[] list = new Data_ThanksgivingLotteryTotal[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ThanksgivingLotteryTotal( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ThanksgivingPack loader. It follows the same path pattern: the Configs folder, then the
    /// type name, then .txt.
    /// </summary>
    public static Data_ThanksgivingPack[] InitData_ThanksgivingPack()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ThanksgivingPack.txt");
        Data_ThanksgivingPack[] list = new Data_ThanksgivingPack[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ThanksgivingPack( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ThanksgivingPassLevel factory. Levels keep the asset's row order position for position,
    /// because nothing reorders them.
    /// </summary>
    public static Data_ThanksgivingPassLevel[] InitData_ThanksgivingPassLevel()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ThanksgivingPassLevel.txt");
        Data_ThanksgivingPassLevel[] list = new Data_ThanksgivingPassLevel[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ThanksgivingPassLevel( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ThanksgivingPassTask loader. Each record is built from exactly one row and receives no
    /// other rows during construction.
    /// </summary>
    public static Data_ThanksgivingPassTask[] InitData_ThanksgivingPassTask()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ThanksgivingPassTask.txt");
        Data_ThanksgivingPassTask[] list = new Data_ThanksgivingPassTask[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ThanksgivingPassTask( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Adventurer factory. Its only effects are the LoadAssetText call and the constructor
    /// calls, so repeated calls just repeat that work.
    /// </summary>
    public static Data_Adventurer[] InitData_Adventurer()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Adventurer.txt");
        Data_Adventurer[] list = new Data_Adventurer[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Adventurer( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ReturnReward_Const loader. The path literal repeats the type name with its underscores,
    /// per the folder-plus-type-name pattern.
    /// </summary>
    public static Data_ReturnReward_Const[] InitData_ReturnReward_Const()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ReturnReward_Const.txt");
        Data_ReturnReward_Const[] list = new Data_ReturnReward_Const[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ReturnReward_Const( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ReturnReward_Task factory. Duplicate rows in the asset are kept, and each becomes its
    /// own entry.
    /// </summary>
    public static Data_ReturnReward_Task[] InitData_ReturnReward_Task()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ReturnReward_Task.txt");
        Data_ReturnReward_Task[] list = new Data_ReturnReward_Task[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ReturnReward_Task( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ReturnRewardPack loader. With 4 rows, the loop runs for i = 0, 1, 2 and 3 and returns
    /// an array of length 4.
    /// </summary>
    public static Data_ReturnRewardPack[] InitData_ReturnRewardPack()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ReturnRewardPack.txt");
        Data_ReturnRewardPack[] list = new Data_ReturnRewardPack[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ReturnRewardPack( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ReturnRewardPoints factory. No sorting is applied, so any order callers expect must
    /// already hold in the asset.
    /// </summary>
    public static Data_ReturnRewardPoints[] InitData_ReturnRewardPoints()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ReturnRewardPoints.txt");
        Data_ReturnRewardPoints[] list = new Data_ReturnRewardPoints[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ReturnRewardPoints( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ReturnRewardSignIn loader. Row i maps to list[i], so positional lookups into this array
    /// depend entirely on the asset's row layout.
    /// </summary>
    public static Data_ReturnRewardSignIn[] InitData_ReturnRewardSignIn()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ReturnRewardSignIn.txt");
        Data_ReturnRewardSignIn[] list = new Data_ReturnRewardSignIn[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ReturnRewardSignIn( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ActivityPass factory. The record type must have a constructor taking a string[] row,
    /// the only argument every factory here passes.
    /// </summary>
    public static Data_ActivityPass[] InitData_ActivityPass()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ActivityPass.txt");
        Data_ActivityPass[] list = new Data_ActivityPass[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ActivityPass( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ActivityPass_Reward loader. It is separate from InitData_ActivityPass, and nothing here
    /// joins rewards to pass rows.
    /// </summary>
    public static Data_ActivityPass_Reward[] InitData_ActivityPass_Reward()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ActivityPass_Reward.txt");
        Data_ActivityPass_Reward[] list = new Data_ActivityPass_Reward[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ActivityPass_Reward( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ActivityPassConst factory. Reading an element past the row count throws
    /// IndexOutOfRangeException in the caller, since no default row is supplied.
    /// </summary>
    public static Data_ActivityPassConst[] InitData_ActivityPassConst()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ActivityPassConst.txt");
        Data_ActivityPassConst[] list = new Data_ActivityPassConst[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ActivityPassConst( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ZombieTD_Const loader. As with every factory here, the array it returns is not reused
    /// by any later call.
    /// </summary>
    public static Data_ZombieTD_Const[] InitData_ZombieTD_Const()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ZombieTD_Const.txt");
        Data_ZombieTD_Const[] list = new Data_ZombieTD_Const[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ZombieTD_Const( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ZombieTDLevel factory. Records line up with row positions, so a 10-row asset yields
    /// list[0] through list[9].
    /// </summary>
    public static Data_ZombieTDLevel[] InitData_ZombieTDLevel()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ZombieTDLevel.txt");
        Data_ZombieTDLevel[] list = new Data_ZombieTDLevel[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ZombieTDLevel( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Story loader. Row cells are passed through as strings, and any splitting or formatting
    /// is left to the Data_Story constructor.
    /// </summary>
    public static Data_Story[] InitData_Story()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Story.txt");
        Data_Story[] list = new Data_Story[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Story( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Reward factory. It is built the same way as the other reward tables, and nothing here
    /// merges it with them.
    /// </summary>
    public static Data_Reward[] InitData_Reward()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Reward.txt");
        Data_Reward[] list = new Data_Reward[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Reward( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Reward_Blueprint loader. A constructor exception on any row discards every record
    /// already built for this table.
    /// </summary>
    public static Data_Reward_Blueprint[] InitData_Reward_Blueprint()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Reward_Blueprint.txt");
        Data_Reward_Blueprint[] list = new Data_Reward_Blueprint[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Reward_Blueprint( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Arena factory. The array length equals the asset's row count, and each slot holds a
    /// distinct object.
    /// </summary>
    public static Data_Arena[] InitData_Arena()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Arena.txt");
        Data_Arena[] list = new Data_Arena[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Arena( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Arena_Const loader. Even constant data is returned as an array, so callers decide which
    /// row to read.
    /// </summary>
    public static Data_Arena_Const[] InitData_Arena_Const()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Arena_Const.txt");
        Data_Arena_Const[] list = new Data_Arena_Const[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Arena_Const( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Arena_Milestone factory. Milestones stay in asset order; for example, the third row
    /// sits at list[2].
    /// </summary>
    public static Data_Arena_Milestone[] InitData_Arena_Milestone()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Arena_Milestone.txt");
        Data_Arena_Milestone[] list = new Data_Arena_Milestone[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Arena_Milestone( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Arena_Reward loader. Nothing in this method links rewards to milestone or task rows.
    /// </summary>
    public static Data_Arena_Reward[] InitData_Arena_Reward()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Arena_Reward.txt");
        Data_Arena_Reward[] list = new Data_Arena_Reward[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Arena_Reward( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Arena_Score_Calculate factory. Row values are only stored; nothing here computes a
    /// score from them.
    /// </summary>
    public static Data_Arena_Score_Calculate[] InitData_Arena_Score_Calculate()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Arena_Score_Calculate.txt");
        Data_Arena_Score_Calculate[] list = new Data_Arena_Score_Calculate[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Arena_Score_Calculate( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Arena_Task loader. A zero-row asset yields an empty array rather than an error.
    /// </summary>
    public static Data_Arena_Task[] InitData_Arena_Task()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Arena_Task.txt");
        Data_Arena_Task[] list = new Data_Arena_Task[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Arena_Task( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Arena_Robot factory. Each call creates new robot records, so changes made to one call's
    /// records do not appear in a later load's records.
    /// </summary>
    public static Data_Arena_Robot[] InitData_Arena_Robot()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Arena_Robot.txt");
        Data_Arena_Robot[] list = new Data_Arena_Robot[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Arena_Robot( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Arena_Robot_Name loader. There is one record per row, and repeated names in the asset
    /// stay repeated here.
    /// </summary>
    public static Data_Arena_Robot_Name[] InitData_Arena_Robot_Name()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Arena_Robot_Name.txt");
        Data_Arena_Robot_Name[] list = new Data_Arena_Robot_Name[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Arena_Robot_Name( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Supervisor factory. It is independent of the other Supervisor tables that follow, each
    /// of which reads its own asset.
    /// </summary>
    public static Data_Supervisor[] InitData_Supervisor()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Supervisor.txt");
        Data_Supervisor[] list = new Data_Supervisor[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Supervisor( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SupervisorCommonDraw loader. Rows are stored as constructed, and no totals are computed
    /// across them.
    /// </summary>
    public static Data_SupervisorCommonDraw[] InitData_SupervisorCommonDraw()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SupervisorCommonDraw.txt");
        Data_SupervisorCommonDraw[] list = new Data_SupervisorCommonDraw[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SupervisorCommonDraw( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SupervisorConst factory. It returns one record per row in a plain array, with no check
    /// that only one row exists.
    /// </summary>
    public static Data_SupervisorConst[] InitData_SupervisorConst()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SupervisorConst.txt");
        Data_SupervisorConst[] list = new Data_SupervisorConst[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SupervisorConst( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SupervisorDrawlPool loader. Rows become pool records in order, and none are dropped.
    /// </summary>
    public static Data_SupervisorDrawlPool[] InitData_SupervisorDrawlPool()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SupervisorDrawlPool.txt");
        Data_SupervisorDrawlPool[] list = new Data_SupervisorDrawlPool[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SupervisorDrawlPool( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SupervisorDrawPack factory. With 2 rows, the constructor runs twice and list has length
    /// 2.
    /// </summary>
    public static Data_SupervisorDrawPack[] InitData_SupervisorDrawPack()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SupervisorDrawPack.txt");
        Data_SupervisorDrawPack[] list = new Data_SupervisorDrawPack[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SupervisorDrawPack( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SupervisorGrowthPack loader. The result is not cached in any field here, so a caller
    /// that needs it again should keep the returned array.
    /// </summary>
    public static Data_SupervisorGrowthPack[] InitData_SupervisorGrowthPack()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SupervisorGrowthPack.txt");
        Data_SupervisorGrowthPack[] list = new Data_SupervisorGrowthPack[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SupervisorGrowthPack( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SupervisorLevel factory. Rows map one-to-one onto records, keeping asset order.
    /// </summary>
    public static Data_SupervisorLevel[] InitData_SupervisorLevel()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SupervisorLevel.txt");
        Data_SupervisorLevel[] list = new Data_SupervisorLevel[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SupervisorLevel( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SupervisorPassLevel loader. It is distinct from Data_ThanksgivingPassLevel, each read
    /// from its own asset by its own method.
    /// </summary>
    public static Data_SupervisorPassLevel[] InitData_SupervisorPassLevel()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SupervisorPassLevel.txt");
        Data_SupervisorPassLevel[] list = new Data_SupervisorPassLevel[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SupervisorPassLevel( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SupervisorPassTask factory. An exception partway through leaves no returned array and
    /// no stored state in ConfigCtrl.
    /// </summary>
    public static Data_SupervisorPassTask[] InitData_SupervisorPassTask()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SupervisorPassTask.txt");
        Data_SupervisorPassTask[] list = new Data_SupervisorPassTask[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SupervisorPassTask( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SupervisorPiecePropPack loader. Each row goes to exactly one constructor call, in
    /// ascending index order.
    /// </summary>
    public static Data_SupervisorPiecePropPack[] InitData_SupervisorPiecePropPack()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SupervisorPiecePropPack.txt");
        Data_SupervisorPiecePropPack[] list = new Data_SupervisorPiecePropPack[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SupervisorPiecePropPack( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SupervisorRateUpPool factory. The load order is the only order this code gives the
    /// returned array.
    /// </summary>
    public static Data_SupervisorRateUpPool[] InitData_SupervisorRateUpPool()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SupervisorRateUpPool.txt");
        Data_SupervisorRateUpPool[] list = new Data_SupervisorRateUpPool[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SupervisorRateUpPool( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SupervisorSkillBase loader. Base and level skill rows come from two assets through two
    /// methods, and only callers join them.
    /// </summary>
    public static Data_SupervisorSkillBase[] InitData_SupervisorSkillBase()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SupervisorSkillBase.txt");
        Data_SupervisorSkillBase[] list = new Data_SupervisorSkillBase[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SupervisorSkillBase( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SupervisorSkillLevel factory. An n-row asset gives n records; for example, 20 rows give
    /// list[0] to list[19].
    /// </summary>
    public static Data_SupervisorSkillLevel[] InitData_SupervisorSkillLevel()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SupervisorSkillLevel.txt");
        Data_SupervisorSkillLevel[] list = new Data_SupervisorSkillLevel[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SupervisorSkillLevel( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SupervisorStar loader. Star rows are not checked for range or order here.
    /// </summary>
    public static Data_SupervisorStar[] InitData_SupervisorStar()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SupervisorStar.txt");
        Data_SupervisorStar[] list = new Data_SupervisorStar[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SupervisorStar( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Manager factory. It uses the same load-allocate-fill pattern, so records stay aligned
    /// with row positions.
    /// </summary>
    public static Data_Manager[] InitData_Manager()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Manager.txt");
        Data_Manager[] list = new Data_Manager[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            // Builds each manager record from a single row. A row that makes the constructor throw
            // aborts the whole table, not just that entry.
            list[i] = new Data_Manager( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ManagerQuality loader. A zero-row asset leaves callers with an empty array to handle.
    /// </summary>
    public static Data_ManagerQuality[] InitData_ManagerQuality()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ManagerQuality.txt");
        Data_ManagerQuality[] list = new Data_ManagerQuality[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ManagerQuality( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_ManagerUpgrade factory. Adjacent identical rows still become separate records.
    /// </summary>
    public static Data_ManagerUpgrade[] InitData_ManagerUpgrade()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_ManagerUpgrade.txt");
        Data_ManagerUpgrade[] list = new Data_ManagerUpgrade[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_ManagerUpgrade( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Role loader. Every record is new; the only thing shared with data is the row array
    /// reference passed in.
    /// </summary>
    public static Data_Role[] InitData_Role()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Role.txt");
        Data_Role[] list = new Data_Role[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Role( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Unit factory. Rows are not checked here, so a null row inside data reaches the
    /// constructor as null.
    /// </summary>
    public static Data_Unit[] InitData_Unit()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Unit.txt");
        Data_Unit[] list = new Data_Unit[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Unit( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_Technology_Upgrade loader. The path literal carries the type name's underscore, per the
    /// folder-plus-type-name pattern.
    /// </summary>
    public static Data_Technology_Upgrade[] InitData_Technology_Upgrade()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_Technology_Upgrade.txt");
        Data_Technology_Upgrade[] list = new Data_Technology_Upgrade[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_Technology_Upgrade( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_TechnologyBuff factory. Rows are stored one record each and are not combined or summed
    /// here.
    /// </summary>
    public static Data_TechnologyBuff[] InitData_TechnologyBuff()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_TechnologyBuff.txt");
        Data_TechnologyBuff[] list = new Data_TechnologyBuff[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_TechnologyBuff( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_CumulativePay loader. Asset order is kept as-is, so any ascending sequence callers need
    /// must already exist in the asset.
    /// </summary>
    public static Data_CumulativePay[] InitData_CumulativePay()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_CumulativePay.txt");
        Data_CumulativePay[] list = new Data_CumulativePay[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_CumulativePay( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_CumulativePay_Const factory. It returns an array, so a caller reading element 0 needs
    /// at least one row present.
    /// </summary>
    public static Data_CumulativePay_Const[] InitData_CumulativePay_Const()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_CumulativePay_Const.txt");
        Data_CumulativePay_Const[] list = new Data_CumulativePay_Const[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_CumulativePay_Const( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_CumulativePay_Reward loader. No link to Data_CumulativePay rows is made here, only a
    /// separately loaded array.
    /// </summary>
    public static Data_CumulativePay_Reward[] InitData_CumulativePay_Reward()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_CumulativePay_Reward.txt");
        Data_CumulativePay_Reward[] list = new Data_CumulativePay_Reward[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_CumulativePay_Reward( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SlotMachine factory. It creates one record per row, in ascending index order.
    /// </summary>
    public static Data_SlotMachine[] InitData_SlotMachine()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SlotMachine.txt");
        Data_SlotMachine[] list = new Data_SlotMachine[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SlotMachine( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SlotMachine_CheckType loader. Any codes held in the rows are interpreted by the
    /// constructor, not by this method.
    /// </summary>
    public static Data_SlotMachine_CheckType[] InitData_SlotMachine_CheckType()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SlotMachine_CheckType.txt");
        Data_SlotMachine_CheckType[] list = new Data_SlotMachine_CheckType[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SlotMachine_CheckType( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SlotMachine_Design factory. The array length always equals data.Length, with no slot
    /// skipped.
    /// </summary>
    public static Data_SlotMachine_Design[] InitData_SlotMachine_Design()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SlotMachine_Design.txt");
        Data_SlotMachine_Design[] list = new Data_SlotMachine_Design[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SlotMachine_Design( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SlotMachine_Discount loader. Values are stored as the constructor parses them and are
    /// not applied to anything here.
    /// </summary>
    public static Data_SlotMachine_Discount[] InitData_SlotMachine_Discount()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SlotMachine_Discount.txt");
        Data_SlotMachine_Discount[] list = new Data_SlotMachine_Discount[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SlotMachine_Discount( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_SlotMachineReward factory. It is loaded separately from the SlotMachine tables above,
    /// and nothing here joins them.
    /// </summary>
    public static Data_SlotMachineReward[] InitData_SlotMachineReward()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_SlotMachineReward.txt");
        Data_SlotMachineReward[] list = new Data_SlotMachineReward[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_SlotMachineReward( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_FreeReward loader. With 1 row, the loop runs once and the result has length 1.
    /// </summary>
    public static Data_FreeReward[] InitData_FreeReward()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_FreeReward.txt");
        Data_FreeReward[] list = new Data_FreeReward[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_FreeReward( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_MothersDayConst factory. Const rows come back as an array sized to the row count.
    /// </summary>
    public static Data_MothersDayConst[] InitData_MothersDayConst()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_MothersDayConst.txt");
        Data_MothersDayConst[] list = new Data_MothersDayConst[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_MothersDayConst( data[i]);
        }
        return list;
    }
    /// <summary>
    /// Data_MothersDayLotteryItem loader. Like every factory here, it returns a new array whose
    /// slot i was built from row i.
    /// </summary>
    public static Data_MothersDayLotteryItem[] InitData_MothersDayLotteryItem()
    {
        string[][] data = LoadAssetText(dataFilePath:"Assets/ResBundles/Configs/Data_MothersDayLotteryItem.txt");
        Data_MothersDayLotteryItem[] list = new Data_MothersDayLotteryItem[data.Length];
        for (int i = 0;i < data.Length;i++)
        {
            list[i] = new Data_MothersDayLotteryItem( data[i]);
        }
        return list;
    }
}
