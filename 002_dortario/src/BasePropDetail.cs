/*
 * Builds typed prop details from config. Create reads the prop's quality, type and currency, picks
 * a subclass by type, fills the shared fields, and then calls the OnCreate hook. Name, description
 * and icon all resolve through AwardPropID, which subclasses can redirect to another prop, while
 * AwardPropCount can be recomputed from the count. AddCount and MultiplyCount change the stored
 * count first and then call a hook, so subclasses with derived state can refresh it.
 */
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// 背包/玩家获得物品道具详细数据
/// </summary>
public class BasePropDetail
{
    protected int m_propID;
    protected double m_count;
    protected GamePropsTypeEnum m_type;
    protected CurrencyEnum m_currencyEnum;
    protected GamePropQualityEnum m_quality;

    /// <summary>
    /// The constructor is protected, so instances come from Create, which fills the fields before
    /// use.
    /// </summary>
    protected BasePropDetail()
    {
    }

    public static BasePropDetail Create(PropsIdEnum propID, double count)
    {
        return Create((int)propID, count);
    }

    /// <summary>
    /// Returns null for an unhandled type, so callers that cast the result with as can receive
    /// null.
    /// </summary>
    public static BasePropDetail Create(int propID, double count)
    {
        GamePropQualityEnum quality = GamePropCfgHelper.GetPropQuality(propID);
        GamePropsTypeEnum type = GamePropCfgHelper.GetPropType(propID);
        CurrencyEnum currencyEnum = GamePropCfgHelper.GetPropCurrencyEnum(propID);
        BasePropDetail detail;
        switch (type)
        {
            case GamePropsTypeEnum.Currency:
                detail = new CurrencyPropDetail();
                break;
            case GamePropsTypeEnum.PropChest:
                detail = new PropChestPropDetail();
                break;
            case GamePropsTypeEnum.CurrencyTimeIncome:
                detail = new CurrencyTimePropDetail();
                break;
            case GamePropsTypeEnum.CurrencyTimeIncome_TimeText:
                detail = new CurrencyTime_TimeTextPropDetail();
                break;
            case GamePropsTypeEnum.PetChest:
                detail = new PetChestPropDetail();
                break;
            case GamePropsTypeEnum.TacticalEquipChest:
                detail = new TacticalChestPropDetail();
                break;
            case GamePropsTypeEnum.BlueprintChest:
                detail = new BlueprintChestPropDetail();
                break;
            case GamePropsTypeEnum.ArenaFlag:
                detail = new ArenaFlagPropDetail();
                break;
            case GamePropsTypeEnum.IncomeAddition:
                detail = new IncomeAdditionPropDetail();
                break;
            case GamePropsTypeEnum.RandomPet:
                detail = new RandomPetPropDetail();
                break;
            case GamePropsTypeEnum.OperationBox:
                detail = new ActivityStoreChestDetail();
                break; 
            case GamePropsTypeEnum.RandomManagerPiece:
                detail = new RandomManagerPieceDetail();
                break; 
            case GamePropsTypeEnum.RandomDevicePiece:
                detail = new RandomDevicePieceDetail();
                break;  
            case GamePropsTypeEnum.GearPiece:
                detail = new GearPiecePropDetail();
                break;
            case GamePropsTypeEnum.RolePiece:
                detail = new RolePiecePropDetail();
                break;
            // Device pieces, upgrade props and manager pieces all share the diamond-priced upgrade
            // detail.
            case GamePropsTypeEnum.DevicePiece:
            case GamePropsTypeEnum.UpgradeProp:
            case GamePropsTypeEnum.ManagerPiece:
                detail = new ActUpgradePropDetail();
                break;
            // These types need no extra state and use the base class directly.
            case GamePropsTypeEnum.GearMaterial:
            case GamePropsTypeEnum.ProficiencyLvMaterial:
            case GamePropsTypeEnum.DrawCoin:
            case GamePropsTypeEnum.DungeonTicket:
            case GamePropsTypeEnum.RandomPrint:
            case GamePropsTypeEnum.Statue:
            case GamePropsTypeEnum.FestivalActivityCoin:
            case GamePropsTypeEnum.WeeklyRankPoint:
            case GamePropsTypeEnum.Decoration:
            case GamePropsTypeEnum.SkinPack:
            case GamePropsTypeEnum.SupervisorCommonTicket:
            case GamePropsTypeEnum.SupervisorPremiumTicket:
            case GamePropsTypeEnum.SupervisorSystemPiece:
            case GamePropsTypeEnum.SupervisorBox:
            case GamePropsTypeEnum.SupervisorPiece:
            case GamePropsTypeEnum.None:
                detail = new BasePropDetail();
                break; 
            default:
                Debug.LogError("未处理的道具类型：" + type);
                return null;
        }

        // Fields are assigned before OnCreate, so subclass hooks can read PropID, PropCount and
        // CurrencyEnum.
        detail.m_propID = propID;
        detail.m_count = count;
        detail.m_type = type;
        detail.m_currencyEnum = currencyEnum;
        detail.m_quality = quality;
        detail.OnCreate();
        return detail;
    }

    /// <summary>
    /// Int counts widen to double. On a length mismatch the error is logged and an empty array is
    /// returned instead of a partial one. Entries can still be null for unhandled types.
    /// </summary>
    public static BasePropDetail[] Create(int[] propIDs, int[] counts)
    {
        if (propIDs.Length != counts.Length)
        {
            Debug.LogError(string.Format("id和数量的个数不一致：id个数{0}：数量个数{1}", propIDs.Length, counts.Length));
            return new BasePropDetail[0];
        }

        BasePropDetail[] details = new BasePropDetail[propIDs.Length];
        for (int i = 0; i < details.Length; i++)
        {
            details[i] = Create(propIDs[i], counts[i]);
        }

        return details;
    }

    public static BasePropDetail[] Create(int[] propIDs, double[] counts)
    {
        if (propIDs.Length != counts.Length)
        {
            Debug.LogError(string.Format("id和数量的个数不一致：id个数{0}：数量个数{1}", propIDs.Length, counts.Length));
            return new BasePropDetail[0];
        }

        BasePropDetail[] details = new BasePropDetail[propIDs.Length];
        for (int i = 0; i < details.Length; i++)
        {
            details[i] = Create(propIDs[i], counts[i]);
        }

        return details;
    }

    public int PropID => m_propID;

    public double PropCount => m_count;

    public GamePropsTypeEnum PropType => m_type;

    public CurrencyEnum CurrencyEnum => m_currencyEnum;
    
    public GamePropQualityEnum PropQuality => m_quality;

    /// <summary>
    /// Subclasses can point the displayed or awarded prop at another id and count than the one
    /// stored here.
    /// </summary>
    public int AwardPropID => GetAwardPropID(m_propID);

    public double AwardPropCount => GetAwardPropCount(m_propID, m_count);

    public virtual string GetName()
    {
        return GamePropCfgHelper.GetPropName(AwardPropID);
    }

    public virtual string GetDesc()
    {
        // For role pieces, the description is the role battle info (level argument 1) for the role
        // id in the prop's first parameter, not the config text.
        if (PropType == GamePropsTypeEnum.RolePiece)
        {
            return PlayerCfgHelper.GetRoleBattleInfo(GamePropCfgHelper.GetPropParams(PropID)[0], 1).ToString();
        }

        return GamePropCfgHelper.GetPropDesc(AwardPropID);
    }

    public virtual string GetIconPath()
    {
        return GamePropCfgHelper.GetPropsIconPath(AwardPropID);
    }

    public virtual string GetQualityBgPath()
    {
        // Maps the quality to an equip-quality value by multiplying by 10 and adding 1. For
        // example, quality 3 gives 31.
        return EquipQualityCfgHelper.GetQualityBgPath((Dortario.PB.EquipQuality)((int)PropQuality * 10 + 1));
    }

    protected virtual int GetAwardPropID(int propId)
    {
        return m_propID;
    }

    protected virtual double GetAwardPropCount(int propId, double propCount)
    {
        return propCount;
    }

    /// <summary>
    /// The count changes before the hook runs, so overrides see the updated PropCount.
    /// </summary>
    public void AddCount(double count)
    {
        m_count += count;
        OnAddCount(count);
    }

    public void MultiplyCount(double times)
    {
        m_count *= times;
        OnMultiplyCount(times);
    }

    /// <summary>
    /// Hook run once by Create after all fields are set. Overrides compute type-specific state
    /// here.
    /// </summary>
    protected virtual void OnCreate()
    {
    }

    protected virtual void OnAddCount(double count)
    {
    }

    protected virtual void OnMultiplyCount(double times)
    {
    }
}
