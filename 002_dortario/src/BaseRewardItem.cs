/*
 * Abstract base for reward entries that are shown and claimed across the game. Static factories
 * build an item in one of two ways: from a reward config row, by switching on its reward type and
 * then calling OnCreate, or from a prop, pet or tactical info object, by packing a synthetic
 * Data_Reward. Display properties go through private getters that prefer the config's own name,
 * description and icon fields and otherwise fall back to virtual hooks that subclasses override.
 * The count lives in m_count and can be added to or scaled after creation, while RewardGet, which
 * subclasses implement, performs the actual grant.
 */
using Dortario.PB;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 奖品类型物品
/// 包括 图标、名称、描述、价值、品质
/// 负责 领取
/// </summary>
public abstract class BaseRewardItem
{
    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="showAnimOrEffect"> 在Game中，是否播放领取动效；在UI中，是否播放查看详细界面 </param>>
    /// <param name="scale"> 缩放比</param>>
    /// <param name="startPos"> 飞动效开始位置</param>>
    /// <param name="endPos"> 飞动效结束位置</param>>
    /// <param name="onlyShowAnim"> 只播放飞动效，不产生实际奖励</param>>
    public abstract void RewardGet(bool showAnimOrEffect = false, double scale = 1, Vector3 startPos = default, Vector3 endPos = default, bool onlyShowAnim=false);

    /// <summary>
    /// Ids found in the reward table become config-driven items; any other id is treated as a raw
    /// game prop id and wrapped through BasePropDetail.
    /// </summary>
    public static BaseRewardItem CreateByRewardId(int rewardId, double count)
    {
        if (RewardCfgHelper.Contains(rewardId))
        {
            return CreateByRewardCfg(RewardCfgHelper.GetCfgByID(rewardId), count);
        }
        else
        {
            return CreateByGamePropId(rewardId, count);
        }
    }

    public static BaseRewardItem[] CreateByRewardIds(ICollection<int> rewardIds, ICollection<double> counts)
    {
        // A size mismatch returns an empty array instead of a partial pairing, so ids are never
        // matched to the wrong counts.
        if (rewardIds.Count != counts.Count)
        {
            Debug.LogError("奖励ID组大小与奖励数量组大小不匹配");
            return new BaseRewardItem[0];
        }

        BaseRewardItem[] baseRewardItems = new BaseRewardItem[rewardIds.Count];
        // ICollection has no indexer, so two enumerators advance in lockstep, and the size check
        // above keeps both in range. Example: ids {5, 9} with counts {1, 3} produce items for (5,
        // 1) and (9, 3).
        var iterRewardIds = rewardIds.GetEnumerator();
        var iterCounts = counts.GetEnumerator();

        for (int i = 0; i < rewardIds.Count; i++)
        {
            iterRewardIds.MoveNext();
            iterCounts.MoveNext();
            
            int id = iterRewardIds.Current;
            double count = iterCounts.Current;
            
            // An entry can be null when its config carries an unhandled reward type.
            baseRewardItems[i] = CreateByRewardId(id, count);
        }

        return baseRewardItems;
    }

    static BaseRewardItem CreateByRewardCfg(Data_Reward rewardCfg, double count)
    {
        // A null config and an unknown reward type both return null, so callers must check the
        // result.
        if (rewardCfg == null)
        {
            return null;
        }
        BaseRewardItem baseRewardItem = null;
        switch (rewardCfg.RewardType)
        {
            case RewardTypeEnum.GameProps:
                {
                    baseRewardItem = new GamePropsRewardItem();
                    break;
                }
            case RewardTypeEnum.Coach:
                {
                    baseRewardItem = new CoachRewardItem();
                    break;
                }
            case RewardTypeEnum.Blueprint_DynamicLv:
                {
                    baseRewardItem = new Blueprint_DynamicLv_RewardItem();
                    break;
                } 
            case RewardTypeEnum.Blueprint_Random:
            {
                baseRewardItem = new Blueprint_Random_RewardItem();
                break;
            }
            case RewardTypeEnum.TacticalEquip:
            {
                baseRewardItem = new TacticalRewardItem();
                break;
            }
            case RewardTypeEnum.Pet:
            {
                baseRewardItem = new PetRewardItem();
                break;
            }
            default:
                {
                    Debug.LogError("未处理的奖励类型：" + rewardCfg.RewardType);
                    return null;
                }
        }

        // Data and count are set before OnCreate because subclass OnCreate implementations read
        // PropId and Params from m_data.
        baseRewardItem.m_data = rewardCfg;
        baseRewardItem.m_count = count;
        baseRewardItem.OnCreate();
        
        return baseRewardItem;
    }
    
    static BaseRewardItem CreateByGamePropId(int gamePropId, double count)
    {
        return CreateByPropDetail(BasePropDetail.Create(gamePropId, count));
    }

    /// <summary>
    /// 根据parm创建奖励/商店道具展示
    /// </summary>
    /// <param name="propDetail"></param>
    /// <param name="localName"></param>
    /// <param name="localDesc"></param>
    /// <param name="iconPath"></param>
    /// <param name="iconBgPath"></param>
    /// <returns></returns>
    public static GamePropsRewardItem CreateByPropDetail(BasePropDetail propDetail, string localName = "",
        string localDesc = "", string iconPath = "", string iconBgPath = "")
    {
        // Builds an in-memory Data_Reward from string columns instead of reading a table row, and
        // writes the optional text and icon arguments into it so the display getters can pick them
        // up.
        Data_Reward fakeRewardCfg = new Data_Reward(new[]
        {
            propDetail.PropID.ToString(),
            ((int)RewardTypeEnum.GameProps).ToString(),
            propDetail.PropID.ToString(),
            string.Empty,
            localName,
            localDesc,
            iconPath,
            iconBgPath,
        });

        // Items made here use the constructor that takes the detail object, and OnCreate is not
        // called. The private setter of m_data is reachable because the initializer runs inside
        // BaseRewardItem.
        return new GamePropsRewardItem(propDetail)
        {
            m_data = fakeRewardCfg,
            m_count = propDetail.PropCount,
        };
    }
    
    public static PetRewardItem CreateByPetInfo(PetInfo petInfo, int count=1, string localName = "",
        string localDesc = "", string iconPath = "", string iconBgPath = "")
    {
        // Pet params are packed as "quality,level"; for example, a quality value of 3 and level 5
        // give "3,5".
        Data_Reward fakeRewardCfg = new Data_Reward(new[]
        {
            petInfo.PetId.ToString(),
            ((int)RewardTypeEnum.Pet).ToString(),
            petInfo.PetId.ToString(),
            string.Format("{0},{1}",(int)petInfo.Quality, petInfo.Lv),
            localName,
            localDesc,
            iconPath,
            iconBgPath,
        });

        return new PetRewardItem(petInfo)
        {
            m_data = fakeRewardCfg,
            m_count = count,
        };
    }

    public static TacticalRewardItem CreateByTacticalInfo(TacticalInfo tacticalInfo, int count = 1, string localName = "",
        string localDesc = "", string iconPath = "", string iconBgPath = "")
    {
        Data_Reward fakeRewardCfg = new Data_Reward(new[]
        {
            tacticalInfo.TacticalId.ToString(),
            ((int) RewardTypeEnum.TacticalEquip).ToString(),
            tacticalInfo.TacticalId.ToString(),
            string.Empty,
            localName,
            localDesc,
            iconPath,
            iconBgPath,
        });

        return new TacticalRewardItem(tacticalInfo)
        {
            m_data = fakeRewardCfg,
            m_count = count
        };
    }

    /// <summary>
    /// Count is a double so MultiplyCount can scale it. Within this class it is set only by the
    /// factories, AddCount and MultiplyCount.
    /// </summary>
    protected Data_Reward m_data { get; private set; }
    protected double m_count { get; private set; }

    public int RewardId => m_data.RewardId;
    public double Count => m_count;
    public virtual RewardTypeEnum RewardType => m_data.RewardType;
    public int PropId => m_data.PropId;
    public IReadOnlyList<int> Params => m_data.Params;

    /// <summary>
    /// Award prop id and count default to PropId and Count; subclasses override the getters when
    /// the granted prop differs from the configured one.
    /// </summary>
    public int AwardPropId => GetAwardPropId();
    public double AwardPropCount => GetAwardPropCount();

    public string Name => GetRewardName();
    public string Desc => GetRewardDesc();
    public string IconPath => GetRewardIconPath();
    public string IconBgPath => GetRewardIconBgPath();

    /// <summary>
    /// Quality is recomputed on every read through the virtual GetQuality, and QualityBgPath is
    /// derived from it.
    /// </summary>
    public EquipQuality Quality => GetQuality();

    public string QualityBgPath => EquipQualityCfgHelper.GetQualityBgPath(Quality);

    protected virtual void OnCreate()
    {
    }

    protected virtual int GetAwardPropId()
    {
        return PropId;
    }

    protected virtual double GetAwardPropCount()
    {
        return Count;
    }

    /// <summary>
    /// Config text takes precedence: a non-empty name key is localized directly, and otherwise the
    /// virtual GetName supplies the name, which subclasses override to read their own config.
    /// Description, icon and icon background follow the same pattern.
    /// </summary>
    private string GetRewardName()
    {
        if(!string.IsNullOrEmpty(m_data.LocalName))
        {
            return GameEntity.LanguageCtrl.GetById(m_data.LocalName);
        }
        return GetName();
    }

    protected virtual string GetName()
    {
        return GameEntity.LanguageCtrl.GetById(m_data.LocalName);
    }

    private string GetRewardDesc()
    {
        if (!string.IsNullOrEmpty(m_data.LocalDesc))
        {
            return GameEntity.LanguageCtrl.GetById(m_data.LocalDesc);
        }
        return GetDesc();
    }

    protected virtual string GetDesc()
    {
        return GameEntity.LanguageCtrl.GetById(m_data.LocalDesc);
    }

    private string GetRewardIconPath()
    {
        if (!string.IsNullOrEmpty(m_data.IconPath))
        {
            return m_data.IconPath;
        }
        return GetIconPath();
    }

    protected virtual string GetIconPath()
    {
        return m_data.IconPath;
    }

    private string GetRewardIconBgPath()
    {
        if (!string.IsNullOrEmpty(m_data.IconBgPath))
        {
            return m_data.IconBgPath;
        }
        return GetIconBgPath();
    }

    protected virtual string GetIconBgPath()
    {
        return m_data.IconBgPath;
    }

    /// <summary>
    /// Default quality for items that have no quality source of their own.
    /// </summary>
    public virtual EquipQuality GetQuality()
    {
        return EquipQuality.Normal1;
    }

    public virtual void AddCount(double count)
    {
        m_count += count;
    }

    public virtual void MultiplyCount(double times)
    {
        m_count *= times;
    }

    /// <summary>
    /// 奖励点击事件
    /// </summary>
    /// <param name="args"></param>
    public virtual void OnClick(params object[] args)
    {
        // The first argument is expected to be the anchor Transform for the prop bubble; any other
        // type becomes null through the as cast.
        Transform transform = args[0] as Transform;
        GameEntity.TipCtrl.ShowCommonPropBubbleWindow(this, transform);
    }
}
