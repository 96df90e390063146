/*
 * Holds the battle-attribute bonuses an arena flag grants, keyed by attribute and loaded once from
 * the prop's parameter arrays at creation. It also formats the flag's description using the HP
 * percentage bonus.
 */
using System.Collections.Generic;

public class ArenaFlagPropDetail : BasePropDetail
{
    private string desc;
    
    public IReadOnlyDictionary<BattleAttributeEnum, double> GetAttributeAdditions()
    {
        return attributeAdditions;
    }

    private Dictionary<BattleAttributeEnum, double> attributeAdditions = new Dictionary<BattleAttributeEnum, double>();
    
    protected override void OnCreate()
    {
        desc = GamePropCfgHelper.GetPropCfgByID(PropID).desc;
        InitAttributeAdditions();
    }

    public override string GetDesc()
    {
        // The description needs an HP_Percentage entry in the parameters; without one, the
        // dictionary indexer throws KeyNotFoundException.
        return GameEntity.LanguageCtrl.GetById(desc, 
            BattleAttributeCfgHelper.GetValueStr(BattleAttributeEnum.HP_Percentage, attributeAdditions[BattleAttributeEnum.HP_Percentage]));
    }

    private void InitAttributeAdditions()
    {
        // The two parameter arrays are paired by index, so types[i] gets additions[i].
        // Dictionary.Add throws if the same attribute type appears twice.
        var types = GamePropCfgHelper.GetPropParams(PropID);
        var additions = GamePropCfgHelper.GetPropParams2(PropID);
        for (int i = 0; i < types.Length; i++)
        {
            var type = (BattleAttributeEnum)types[i];
            attributeAdditions.Add(type, additions[i]);
        }
    }
}
