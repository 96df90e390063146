/*
 * Turns each config text asset under Assets/ResBundles/Configs into an array of typed rows. Every
 * loader asks LoadAssetText for its file as a string[][] of rows, allocates an array of the same
 * length, and builds one Data_ object per row by passing that row's fields to its constructor. The
 * loaders share no state and do not call each other, so they can run in any order. Each call
 * invokes LoadAssetText again and returns a new array of new row objects. The path literal and the
 * element type must name the same table, since nothing here checks that they match.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using Dortario.Framework;

public partial class ConfigCtrl : BaseCtrl
{
        /// <summary>
        /// Builds the Data_Guide_Face table; like every loader below, element i of the result comes
        /// from row i of the asset, so row order in the text file is index order in memory.
        /// </summary>
        public static Data_Guide_Face[] InitData_Guide_Face()
        {
            // The outer array holds rows and each inner string[] holds one row's fields; how the
            // text is split into them is decided inside LoadAssetText.
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Guide_Face.txt");
            // Sizing from textData.Length gives exactly one element per row: a 3-row asset gives a
            // 3-element array, and a 0-row asset gives an empty array rather than null.
            Data_Guide_Face[] asset = new Data_Guide_Face[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                // The constructor receives the row array itself and does all field parsing; if it
                // throws on a malformed row, the exception leaves this method and no partial array
                // is returned.
                asset[i] = new Data_Guide_Face(textData[i]);
            }
            // An empty asset still reaches this return with a zero-length array, so iterating the
            // result needs no special case for empty files.
            return asset;
         }

        /// <summary>
        /// Same row-per-element pattern for Data_Guide_Role; the path is not derived from the type,
        /// so renaming the .txt means editing this literal by hand.
        /// </summary>
        public static Data_Guide_Role[] InitData_Guide_Role()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Guide_Role.txt");
            Data_Guide_Role[] asset = new Data_Guide_Role[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Guide_Role(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Loads Data_Guide_Task rows; with 5 rows the loop runs i = 0..4 and writes
        /// asset[0]..asset[4], leaving no null slots.
        /// </summary>
        public static Data_Guide_Task[] InitData_Guide_Task()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Guide_Task.txt");
            Data_Guide_Task[] asset = new Data_Guide_Task[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Guide_Task(textData[i]);
            }
            return asset;
         }

        public static Data_Guide_Task_Phase[] InitData_Guide_Task_Phase()
        {
            // Data_Guide_Task_Phase is read from its own asset; nothing here links phases to the
            // rows loaded by InitData_Guide_Task.
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Guide_Task_Phase.txt");
            Data_Guide_Task_Phase[] asset = new Data_Guide_Task_Phase[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Guide_Task_Phase(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Returns Data_Language rows in file order; no key lookup is built here, so finding an
        /// entry means scanning the array or indexing it elsewhere.
        /// </summary>
        public static Data_Language[] InitData_Language()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Language.txt");
            Data_Language[] asset = new Data_Language[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Language(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Each call allocates a new array and new Data_ActGrowthPack objects, so callers that want
        /// one shared table must keep the result themselves.
        /// </summary>
        public static Data_ActGrowthPack[] InitData_ActGrowthPack()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_ActGrowthPack.txt");
            Data_ActGrowthPack[] asset = new Data_ActGrowthPack[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_ActGrowthPack(textData[i]);
            }
            return asset;
         }

        public static Data_ActGrowthPackUnlockType[] InitData_ActGrowthPackUnlockType()
        {
            // If LoadAssetText returned null, reading textData.Length on the next line would throw
            // NullReferenceException before any Data_ActGrowthPackUnlockType is built.
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_ActGrowthPackUnlockType.txt");
            Data_ActGrowthPackUnlockType[] asset = new Data_ActGrowthPackUnlockType[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_ActGrowthPackUnlockType(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Builds Data_ActSlotMachineRankDuring objects; each constructor sees only its own row,
        /// never the neighbouring rows or the array being filled.
        /// </summary>
        public static Data_ActSlotMachineRankDuring[] InitData_ActSlotMachineRankDuring()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_ActSlotMachineRankDuring.txt");
            Data_ActSlotMachineRankDuring[] asset = new Data_ActSlotMachineRankDuring[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_ActSlotMachineRankDuring(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// With an empty Data_ActSlotMachineRankNpcInfo asset, Length is 0, the loop body never
        /// runs, and an empty array is returned.
        /// </summary>
        public static Data_ActSlotMachineRankNpcInfo[] InitData_ActSlotMachineRankNpcInfo()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_ActSlotMachineRankNpcInfo.txt");
            Data_ActSlotMachineRankNpcInfo[] asset = new Data_ActSlotMachineRankNpcInfo[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_ActSlotMachineRankNpcInfo(textData[i]);
            }
            return asset;
         }

        public static Data_ActSlotMachineRankReward[] InitData_ActSlotMachineRankReward()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_ActSlotMachineRankReward.txt");
            Data_ActSlotMachineRankReward[] asset = new Data_ActSlotMachineRankReward[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                // asset[i] is assigned exactly once per index, so no element of the
                // Data_ActSlotMachineRankReward array is left at its default null.
                asset[i] = new Data_ActSlotMachineRankReward(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// The path and the element type both carry the Data_ActivityRankDoorsill name; a mismatch
        /// would feed one table's text to another table's constructor with no check here.
        /// </summary>
        public static Data_ActivityRankDoorsill[] InitData_ActivityRankDoorsill()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_ActivityRankDoorsill.txt");
            Data_ActivityRankDoorsill[] asset = new Data_ActivityRankDoorsill[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_ActivityRankDoorsill(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_ActivityTerrain rows; this loop skips nothing, so every row LoadAssetText returns
        /// is passed to the constructor.
        /// </summary>
        public static Data_ActivityTerrain[] InitData_ActivityTerrain()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_ActivityTerrain.txt");
            Data_ActivityTerrain[] asset = new Data_ActivityTerrain[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_ActivityTerrain(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Loads Data_ActivityTerrainRank independently of InitData_ActivityTerrain; the two may be
        /// called in either order.
        /// </summary>
        public static Data_ActivityTerrainRank[] InitData_ActivityTerrainRank()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_ActivityTerrainRank.txt");
            Data_ActivityTerrainRank[] asset = new Data_ActivityTerrainRank[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_ActivityTerrainRank(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_ActTern_SystemStatus uses the same steps; the method is static and touches no
        /// fields, so it can be called before any ConfigCtrl instance exists.
        /// </summary>
        public static Data_ActTern_SystemStatus[] InitData_ActTern_SystemStatus()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_ActTern_SystemStatus.txt");
            Data_ActTern_SystemStatus[] asset = new Data_ActTern_SystemStatus[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_ActTern_SystemStatus(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Returns one Data_ActBundle_Bundle per row of its asset; grouping into
        /// Data_ActBundle_BundleGroup entries is not done here.
        /// </summary>
        public static Data_ActBundle_Bundle[] InitData_ActBundle_Bundle()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_ActBundle_Bundle.txt");
            Data_ActBundle_Bundle[] asset = new Data_ActBundle_Bundle[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_ActBundle_Bundle(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Loads Data_ActBundle_BundleGroup; the array length follows the file, so adding a row to
        /// the text needs no code change.
        /// </summary>
        public static Data_ActBundle_BundleGroup[] InitData_ActBundle_BundleGroup()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_ActBundle_BundleGroup.txt");
            Data_ActBundle_BundleGroup[] asset = new Data_ActBundle_BundleGroup[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_ActBundle_BundleGroup(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_ActBundle_CheckType rows are indexed from 0 in file order, so callers reading by
        /// position depend on the order of lines in the text.
        /// </summary>
        public static Data_ActBundle_CheckType[] InitData_ActBundle_CheckType()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_ActBundle_CheckType.txt");
            Data_ActBundle_CheckType[] asset = new Data_ActBundle_CheckType[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_ActBundle_CheckType(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_ActBundle_Const also comes back as an array; a single-row file gives a one-element
        /// array whose only entry is asset[0].
        /// </summary>
        public static Data_ActBundle_Const[] InitData_ActBundle_Const()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_ActBundle_Const.txt");
            Data_ActBundle_Const[] asset = new Data_ActBundle_Const[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_ActBundle_Const(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Builds Data_Activity_Robot rows; Data_Activity_Robot_Name is a separate asset loaded by
        /// the next method, and this loader does not combine the two.
        /// </summary>
        public static Data_Activity_Robot[] InitData_Activity_Robot()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Activity_Robot.txt");
            Data_Activity_Robot[] asset = new Data_Activity_Robot[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Activity_Robot(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Loads Data_Activity_Robot_Name from its own text file into a new array sized by its row
        /// count.
        /// </summary>
        public static Data_Activity_Robot_Name[] InitData_Activity_Robot_Name()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Activity_Robot_Name.txt");
            Data_Activity_Robot_Name[] asset = new Data_Activity_Robot_Name[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Activity_Robot_Name(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_ActMilestone: for a 10-row asset the loop stops when i reaches 10, so the last
        /// write is asset[9].
        /// </summary>
        public static Data_ActMilestone[] InitData_ActMilestone()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_ActMilestone.txt");
            Data_ActMilestone[] asset = new Data_ActMilestone[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_ActMilestone(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Loads Data_Audio rows; if the constructor throws on row k, rows 0..k-1 already built are
        /// lost, because asset is local and never returned.
        /// </summary>
        public static Data_Audio[] InitData_Audio()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Audio.txt");
            Data_Audio[] asset = new Data_Audio[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Audio(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Same per-row construction for Data_Coach; row arrays are passed on as they come from
        /// LoadAssetText, with no trimming or checking here.
        /// </summary>
        public static Data_Coach[] InitData_Coach()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Coach.txt");
            Data_Coach[] asset = new Data_Coach[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Coach(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Returns Data_MainTab rows; nothing here sorts or filters, so the array order is exactly
        /// the file order.
        /// </summary>
        public static Data_MainTab[] InitData_MainTab()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_MainTab.txt");
            Data_MainTab[] asset = new Data_MainTab[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_MainTab(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_BirthdayOneConst: the path literal is the only link between this method and its
        /// asset, so renaming the text file without editing it breaks the load.
        /// </summary>
        public static Data_BirthdayOneConst[] InitData_BirthdayOneConst()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BirthdayOneConst.txt");
            Data_BirthdayOneConst[] asset = new Data_BirthdayOneConst[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BirthdayOneConst(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Loads Data_BirthdayOneLotteryItem; the row count, not any field value, decides the array
        /// length.
        /// </summary>
        public static Data_BirthdayOneLotteryItem[] InitData_BirthdayOneLotteryItem()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BirthdayOneLotteryItem.txt");
            Data_BirthdayOneLotteryItem[] asset = new Data_BirthdayOneLotteryItem[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BirthdayOneLotteryItem(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_BirthdayOneLotteryReward rows are loaded separately from the lottery items;
        /// matching the two tables is left to whoever uses them.
        /// </summary>
        public static Data_BirthdayOneLotteryReward[] InitData_BirthdayOneLotteryReward()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BirthdayOneLotteryReward.txt");
            Data_BirthdayOneLotteryReward[] asset = new Data_BirthdayOneLotteryReward[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BirthdayOneLotteryReward(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Builds Data_BirthdayOnePack entries one per row; duplicate rows in the text produce
        /// duplicate objects, as nothing here checks for repeats.
        /// </summary>
        public static Data_BirthdayOnePack[] InitData_BirthdayOnePack()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BirthdayOnePack.txt");
            Data_BirthdayOnePack[] asset = new Data_BirthdayOnePack[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BirthdayOnePack(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_BirthdayOnePass: a 1-row asset yields asset.Length == 1; with 0 rows, a caller
        /// indexing asset[0] would get IndexOutOfRangeException.
        /// </summary>
        public static Data_BirthdayOnePass[] InitData_BirthdayOnePass()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BirthdayOnePass.txt");
            Data_BirthdayOnePass[] asset = new Data_BirthdayOnePass[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BirthdayOnePass(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Loads Data_BirthdayOneTask; the returned array is writable, so a caller that replaces an
        /// element changes it for every holder of that same array reference.
        /// </summary>
        public static Data_BirthdayOneTask[] InitData_BirthdayOneTask()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BirthdayOneTask.txt");
            Data_BirthdayOneTask[] asset = new Data_BirthdayOneTask[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BirthdayOneTask(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_BirthdayOneSignIn rows in file order: index 0 is the first row of the asset and
        /// index Length-1 is the last.
        /// </summary>
        public static Data_BirthdayOneSignIn[] InitData_BirthdayOneSignIn()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BirthdayOneSignIn.txt");
            Data_BirthdayOneSignIn[] asset = new Data_BirthdayOneSignIn[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BirthdayOneSignIn(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_BirthdayOneSubmitConst comes from its own file and does not depend on the other
        /// BirthdayOneSubmit loaders that follow.
        /// </summary>
        public static Data_BirthdayOneSubmitConst[] InitData_BirthdayOneSubmitConst()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BirthdayOneSubmitConst.txt");
            Data_BirthdayOneSubmitConst[] asset = new Data_BirthdayOneSubmitConst[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BirthdayOneSubmitConst(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Loads Data_BirthdayOneSubmitGlobal; sizing the array before the loop is what lets each
        /// row go straight into its slot without resizing.
        /// </summary>
        public static Data_BirthdayOneSubmitGlobal[] InitData_BirthdayOneSubmitGlobal()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BirthdayOneSubmitGlobal.txt");
            Data_BirthdayOneSubmitGlobal[] asset = new Data_BirthdayOneSubmitGlobal[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BirthdayOneSubmitGlobal(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_BirthdayOneSubmitGrowType: one constructor call per row, textData.Length calls in
        /// total.
        /// </summary>
        public static Data_BirthdayOneSubmitGrowType[] InitData_BirthdayOneSubmitGrowType()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BirthdayOneSubmitGrowType.txt");
            Data_BirthdayOneSubmitGrowType[] asset = new Data_BirthdayOneSubmitGrowType[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BirthdayOneSubmitGrowType(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Builds Data_BirthdayOneSubmitPersonal rows; every returned object is new, and none are
        /// reused from earlier calls.
        /// </summary>
        public static Data_BirthdayOneSubmitPersonal[] InitData_BirthdayOneSubmitPersonal()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BirthdayOneSubmitPersonal.txt");
            Data_BirthdayOneSubmitPersonal[] asset = new Data_BirthdayOneSubmitPersonal[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BirthdayOneSubmitPersonal(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_BirthdayOneTokenPack is the last BirthdayOne table in this class, but none of these
        /// loaders relies on being called in that order.
        /// </summary>
        public static Data_BirthdayOneTokenPack[] InitData_BirthdayOneTokenPack()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BirthdayOneTokenPack.txt");
            Data_BirthdayOneTokenPack[] asset = new Data_BirthdayOneTokenPack[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BirthdayOneTokenPack(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Loads Data_Bullet; with 2 rows, textData[0] builds asset[0] and textData[1] builds
        /// asset[1], then the array is returned.
        /// </summary>
        public static Data_Bullet[] InitData_Bullet()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Bullet.txt");
            Data_Bullet[] asset = new Data_Bullet[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Bullet(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_Battle_Boss rows from a single asset; the loop has no early exit, so every row is
        /// converted before the method returns.
        /// </summary>
        public static Data_Battle_Boss[] InitData_Battle_Boss()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Battle_Boss.txt");
            Data_Battle_Boss[] asset = new Data_Battle_Boss[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Battle_Boss(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_Battle_Lv follows the identical pattern; this loader keeps no rule about level
        /// ranges, only one object per row.
        /// </summary>
        public static Data_Battle_Lv[] InitData_Battle_Lv()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Battle_Lv.txt");
            Data_Battle_Lv[] asset = new Data_Battle_Lv[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Battle_Lv(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Loads Data_BaseEquip; the DropGet and Lv tables below come from distinct files and are
        /// not merged into these objects.
        /// </summary>
        public static Data_BaseEquip[] InitData_BaseEquip()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BaseEquip.txt");
            Data_BaseEquip[] asset = new Data_BaseEquip[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BaseEquip(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_BaseEquip_DropGet rows, one object each, in an array sized from the row count
        /// LoadAssetText returns.
        /// </summary>
        public static Data_BaseEquip_DropGet[] InitData_BaseEquip_DropGet()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BaseEquip_DropGet.txt");
            Data_BaseEquip_DropGet[] asset = new Data_BaseEquip_DropGet[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BaseEquip_DropGet(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_BaseEquip_Lv, Data_BaseEquip_Lv_2 and Data_BaseEquip_Lv_3 are three separate types
        /// with three separate paths; each loader must keep its own suffix in both the type and the
        /// literal.
        /// </summary>
        public static Data_BaseEquip_Lv[] InitData_BaseEquip_Lv()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BaseEquip_Lv.txt");
            Data_BaseEquip_Lv[] asset = new Data_BaseEquip_Lv[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BaseEquip_Lv(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Loads Data_BaseEquip_Lv_2 from the file whose name ends in _Lv_2; swapping this literal
        /// with the _Lv or _Lv_3 one would feed rows to the wrong constructor.
        /// </summary>
        public static Data_BaseEquip_Lv_2[] InitData_BaseEquip_Lv_2()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BaseEquip_Lv_2.txt");
            Data_BaseEquip_Lv_2[] asset = new Data_BaseEquip_Lv_2[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BaseEquip_Lv_2(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_BaseEquip_Lv_3 rows; as with the other two, an empty file gives an empty array and
        /// no error from this method.
        /// </summary>
        public static Data_BaseEquip_Lv_3[] InitData_BaseEquip_Lv_3()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_BaseEquip_Lv_3.txt");
            Data_BaseEquip_Lv_3[] asset = new Data_BaseEquip_Lv_3[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_BaseEquip_Lv_3(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Builds Data_Battle_Attribute entries; the constructor alone decides how each string
        /// field becomes a typed value.
        /// </summary>
        public static Data_Battle_Attribute[] InitData_Battle_Attribute()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Battle_Attribute.txt");
            Data_Battle_Attribute[] asset = new Data_Battle_Attribute[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Battle_Attribute(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Loads Data_AFK_BattleIncome rows independently of Data_AFK_BattleIncome_Const below.
        /// </summary>
        public static Data_AFK_BattleIncome[] InitData_AFK_BattleIncome()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_AFK_BattleIncome.txt");
            Data_AFK_BattleIncome[] asset = new Data_AFK_BattleIncome[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_AFK_BattleIncome(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Even if this file has several rows, all are built and returned; the method does not pick
        /// one Data_AFK_BattleIncome_Const entry.
        /// </summary>
        public static Data_AFK_BattleIncome_Const[] InitData_AFK_BattleIncome_Const()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_AFK_BattleIncome_Const.txt");
            Data_AFK_BattleIncome_Const[] asset = new Data_AFK_BattleIncome_Const[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_AFK_BattleIncome_Const(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_Player_Lv: a 100-row asset yields 100 objects at indices 0 to 99, in file order.
        /// </summary>
        public static Data_Player_Lv[] InitData_Player_Lv()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Player_Lv.txt");
            Data_Player_Lv[] asset = new Data_Player_Lv[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Player_Lv(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Loads Data_Player_Rank with the same one-object-per-row rule; no lookup table is built
        /// alongside the array.
        /// </summary>
        public static Data_Player_Rank[] InitData_Player_Rank()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Player_Rank.txt");
            Data_Player_Rank[] asset = new Data_Player_Rank[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Player_Rank(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_Tactical rows; the _AD, _Chest, _Const, _Lv and _Quality tables that follow are
        /// each read from their own asset.
        /// </summary>
        public static Data_Tactical[] InitData_Tactical()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Tactical.txt");
            Data_Tactical[] asset = new Data_Tactical[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Tactical(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Builds Data_Tactical_AD rows into a fresh array; this method stores nothing on
        /// ConfigCtrl.
        /// </summary>
        public static Data_Tactical_AD[] InitData_Tactical_AD()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Tactical_AD.txt");
            Data_Tactical_AD[] asset = new Data_Tactical_AD[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Tactical_AD(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_Tactical_Chest: the row count from LoadAssetText fixes the array length before any
        /// constructor runs.
        /// </summary>
        public static Data_Tactical_Chest[] InitData_Tactical_Chest()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Tactical_Chest.txt");
            Data_Tactical_Chest[] asset = new Data_Tactical_Chest[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Tactical_Chest(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Loads Data_Tactical_Const; an exception from any row's constructor aborts the whole load
        /// instead of skipping that row.
        /// </summary>
        public static Data_Tactical_Const[] InitData_Tactical_Const()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Tactical_Const.txt");
            Data_Tactical_Const[] asset = new Data_Tactical_Const[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Tactical_Const(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_Tactical_Lv rows stay in file order, so any sequence the rows encode is kept
        /// exactly as written in the text.
        /// </summary>
        public static Data_Tactical_Lv[] InitData_Tactical_Lv()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Tactical_Lv.txt");
            Data_Tactical_Lv[] asset = new Data_Tactical_Lv[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Tactical_Lv(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Builds Data_Tactical_Quality; like every loader here it takes no parameters, so callers
        /// cannot change the asset path.
        /// </summary>
        public static Data_Tactical_Quality[] InitData_Tactical_Quality()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Tactical_Quality.txt");
            Data_Tactical_Quality[] asset = new Data_Tactical_Quality[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Tactical_Quality(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_AdventurerType rows, one per row of the asset, returned in a new array.
        /// </summary>
        public static Data_AdventurerType[] InitData_AdventurerType()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_AdventurerType.txt");
            Data_AdventurerType[] asset = new Data_AdventurerType[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_AdventurerType(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_EquipQuality is loaded separately from Data_Tactical_Quality; the two share nothing
        /// beyond the common pattern.
        /// </summary>
        public static Data_EquipQuality[] InitData_EquipQuality()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_EquipQuality.txt");
            Data_EquipQuality[] asset = new Data_EquipQuality[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_EquipQuality(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Loads Data_Equip; Data_Equip_SpineSlot and Data_EquipSlot below are distinct types with
        /// their own files.
        /// </summary>
        public static Data_Equip[] InitData_Equip()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Equip.txt");
            Data_Equip[] asset = new Data_Equip[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Equip(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_Equip_SpineSlot rows, each built only from its own string[].
        /// </summary>
        public static Data_Equip_SpineSlot[] InitData_Equip_SpineSlot()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_Equip_SpineSlot.txt");
            Data_Equip_SpineSlot[] asset = new Data_Equip_SpineSlot[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_Equip_SpineSlot(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_EquipSlot rows; this path has no underscore between Equip and Slot, matching its
        /// type name rather than the pattern of Data_Equip_SpineSlot.
        /// </summary>
        public static Data_EquipSlot[] InitData_EquipSlot()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_EquipSlot.txt");
            Data_EquipSlot[] asset = new Data_EquipSlot[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_EquipSlot(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Builds the Data_CurrencyUI array that CurrencyUICfgHelper.Init accepts; if two rows
        /// share a CurrencyUI value, Init's Dictionary.Add throws ArgumentException.
        /// </summary>
        public static Data_CurrencyUI[] InitData_CurrencyUI()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_CurrencyUI.txt");
            Data_CurrencyUI[] asset = new Data_CurrencyUI[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_CurrencyUI(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Loads Data_ActivityCombineGiftPack rows into a new array, one constructor call per row.
        /// </summary>
        public static Data_ActivityCombineGiftPack[] InitData_ActivityCombineGiftPack()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_ActivityCombineGiftPack.txt");
            Data_ActivityCombineGiftPack[] asset = new Data_ActivityCombineGiftPack[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_ActivityCombineGiftPack(textData[i]);
            }
            return asset;
         }

        /// <summary>
        /// Data_ActivtySuperGiftPack rows, built and returned like all the loaders above.
        /// </summary>
        public static Data_ActivtySuperGiftPack[] InitData_ActivtySuperGiftPack()
        {
            string[][] textData = LoadAssetText("Assets/ResBundles/Configs/Data_ActivtySuperGiftPack.txt");
            Data_ActivtySuperGiftPack[] asset = new Data_ActivtySuperGiftPack[textData.Length];
            for(int i=0; i<textData.Length; i++)
            {
                asset[i] = new Data_ActivtySuperGiftPack(textData[i]);
            }
            return asset;
         }
}
