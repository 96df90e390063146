/*
 * Rolls one pet id and quality from the chest named by the prop's first parameter when the detail
 * is created; GetPetReward returns that same roll on every call.
 */
using Dortario.PB;

/// <summary>
/// 随机幻化宝箱道具的详情
/// </summary>
public class RandomPetPropDetail : BasePropDetail
{
    /// <summary>
    /// 宝箱Id
    /// </summary>
    public int ChestID { get; private set; }

    private int petId;
    private EquipQuality quality;

    protected override void OnCreate()
    {
        base.OnCreate();
        ChestID = GamePropCfgHelper.GetPropParams(PropID)[0];
        var randomPetInfo = GameEntity.Pet.GetRandomPetInfo(ChestID, false);
        petId = randomPetInfo.Item1;
        quality = randomPetInfo.Item2;
    }

    public (int petId, EquipQuality quality) GetPetReward() => (petId, quality);
}
