/*
 * Builds in-memory config tables from text assets. Every static method here reads one fixed path
 * under Assets/ResBundles/Configs through LoadAssetText, which hands back the file as an array of
 * rows, each row an array of strings. The method then sizes a result array to the row count and
 * builds one record per row by passing that row's strings to the record type's constructor, so row
 * i lands at index i. The methods keep no state and do not call one another, so they can run in
 * any order, and each call builds a fresh array. Each asset path ends in the record type's own
 * name plus .txt, and each method is named Init followed by that type name.
 */
using Dortario.Framework;

public partial class ConfigCtrl : BaseCtrl
{
    /// <summary>
    /// Returns one Data_Device_Activity_KeypointLv per row of its asset, in file order; a file with
    /// three rows gives an array of length three whose entry 0 comes from the first row.
    /// </summary>
    public static Data_Device_Activity_KeypointLv[] InitData_Device_Activity_KeypointLv()
    {
        // The path is a string literal, so renaming the record type or moving the asset leaves
        // this lookup unchanged until the literal is edited to match.
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Activity_KeypointLv.txt");
        // Sizing the array from dataArray.Length up front means no resizing is needed and the loop
        // fills every slot; an asset with zero rows yields an empty array rather than null.
        Data_Device_Activity_KeypointLv[] mData = new Data_Device_Activity_KeypointLv[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            // The whole row goes to the constructor, so the record type decides which column feeds
            // which field, and a column added to the file needs a matching change there.
            mData[i] = new Data_Device_Activity_KeypointLv(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_Device_Lvl on its own; the Data_Device_Lvl_1 and Data_Device_Lvl_Act tables below
    /// each read a separate file and return a separate array.
    /// </summary>
    public static Data_Device_Lvl[] InitData_Device_Lvl()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Lvl.txt");
        Data_Device_Lvl[] mData = new Data_Device_Lvl[dataArray.Length] ;
        // Index i runs from 0 to Length - 1, so for four rows the loop runs with i = 0, 1, 2, 3
        // and fills each slot exactly once.
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Device_Lvl(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Nothing here filters, sorts or removes duplicates, so two identical rows in
    /// Data_Device_Lvl_1.txt become two distinct records in the returned array.
    /// </summary>
    public static Data_Device_Lvl_1[] InitData_Device_Lvl_1()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Lvl_1.txt");
        Data_Device_Lvl_1[] mData = new Data_Device_Lvl_1[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            // If this constructor throws on a malformed row, the exception leaves the method and
            // the partly filled local array is dropped, so no half-built table is returned.
            mData[i] = new Data_Device_Lvl_1(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_Device_Lvl_Act1 through Data_Device_Lvl_Act9 each have their own record type, asset and
    /// method; they share the pattern but no code.
    /// </summary>
    public static Data_Device_Lvl_Act1[] InitData_Device_Lvl_Act1()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Lvl_Act1.txt");
        Data_Device_Lvl_Act1[] mData = new Data_Device_Lvl_Act1[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            // Row order in the asset is kept: the record at index i comes from row i, so any
            // caller that reads this array by position depends on the file's row order.
            mData[i] = new Data_Device_Lvl_Act1(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Each call loads the asset again and allocates a new Data_Device_Lvl_Act2 array, because the
    /// method stores nothing between calls.
    /// </summary>
    public static Data_Device_Lvl_Act2[] InitData_Device_Lvl_Act2()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Lvl_Act2.txt");
        Data_Device_Lvl_Act2[] mData = new Data_Device_Lvl_Act2[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            // After the loop, every slot holds a constructed record; a row count of 0 skips the
            // loop and returns the empty array as is.
            mData[i] = new Data_Device_Lvl_Act2(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Static, so no ConfigCtrl instance is needed to build the Data_Device_Lvl_Act3 table.
    /// </summary>
    public static Data_Device_Lvl_Act3[] InitData_Device_Lvl_Act3()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Lvl_Act3.txt");
        Data_Device_Lvl_Act3[] mData = new Data_Device_Lvl_Act3[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Device_Lvl_Act3(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_Device_Lvl_Act4.txt; the result length equals its row count, so six rows give
    /// indices 0 through 5.
    /// </summary>
    public static Data_Device_Lvl_Act4[] InitData_Device_Lvl_Act4()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Lvl_Act4.txt");
        Data_Device_Lvl_Act4[] mData = new Data_Device_Lvl_Act4[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Device_Lvl_Act4(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds the Data_Device_Lvl_Act5 table from its own file, independent of the other numbered
    /// tables, so loading it first or last makes no difference here.
    /// </summary>
    public static Data_Device_Lvl_Act5[] InitData_Device_Lvl_Act5()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Lvl_Act5.txt");
        Data_Device_Lvl_Act5[] mData = new Data_Device_Lvl_Act5[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Device_Lvl_Act5(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// The Data_Device_Lvl_Act6 records follow file order; reordering rows in the asset reorders
    /// the array.
    /// </summary>
    public static Data_Device_Lvl_Act6[] InitData_Device_Lvl_Act6()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Lvl_Act6.txt");
        Data_Device_Lvl_Act6[] mData = new Data_Device_Lvl_Act6[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Device_Lvl_Act6(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// A bad row in Data_Device_Lvl_Act7.txt stops this load with the constructor's exception; the
    /// other tables are unaffected, since each method runs alone.
    /// </summary>
    public static Data_Device_Lvl_Act7[] InitData_Device_Lvl_Act7()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Lvl_Act7.txt");
        Data_Device_Lvl_Act7[] mData = new Data_Device_Lvl_Act7[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Device_Lvl_Act7(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Returns Data_Device_Lvl_Act8 records one-to-one with the asset's rows, with no header
    /// skipping done here.
    /// </summary>
    public static Data_Device_Lvl_Act8[] InitData_Device_Lvl_Act8()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Lvl_Act8.txt");
        Data_Device_Lvl_Act8[] mData = new Data_Device_Lvl_Act8[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Device_Lvl_Act8(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Last of the numbered tables; like the rest, its path literal matches the type name
    /// Data_Device_Lvl_Act9.
    /// </summary>
    public static Data_Device_Lvl_Act9[] InitData_Device_Lvl_Act9()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Lvl_Act9.txt");
        Data_Device_Lvl_Act9[] mData = new Data_Device_Lvl_Act9[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Device_Lvl_Act9(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_Device_Rank rows map to records by position; two calls give two separate arrays that do
    /// not share their outer array.
    /// </summary>
    public static Data_Device_Rank[] InitData_Device_Rank()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Rank.txt");
        Data_Device_Rank[] mData = new Data_Device_Rank[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Device_Rank(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_Device_Star; the result length equals the file's row count.
    /// </summary>
    public static Data_Device_Star[] InitData_Device_Star()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Star.txt");
        Data_Device_Star[] mData = new Data_Device_Star[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Device_Star(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_Device_Act is read from its own asset and is separate from the Data_Device_Lvl_Act
    /// tables above.
    /// </summary>
    public static Data_Device_Act[] InitData_Device_Act()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Act.txt");
        Data_Device_Act[] mData = new Data_Device_Act[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Device_Act(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_Device_Renovate records in file order; an empty asset gives a zero-length array.
    /// </summary>
    public static Data_Device_Renovate[] InitData_Device_Renovate()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Renovate.txt");
        Data_Device_Renovate[] mData = new Data_Device_Renovate[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Device_Renovate(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads the Data_Device table itself, which is kept apart from the Data_Device_ tables around
    /// it.
    /// </summary>
    public static Data_Device[] InitData_Device()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device.txt");
        Data_Device[] mData = new Data_Device[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Device(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_Device_Table comes from its own file; each row's strings are handed whole to the
    /// constructor.
    /// </summary>
    public static Data_Device_Table[] InitData_Device_Table()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Device_Table.txt");
        Data_Device_Table[] mData = new Data_Device_Table[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Device_Table(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Returns a fresh Data_Product array per call; nothing is stored on ConfigCtrl.
    /// </summary>
    public static Data_Product[] InitData_Product()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Product.txt");
        Data_Product[] mData = new Data_Product[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Product(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_AutoBuildCost keeps row order, so entry i reflects row i of its asset.
    /// </summary>
    public static Data_AutoBuildCost[] InitData_AutoBuildCost()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_AutoBuildCost.txt");
        Data_AutoBuildCost[] mData = new Data_AutoBuildCost[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_AutoBuildCost(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_Blueprint_BuildOrDecompose records; duplicate rows are kept as separate entries.
    /// </summary>
    public static Data_Blueprint_BuildOrDecompose[] InitData_Blueprint_BuildOrDecompose()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Blueprint_BuildOrDecompose.txt");
        Data_Blueprint_BuildOrDecompose[] mData = new Data_Blueprint_BuildOrDecompose[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Blueprint_BuildOrDecompose(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_Blueprint_Directional; its path literal must be edited by hand if the asset
    /// moves.
    /// </summary>
    public static Data_Blueprint_Directional[] InitData_Blueprint_Directional()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Blueprint_Directional.txt");
        Data_Blueprint_Directional[] mData = new Data_Blueprint_Directional[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Blueprint_Directional(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// For Data_Blueprint_GearLv, a file of ten rows yields indices 0 through 9, one record each.
    /// </summary>
    public static Data_Blueprint_GearLv[] InitData_Blueprint_GearLv()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Blueprint_GearLv.txt");
        Data_Blueprint_GearLv[] mData = new Data_Blueprint_GearLv[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Blueprint_GearLv(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_Blueprint_Quality is read in full before any record is built, since LoadAssetText
    /// returns every row at once.
    /// </summary>
    public static Data_Blueprint_Quality[] InitData_Blueprint_Quality()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Blueprint_Quality.txt");
        Data_Blueprint_Quality[] mData = new Data_Blueprint_Quality[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Blueprint_Quality(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_Blueprint_QualityWeight in file order; any ordering the caller relies on comes
    /// from the asset, not from this method.
    /// </summary>
    public static Data_Blueprint_QualityWeight[] InitData_Blueprint_QualityWeight()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Blueprint_QualityWeight.txt");
        Data_Blueprint_QualityWeight[] mData = new Data_Blueprint_QualityWeight[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Blueprint_QualityWeight(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_Blueprint_Random; an exception from any row's constructor aborts the whole load.
    /// </summary>
    public static Data_Blueprint_Random[] InitData_Blueprint_Random()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Blueprint_Random.txt");
        Data_Blueprint_Random[] mData = new Data_Blueprint_Random[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Blueprint_Random(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// The Data_Gear table comes first of the Gear group here, but the group's methods do not
    /// depend on one another.
    /// </summary>
    public static Data_Gear[] InitData_Gear()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Gear.txt");
        Data_Gear[] mData = new Data_Gear[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Gear(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_Gear_Affix, one record per row, with no lookup or index built here.
    /// </summary>
    public static Data_Gear_Affix[] InitData_Gear_Affix()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Gear_Affix.txt");
        Data_Gear_Affix[] mData = new Data_Gear_Affix[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Gear_Affix(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_Gear_AffixAttr comes from its own asset, separate from Data_Gear_Affix.
    /// </summary>
    public static Data_Gear_AffixAttr[] InitData_Gear_AffixAttr()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Gear_AffixAttr.txt");
        Data_Gear_AffixAttr[] mData = new Data_Gear_AffixAttr[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Gear_AffixAttr(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_Gear_Attr; the array length equals the number of rows LoadAssetText returns.
    /// </summary>
    public static Data_Gear_Attr[] InitData_Gear_Attr()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Gear_Attr.txt");
        Data_Gear_Attr[] mData = new Data_Gear_Attr[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Gear_Attr(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_Gear_DressedSlot records keep the file's order at the same indices.
    /// </summary>
    public static Data_Gear_DressedSlot[] InitData_Gear_DressedSlot()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Gear_DressedSlot.txt");
        Data_Gear_DressedSlot[] mData = new Data_Gear_DressedSlot[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Gear_DressedSlot(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_Gear_Quality; separate from Data_Blueprint_Quality above, with its own file and
    /// type.
    /// </summary>
    public static Data_Gear_Quality[] InitData_Gear_Quality()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Gear_Quality.txt");
        Data_Gear_Quality[] mData = new Data_Gear_Quality[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Gear_Quality(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_EffectRes; each row's string array is passed as is to the record constructor.
    /// </summary>
    public static Data_EffectRes[] InitData_EffectRes()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_EffectRes.txt");
        Data_EffectRes[] mData = new Data_EffectRes[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_EffectRes(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_PassLevel comes from its own file; callers get a new array per call.
    /// </summary>
    public static Data_PassLevel[] InitData_PassLevel()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_PassLevel.txt");
        Data_PassLevel[] mData = new Data_PassLevel[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_PassLevel(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_PassList in file order; an empty file gives an empty array.
    /// </summary>
    public static Data_PassList[] InitData_PassList()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_PassList.txt");
        Data_PassList[] mData = new Data_PassList[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_PassList(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_PassTask; no filtering happens, so every row becomes a record.
    /// </summary>
    public static Data_PassTask[] InitData_PassTask()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_PassTask.txt");
        Data_PassTask[] mData = new Data_PassTask[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_PassTask(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// The one table here whose type and path start with UI_ rather than Data_; otherwise it
    /// follows the same load-and-construct steps.
    /// </summary>
    public static UI_Attribute[] InitUI_Attribute()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/UI_Attribute.txt");
        UI_Attribute[] mData = new UI_Attribute[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new UI_Attribute(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_Vip by position: row 0 becomes entry 0, row 1 entry 1, and so on.
    /// </summary>
    public static Data_Vip[] InitData_Vip()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Vip.txt");
        Data_Vip[] mData = new Data_Vip[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Vip(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_HallowLotteryItem; separate from the Total table that follows.
    /// </summary>
    public static Data_HallowLotteryItem[] InitData_HallowLotteryItem()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_HallowLotteryItem.txt");
        Data_HallowLotteryItem[] mData = new Data_HallowLotteryItem[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_HallowLotteryItem(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_HallowLotteryTotalItem is read from its own asset into a fresh array.
    /// </summary>
    public static Data_HallowLotteryTotalItem[] InitData_HallowLotteryTotalItem()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_HallowLotteryTotalItem.txt");
        Data_HallowLotteryTotalItem[] mData = new Data_HallowLotteryTotalItem[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_HallowLotteryTotalItem(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Even a _Const table comes back as an array; a one-row file gives length one, read at index
    /// 0.
    /// </summary>
    public static Data_Hallowmas_Const[] InitData_Hallowmas_Const()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Hallowmas_Const.txt");
        Data_Hallowmas_Const[] mData = new Data_Hallowmas_Const[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Hallowmas_Const(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_HallowmasBossRankingReward in file order; rows are not sorted here.
    /// </summary>
    public static Data_HallowmasBossRankingReward[] InitData_HallowmasBossRankingReward()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_HallowmasBossRankingReward.txt");
        Data_HallowmasBossRankingReward[] mData = new Data_HallowmasBossRankingReward[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_HallowmasBossRankingReward(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_HallowmasPack; a constructor exception on any row ends the load with no result.
    /// </summary>
    public static Data_HallowmasPack[] InitData_HallowmasPack()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_HallowmasPack.txt");
        Data_HallowmasPack[] mData = new Data_HallowmasPack[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_HallowmasPack(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_HallowmasPassLevel is separate from Data_PassLevel above, with its own file and type.
    /// </summary>
    public static Data_HallowmasPassLevel[] InitData_HallowmasPassLevel()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_HallowmasPassLevel.txt");
        Data_HallowmasPassLevel[] mData = new Data_HallowmasPassLevel[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_HallowmasPassLevel(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_HallowPassTask, one record per row.
    /// </summary>
    public static Data_HallowPassTask[] InitData_HallowPassTask()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_HallowPassTask.txt");
        Data_HallowPassTask[] mData = new Data_HallowPassTask[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_HallowPassTask(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_Loot_Const as an array like every other table here, even for a single row.
    /// </summary>
    public static Data_Loot_Const[] InitData_Loot_Const()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Loot_Const.txt");
        Data_Loot_Const[] mData = new Data_Loot_Const[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Loot_Const(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_Loot_EachLoot keeps row order from its asset.
    /// </summary>
    public static Data_Loot_EachLoot[] InitData_Loot_EachLoot()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Loot_EachLoot.txt");
        Data_Loot_EachLoot[] mData = new Data_Loot_EachLoot[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Loot_EachLoot(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_Loot_EquipLv; the array length equals the row count.
    /// </summary>
    public static Data_Loot_EquipLv[] InitData_Loot_EquipLv()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Loot_EquipLv.txt");
        Data_Loot_EquipLv[] mData = new Data_Loot_EquipLv[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Loot_EquipLv(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_Loot_QualityWeight is separate from Data_Blueprint_QualityWeight, with its own path and
    /// type.
    /// </summary>
    public static Data_Loot_QualityWeight[] InitData_Loot_QualityWeight()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Loot_QualityWeight.txt");
        Data_Loot_QualityWeight[] mData = new Data_Loot_QualityWeight[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Loot_QualityWeight(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_Loot_ShovelCost; duplicate rows stay as separate records.
    /// </summary>
    public static Data_Loot_ShovelCost[] InitData_Loot_ShovelCost()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Loot_ShovelCost.txt");
        Data_Loot_ShovelCost[] mData = new Data_Loot_ShovelCost[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Loot_ShovelCost(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_Shop_Const as an array; a caller wanting one value still indexes into it.
    /// </summary>
    public static Data_Shop_Const[] InitData_Shop_Const()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Shop_Const.txt");
        Data_Shop_Const[] mData = new Data_Shop_Const[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Shop_Const(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_Shop_Lv in file order.
    /// </summary>
    public static Data_Shop_Lv[] InitData_Shop_Lv()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Shop_Lv.txt");
        Data_Shop_Lv[] mData = new Data_Shop_Lv[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Shop_Lv(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_Shop_ProficiencyLv is read from its own file, apart from Data_Shop_Lv.
    /// </summary>
    public static Data_Shop_ProficiencyLv[] InitData_Shop_ProficiencyLv()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Shop_ProficiencyLv.txt");
        Data_Shop_ProficiencyLv[] mData = new Data_Shop_ProficiencyLv[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Shop_ProficiencyLv(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_Shop_Rank, one record per row, in a new array per call.
    /// </summary>
    public static Data_Shop_Rank[] InitData_Shop_Rank()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Shop_Rank.txt");
        Data_Shop_Rank[] mData = new Data_Shop_Rank[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Shop_Rank(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_Shop_Rank_Task has its own asset; an empty file yields an empty array.
    /// </summary>
    public static Data_Shop_Rank_Task[] InitData_Shop_Rank_Task()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Shop_Rank_Task.txt");
        Data_Shop_Rank_Task[] mData = new Data_Shop_Rank_Task[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Shop_Rank_Task(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_WeaponType; row i becomes entry i.
    /// </summary>
    public static Data_WeaponType[] InitData_WeaponType()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_WeaponType.txt");
        Data_WeaponType[] mData = new Data_WeaponType[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_WeaponType(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_Player_Avatar; the record constructor decides how each row's columns are read.
    /// </summary>
    public static Data_Player_Avatar[] InitData_Player_Avatar()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Player_Avatar.txt");
        Data_Player_Avatar[] mData = new Data_Player_Avatar[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Player_Avatar(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_Player_Const as an array, like the other _Const tables.
    /// </summary>
    public static Data_Player_Const[] InitData_Player_Const()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Player_Const.txt");
        Data_Player_Const[] mData = new Data_Player_Const[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Player_Const(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_Player_Relation keeps its file's row order.
    /// </summary>
    public static Data_Player_Relation[] InitData_Player_Relation()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Player_Relation.txt");
        Data_Player_Relation[] mData = new Data_Player_Relation[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Player_Relation(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_Player_Role, separate from its _Lv and _Reward tables below.
    /// </summary>
    public static Data_Player_Role[] InitData_Player_Role()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Player_Role.txt");
        Data_Player_Role[] mData = new Data_Player_Role[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Player_Role(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_Player_Role_Lv; five rows give a length-five array.
    /// </summary>
    public static Data_Player_Role_Lv[] InitData_Player_Role_Lv()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Player_Role_Lv.txt");
        Data_Player_Role_Lv[] mData = new Data_Player_Role_Lv[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Player_Role_Lv(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_Player_Role_Reward is built fresh on each call.
    /// </summary>
    public static Data_Player_Role_Reward[] InitData_Player_Role_Reward()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Player_Role_Reward.txt");
        Data_Player_Role_Reward[] mData = new Data_Player_Role_Reward[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Player_Role_Reward(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_ActSavingPot, which has its own file apart from Data_SavingPot.
    /// </summary>
    public static Data_ActSavingPot[] InitData_ActSavingPot()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_ActSavingPot.txt");
        Data_ActSavingPot[] mData = new Data_ActSavingPot[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_ActSavingPot(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_SavingPot in file order.
    /// </summary>
    public static Data_SavingPot[] InitData_SavingPot()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_SavingPot.txt");
        Data_SavingPot[] mData = new Data_SavingPot[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_SavingPot(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_SavingPot_Const as an array; a single row sits at index 0.
    /// </summary>
    public static Data_SavingPot_Const[] InitData_SavingPot_Const()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_SavingPot_Const.txt");
        Data_SavingPot_Const[] mData = new Data_SavingPot_Const[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_SavingPot_Const(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_Turntable_Const comes back as an array like the other _Const tables.
    /// </summary>
    public static Data_Turntable_Const[] InitData_Turntable_Const()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Turntable_Const.txt");
        Data_Turntable_Const[] mData = new Data_Turntable_Const[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Turntable_Const(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_Turntable_Reward, one record per row, keeping duplicates.
    /// </summary>
    public static Data_Turntable_Reward[] InitData_Turntable_Reward()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Turntable_Reward.txt");
        Data_Turntable_Reward[] mData = new Data_Turntable_Reward[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Turntable_Reward(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_NewYear_Const as an array.
    /// </summary>
    public static Data_NewYear_Const[] InitData_NewYear_Const()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_NewYear_Const.txt");
        Data_NewYear_Const[] mData = new Data_NewYear_Const[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_NewYear_Const(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_NewYearLotteryItem is separate from the Total table that follows.
    /// </summary>
    public static Data_NewYearLotteryItem[] InitData_NewYearLotteryItem()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_NewYearLotteryItem.txt");
        Data_NewYearLotteryItem[] mData = new Data_NewYearLotteryItem[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_NewYearLotteryItem(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_NewYearLotteryTotalItem from its own asset.
    /// </summary>
    public static Data_NewYearLotteryTotalItem[] InitData_NewYearLotteryTotalItem()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_NewYearLotteryTotalItem.txt");
        Data_NewYearLotteryTotalItem[] mData = new Data_NewYearLotteryTotalItem[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_NewYearLotteryTotalItem(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_NewYearPack; a bad row's constructor exception aborts the load.
    /// </summary>
    public static Data_NewYearPack[] InitData_NewYearPack()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_NewYearPack.txt");
        Data_NewYearPack[] mData = new Data_NewYearPack[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_NewYearPack(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_NewYearPass keeps row order at matching indices.
    /// </summary>
    public static Data_NewYearPass[] InitData_NewYearPass()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_NewYearPass.txt");
        Data_NewYearPass[] mData = new Data_NewYearPass[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_NewYearPass(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_NewYearTask in a new array per call.
    /// </summary>
    public static Data_NewYearTask[] InitData_NewYearTask()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_NewYearTask.txt");
        Data_NewYearTask[] mData = new Data_NewYearTask[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_NewYearTask(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_SevenDayPointsReward; the length equals the row count.
    /// </summary>
    public static Data_SevenDayPointsReward[] InitData_SevenDayPointsReward()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_SevenDayPointsReward.txt");
        Data_SevenDayPointsReward[] mData = new Data_SevenDayPointsReward[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_SevenDayPointsReward(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_SevenDayTask comes from its own file, apart from the points table above.
    /// </summary>
    public static Data_SevenDayTask[] InitData_SevenDayTask()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_SevenDayTask.txt");
        Data_SevenDayTask[] mData = new Data_SevenDayTask[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_SevenDayTask(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Builds Data_SystemDefine, one record per row in file order.
    /// </summary>
    public static Data_SystemDefine[] InitData_SystemDefine()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_SystemDefine.txt");
        Data_SystemDefine[] mData = new Data_SystemDefine[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_SystemDefine(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_SystemStatus; an empty asset gives an empty array.
    /// </summary>
    public static Data_SystemStatus[] InitData_SystemStatus()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_SystemStatus.txt");
        Data_SystemStatus[] mData = new Data_SystemStatus[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_SystemStatus(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Data_Employee is built fresh on each call, with nothing stored on the class.
    /// </summary>
    public static Data_Employee[] InitData_Employee()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Employee.txt");
        Data_Employee[] mData = new Data_Employee[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Employee(dataArray[i]);
        }
        return mData;
    }
    
    /// <summary>
    /// Loads Data_Guide the same way as every table above: read the rows, size the array, construct
    /// each record in order.
    /// </summary>
    public static Data_Guide[] InitData_Guide()
    {
        string[][] dataArray = LoadAssetText("Assets/ResBundles/Configs/Data_Guide.txt");
        Data_Guide[] mData = new Data_Guide[dataArray.Length] ;
        for (int i = 0; i < dataArray.Length; i++)
        {
            mData[i] = new Data_Guide(dataArray[i]);
        }
        return mData;
    }
}
