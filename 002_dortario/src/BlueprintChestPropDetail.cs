/*
 * Rolls the contents of blueprint chests for the stored count of chests. Directional blueprints
 * are rolled lazily on the first GetBlueprintReward call and cached in DirectionBlueprints.
 * GetRewardItems builds fixed rewards scaled by count plus randomly rolled gear pieces, and it
 * rerolls on every call.
 */
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;

public class BlueprintChestPropDetail : BasePropDetail
{
    private const int GetRewardIndex = 0;
    private const int NotGetRewardIndex = 1;
    public int ChestID { get; private set; }
    private const int DirectionIndex = 0;
    private const int NoDirectionIndex = 1;
    
    /// <summary>
    /// Guards the lazy blueprint roll, so repeated GetBlueprintReward calls return the same list.
    /// </summary>
    private bool isInit = false;
    
    protected override void OnCreate()
    {
        isInit = false;
        ChestID = GamePropCfgHelper.GetBlueprintChestIdByPropId(PropID);
    }

    private void Init()
    {
        if (isInit) return;
        var data = GamePropCfgHelper.GetBlueprintChestCfgByPropId(PropID);
        // The loop runs once per chest. Because PropCount is a double, a count of 2.5 runs three
        // times (0, 1 and 2 are below 2.5).
        for (var j = 0; j < PropCount; j++)
        {
            for (var i = 0; i < data.Probability.Length; i++)
            {
                // Each tier is a two-way weighted pick with weights [p, 100 - p], where index 0
                // means the tier pays out. For example, p = 30 pays out with weight 30 out of 100.
                int index = RandomUtils.GetRandomIndexOfWeights(new []{data.Probability[i], 100 - data.Probability[i]});
                if (index == GetRewardIndex)
                {
                    int num = data.BlueprintNums[i];
                    EquipQuality quality = data.Qualitys[i];
                    for (int j2 = 0; j2 < num; j2++)
                    {
                        PrintInfo info = BlueprintCfgHelper.GetRandomDirPrint(quality);
                        // Prints with a non-positive BlueprintId are skipped, so a tier can yield
                        // fewer prints than BlueprintNums says.
                        if (info.BlueprintId > 0)
                        {
                            DirectionBlueprints.Add(info);
                        }
                    }
                }
            }
        }
        isInit = true;
    }

    public BaseRewardItem[] GetRewardItems()
    {
        var cfg = GamePropCfgHelper.GetBlueprintChestCfgByPropId(PropID);
        var (propIds, nums) = GamePropCfgHelper.GetBlueprintChestRewardIdsAndNums(cfg);
        BaseRewardItem[] items = BaseRewardItem.CreateByRewardIds(propIds, nums);
        for (int i = 0; i < items.Length; i++)
        {
            // Fixed rewards are configured per chest and scaled by the number of chests.
            items[i].MultiplyCount(PropCount);
        }
        List<BaseRewardItem> gearPiece = new List<BaseRewardItem>(cfg.GearPieceIDs.Length);
        if (cfg.GearPieceIDs.Length != 0)
        {
            // Gear pieces are rolled per chest and per configured piece, and each piece makes
            // gearPieceNum independent rolls. Results are not merged, so the same piece id can
            // appear once per chest.
            for (int j = 0; j < PropCount; j++)
            {
                for (int i = 0; i < cfg.GearPieceIDs.Length; i++)
                {
                    int gearPieceID = cfg.GearPieceIDs[i];
                    int gearPieceNum = cfg.GearPieceNums[i];
                    int gearPieceProbability = cfg.GearPieceProbability[i];
                    int count = 0;
                    for (int j2 = 0; j2 < gearPieceNum; j2++)
                    {
                        // A roll succeeds when the random value is below the configured
                        // probability.
                        if (RandomUtils.GetRandom(0, 100) < gearPieceProbability)
                        {
                            count++;
                        }
                    }

                    if (count > 0)
                    {
                        // Pieces that got zero successful rolls are left out.
                        gearPiece.Add(BaseRewardItem.CreateByRewardId(gearPieceID, count));
                    }
                }
            }
        }

        // Gear pieces are appended after the fixed rewards, keeping their order.
        if (gearPiece.Count > 0)
        {
            BaseRewardItem[] newRewards = new BaseRewardItem[items.Length + gearPiece.Count];
            items.CopyTo(newRewards, 0);
            gearPiece.CopyTo(newRewards, items.Length);
            items = newRewards;
        }

        return items;
    }

    /// <summary>
    /// Rolls on the first call only and returns the live list, not a copy.
    /// </summary>
    public List<PrintInfo> GetBlueprintReward()
    {
        Init();
        return DirectionBlueprints;
    }

    public List<PrintInfo> DirectionBlueprints = new List<PrintInfo>();
}
