/*
 * Loads the store configuration tables into static lookup maps and answers questions about
 * products, pages and purchase limits from them. Init runs once at startup and fills the maps
 * keyed by product, pay tag, page, sub-page and activity terrain id, linking each product to its
 * sub-page and each sub-page to its page. The other methods read those maps, and the purchase
 * checks combine the config rows with live player and store data from GameEntity.DataCtrl. Each
 * product's detail rows are stored under their exact runtime type, so GetProductCfg<T> finds a row
 * only by that type. A pay tag resolves to a product through the Android, iOS or AB-test B tag,
 * while a product resolves to its B tag only for AB-tested high-value users. Lookups that miss log
 * an error and return null, None, an empty string or zero instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Purchasing;
using Dortario.PB;
using Dortario.Framework;

public static partial class StoreCfgHelper
{

    /// <summary>
    /// Maps every pay tag back to its product: the base payTag, the iosPayTag and the AB-test
    /// payTag_B. Init writes it through the indexer, so if two rows use the same tag, the row
    /// written last decides the product.
    /// </summary>
    private static Dictionary<string, StoreProductEnum> paytag2ProductEnumDic = new Dictionary<string, StoreProductEnum>();
    //存储UI需要使用的PageConfig，便于排序和UI使用
    private static Dictionary<StorePageEnum, StorePageConfig> pageDic = new Dictionary<StorePageEnum, StorePageConfig>();
    /// <summary>
    /// Filled in Init before the page and product tables, because pages link their sub-pages and
    /// AddProductsToSubPage attaches products through GetStoreSubPage.
    /// </summary>
    private static Dictionary<StoreSubPageEnum, StoreSubPageConfig> subPageDic = new Dictionary<StoreSubPageEnum, StoreSubPageConfig>();
    /// <summary>
    /// Holds one base row per product. Init uses Add, so a second base row for the same product
    /// throws during startup. Prices, names, cash checks and pay tags all read this map.
    /// </summary>
    private static Dictionary<StoreProductEnum, Data_StoreBase> productBaseDic = new Dictionary<StoreProductEnum, Data_StoreBase>();
    //存储记载了每个商品的细节配置，便于快速搜索到细节配置
    private static Dictionary<StoreProductEnum, Dictionary<Type, StoreProductCfg>> productDetailDic
        = new Dictionary<StoreProductEnum, Dictionary<Type, StoreProductCfg>>();

    /// <summary>
    /// Holds the sub-page named by each base row's SubPageBelongs. It is filled with Add in the
    /// same loop as productBaseDic, so each product has exactly one entry.
    /// </summary>
    private static Dictionary<StoreProductEnum, StoreSubPageEnum> product2SubPageDic = new Dictionary<StoreProductEnum, StoreSubPageEnum>();
    //存储ABTest需要的配置,key为原本的payTag，通过key得到ABTest配置
    private static Dictionary<StoreProductEnum, Data_StoreBase_ABTest> abTestDic = new Dictionary<StoreProductEnum, Data_StoreBase_ABTest>();
    // 礼包推送所需配置
    private static Dictionary<StoreProductEnum, Data_StorePushPack> pushPackDic = new Dictionary<StoreProductEnum, Data_StorePushPack>();
    /// <summary>
    /// Activity store rows grouped by ActTerrainID and then by payTag. The same payTag may appear
    /// under different terrains, but a repeated payTag within one terrain throws in Init.
    /// </summary>
    private static Dictionary<int, Dictionary<string, Data_ActivityStoreChild>> actChestDic = new Dictionary<int, Dictionary<string, Data_ActivityStoreChild>>();
    // 黑色星期五特惠礼包配置
    private static Dictionary<StoreProductEnum, Data_StoreBlackFriday> blackFridayDic = new Dictionary<StoreProductEnum, Data_StoreBlackFriday>();
    /// <summary>
    /// The set that IsNoAdsProduct checks for membership.
    /// </summary>
    private static readonly HashSet<StoreProductEnum> NoAdsProducts = new HashSet<StoreProductEnum>();

    /// <summary>
    /// Set to the first const row by Init. The duration and pop-condition getters below dereference
    /// it, so calling them before Init throws a NullReferenceException.
    /// </summary>
    public static Data_Store_Const Const { get; private set; }

    /// <summary>
    /// Walks the StorePageEnum values in Enum.GetValues order, which is ascending by underlying
    /// value, and skips None. It returns the first page that IsStorePageShow accepts, or None if no
    /// page shows.
    /// </summary>
    public static StorePageEnum GetFirstUnlockedStorePage()
    {
        Array products = Enum.GetValues(typeof(StorePageEnum));
        for (int i = 0; i < products.Length; i++)
        {
            StorePageEnum product = (StorePageEnum)products.GetValue(i);
            if(product != StorePageEnum.None && IsStorePageShow(product)) return product;
        }
        return StorePageEnum.None;
    }


    /// <summary>
    /// Sends each limited product to its own rule. Daily packs are counted per day and weekly packs
    /// per week, child packs use their own config type, and the helmet, shovel and flag packs have
    /// dedicated checks. Any product not listed is always purchasable.
    /// </summary>
    public static bool IsCanPurchaseStoreProduct(StoreProductEnum productEnum)
    {
        //订阅商品一天一个
        switch (productEnum)
        {
            case StoreProductEnum.ws_everydaypack_1:
            case StoreProductEnum.ws_everydaypack_2:
            case StoreProductEnum.ws_everydaypack_3:
            case StoreProductEnum.ws_everydaypack_4:
                return IsCanPurchaseOnSalePack(productEnum, TimeCycle.Day);
            case StoreProductEnum.ws_weeklypack_1:
            case StoreProductEnum.ws_weeklypack_2:
            case StoreProductEnum.ws_weeklypack_3:
            case StoreProductEnum.ws_weeklypack_4:
                return IsCanPurchaseOnSalePack(productEnum, TimeCycle.Week);
            case StoreProductEnum.ws_weeklypack_child_1:
            case StoreProductEnum.ws_weeklypack_child_2:
            case StoreProductEnum.ws_weeklypack_child_3:
            case StoreProductEnum.ws_weeklypack_child_4:
            case StoreProductEnum.ws_weeklypack_child_5:
            case StoreProductEnum.ws_weeklypack_child_6:
                return IsCanPurchaseOnSaleChildPack(productEnum, TimeCycle.Week);
            case StoreProductEnum.ws_militaryhelment:
                return IsCanPurchaseMilitaryHelment();
            case StoreProductEnum.ws_sholveupgrade:
                return IsCanPurchaseSholveUpgrade();
            case StoreProductEnum.ws_flagpack:
                return IsCanPurchaseFlagPack();
            default:
                return true;
        }
    }

    /// <summary>
    /// Must stay in step with ShowStoreProductDetailWindow: every product that returns true here
    /// has a case there, and a product added here without a case there reaches that method's error
    /// branch.
    /// </summary>
    public static bool IsHaveDetailWindow(StoreProductEnum productEnum)
    {
        switch (productEnum)
        {
            case StoreProductEnum.ws_manager_all:
            case StoreProductEnum.ws_quadruple_revenue_1:
            case StoreProductEnum.ws_forever_double_revenue_1:
            case StoreProductEnum.ws_freechest:
            case StoreProductEnum.ws_weeklycard_2:
            case StoreProductEnum.ws_monthlycard_3:
            case StoreProductEnum.ws_chest_1:
            case StoreProductEnum.ws_chest_2:
            case StoreProductEnum.ws_chest_3:
            case StoreProductEnum.ws_chest_4:
            case StoreProductEnum.ws_activity_chest1:
            case StoreProductEnum.ws_activity_chest2:
            case StoreProductEnum.ws_activity_chest3:
            case StoreProductEnum.ws_freechest_1:
            case StoreProductEnum.ws_activity_coin1:
            case StoreProductEnum.ws_activity_coin2:
            case StoreProductEnum.ws_activity_coin3:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Each case fetches the config row before calling OpenWindow, so the callback captures the row
    /// and initializes the window with it once the window opens.
    /// </summary>
    public static void ShowStoreProductDetailWindow(StoreProductEnum productEnum)
    {
        switch (productEnum)
        {
            case StoreProductEnum.ws_forever_double_revenue_1:
                GameEntity.UICtrl.OpenWindow<UIStoreSpecialPackTipWindow>(win =>
                {
                    win.InitView(StoreProductEnum.ws_forever_double_revenue_1);
                });
                break;
            case StoreProductEnum.ws_quadruple_revenue_1:
                GameEntity.UICtrl.OpenWindow<UIStoreSpecialPackTipWindow>(win =>
                {
                    win.InitView(StoreProductEnum.ws_quadruple_revenue_1);
                });
                break;
            case StoreProductEnum.ws_manager_all:
                GameEntity.UICtrl.OpenWindow<UIStoreSpecialPackTipWindow>(win =>
                {
                    win.InitView(StoreProductEnum.ws_manager_all);
                });
                break;
            case StoreProductEnum.ws_weeklycard_2:
            case StoreProductEnum.ws_monthlycard_3:
                GameEntity.UICtrl.OpenWindow<UIPrivilegeWindow>();
                break;
            case StoreProductEnum.ws_freechest:
                // The window gets two delegates instead of two values, so it can re-query whether
                // the free chest is claimable and how many seconds remain on the countdown while
                // it stays open.
                Data_StoreFreeProp freeChestProductCfg = GetProductCfg<Data_StoreFreeProp>(productEnum);
                GameEntity.UICtrl.OpenWindow<UIBossBoxDetailWindow>(win =>
                {
                    win.InitView(freeChestProductCfg.PropId,
                        productEnum,
                        () => GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_freechest),
                        () => GameEntity.DataCtrl.StoreData.GetFreeProductRecoverCountDownTime(StoreProductEnum.ws_freechest).TotalSeconds
                        );
                });
                break;
            case StoreProductEnum.ws_chest_1:
            case StoreProductEnum.ws_chest_2:
            case StoreProductEnum.ws_chest_3:
            case StoreProductEnum.ws_chest_4:
                Data_StoreChest chestProductCfg = GetProductCfg<Data_StoreChest>(productEnum);
                GameEntity.UICtrl.OpenWindow<UIBossBoxDetailWindow>(win =>
                {
                    win.InitView(chestProductCfg.PropId, productEnum);
                });
                break;
            case StoreProductEnum.ws_activity_chest1:
            case StoreProductEnum.ws_activity_chest2:
            case StoreProductEnum.ws_activity_chest3:
                // The row is looked up under the current activity scene's terrain and the tag that
                // GetProductPaytagByEnum returns for this player, which is payTag_B when the AB
                // test applies. So actChestDic must hold a row under that tag, or the lookup
                // returns null.
                Data_ActivityStoreChild productCfg = GetActivityPayTagCfg(GameEntity.DataCtrl.TerrainData.CurrentActivityScene, GetProductPaytagByEnum(productEnum));
                GameEntity.UICtrl.OpenWindow<UIStoreActivityChestShowWindow>(win =>
                {
                    // The window is given only the first element of the chest prop's parameters.
                    win.InitView(GamePropCfgHelper.GetPropParams(productCfg.PropId)[0], productEnum);
                });
                break;
            case StoreProductEnum.ws_freechest_1:
                Data_ActivityStoreChild productPayCfg = GetActivityPayTagCfg(GameEntity.DataCtrl.TerrainData.CurrentActivityScene, GetProductPaytagByEnum(StoreProductEnum.ws_freechest_1));
                GameEntity.UICtrl.OpenWindow<UIStoreActivityChestShowWindow>(win =>
                {
                    win.InitView(GamePropCfgHelper.GetPropParams(productPayCfg.PropId)[0], productEnum);
                });
                break;
            case StoreProductEnum.ws_activity_coin1:
            case StoreProductEnum.ws_activity_coin2:
            case StoreProductEnum.ws_activity_coin3:
                // Unlike the activity chests, coins read the row from productDetailDic by type
                // rather than by terrain. If several terrains register the same product key, the
                // row that AddProductsToSubPage added last is the one kept.
                Data_ActivityStoreChild coinCfg = GetProductCfg<Data_ActivityStoreChild>(productEnum);
                GameEntity.UICtrl.OpenWindow<UIStoreActivityCoinWindow>(win =>
                {
                    win.InitView(coinCfg);
                });
                break;
            default:
                // Any product without a detail window only logs an error; no window opens.
                UnityEngine.Debug.LogError($"{productEnum}类型没有做二级界面显示的逻辑，检查是否需要添加二级界面");
                break;
        }
    }

    /// <summary>
    /// 可重复可买的循环购买限制商品是否可以买
    /// </summary>
    /// <param name="productEnum"></param>
    /// <param name="timeCycle"></param>
    /// <returns></returns>
    public static bool IsCanPurchaseOnSalePack(StoreProductEnum productEnum, TimeCycle timeCycle)
    {
        //已经购买的次数
        int purchasedCount = GameEntity.DataCtrl.StoreData.GetPurchasedCount(productEnum, timeCycle);
        // Compares the purchases made in the current cycle with the row's LimitCount. For example,
        // with LimitCount 2 and one purchase this cycle, 1 < 2 allows another purchase; after a
        // second purchase, 2 < 2 blocks it. The product must have a Data_StoreRepetition_OnSale
        // row.
        Data_StoreRepetition_OnSale cfg = GetProductCfg<Data_StoreRepetition_OnSale>(productEnum);
        return purchasedCount < cfg.LimitCount;
    }
    public static bool IsCanPurchaseOnSaleChildPack(StoreProductEnum productEnum, TimeCycle timeCycle)
    {
        //已经购买的次数
        int purchasedCount = GameEntity.DataCtrl.StoreData.GetPurchasedCount(productEnum, timeCycle);
        // Applies the same limit rule, but reads the limit from the product's
        // Data_StoreRepetition_Child row.
        Data_StoreRepetition_Child cfg = GetProductCfg<Data_StoreRepetition_Child>(productEnum);
        return purchasedCount < cfg.LimitCount;
    }
    /// <summary>
    /// 军备礼包是否可购买
    /// </summary>
    /// <returns></returns>
    private static bool IsCanPurchaseMilitaryHelment()
    {
        //系统是否已解锁
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StoreSubPageMilitaryHelment)) return false;
        //已经购买的次数
        int purchasedCount = GameEntity.DataCtrl.StoreData.GetPurchasedCount(StoreProductEnum.ws_militaryhelment, TimeCycle.None);
        // The player level selects a stage: the stage is the index of the first LevelRange bound
        // that is at least the level.
        int playerLv = GameEntity.DataCtrl.PlayerData.GetLv();
        Data_StoreCombination_Helment cfg = GetProductCfg<Data_StoreCombination_Helment>(StoreProductEnum.ws_militaryhelment);
        int stage = 0;
        // A level above the last bound has no stage, so the pack is not sold. For example, with
        // LevelRange [10, 20, 30], level 31 returns false here.
        if (playerLv > cfg.LevelRange[^1]) return false;

        // With LevelRange [10, 20, 30], level 15 fails at index 0 and matches at index 1, so the
        // stage is 1. Level 5 matches index 0.
        for (int i = 0; i < cfg.LevelRange.Length; i++)
        {
            if (playerLv <= cfg.LevelRange[i])
            {
                stage = i;
                break;
            }
        }

        // Only one helmet pack can be bought per stage; the result depends on whether the current
        // stage's pack has already been bought.
        var purchaseCondition = !GameEntity.DataCtrl.StoreData.HasBuyHelmentPack(stage);
        return purchaseCondition;
    }

    /// <summary>
    /// Uses the same stage search as IsCanPurchaseMilitaryHelment but skips the system-unlock
    /// check. It returns -1 instead of false when the level is above the last bound.
    /// </summary>
    public static int GetCurrHelmentPackStage()
    {
        Data_StoreCombination_Helment cfg = GetProductCfg<Data_StoreCombination_Helment>(StoreProductEnum.ws_militaryhelment);
        int playerLv = GameEntity.DataCtrl.PlayerData.GetLv();
        int stage = 0;
        if (playerLv > cfg.LevelRange[^1]) return -1;

        for (int i = 0; i < cfg.LevelRange.Length; i++)
        {
            if (playerLv <= cfg.LevelRange[i])
            {
                stage = i;
                break;
            }
        }
        return stage;
    }
    /// <summary>
    /// 铲子等级提升礼包是否可以购买
    /// </summary>
    /// <returns></returns>
    private static bool IsCanPurchaseSholveUpgrade()
    {
        // Any of these three states blocks the shovel pack: a rank upgrade in progress, the
        // maximum level, or the level cap.
        if (GameEntity.DataCtrl.PlayerData.IsRankUpgrading()) return false;
        if (PlayerCfgHelper.IsLvMax()) return false;
        if (PlayerCfgHelper.IsLvMaxWithLimit()) return false;
        int playerLv = GameEntity.DataCtrl.PlayerData.GetLv();
        Data_StoreCombination_Sholve cfg = GetProductCfg<Data_StoreCombination_Sholve>(StoreProductEnum.ws_sholveupgrade);
        // This check uses >=, so a level equal to the last bound already blocks the purchase. With
        // LevelRange [10, 20] and level 20, this returns false, while
        // GetCurrSholveUpgradePackStage still returns stage 1 for that level.
        if (playerLv >= cfg.LevelRange[^1]) return false;

        return true;
    }

    /// <summary>
    /// Uses the same first-bound-at-least-level search as the helmet stage, returning -1 when the
    /// level is above the last bound.
    /// </summary>
    public static int GetCurrSholveUpgradePackStage()
    {
        Data_StoreCombination_Sholve cfg = GetProductCfg<Data_StoreCombination_Sholve>(StoreProductEnum.ws_sholveupgrade);
        int playerLv = GameEntity.DataCtrl.PlayerData.GetLv();
        int stage = 0;
        if (playerLv > cfg.LevelRange[^1]) return -1;

        for (int i = 0; i < cfg.LevelRange.Length; i++)
        {
            if (playerLv <= cfg.LevelRange[i])
            {
                stage = i;
                break;
            }
        }
        return stage;
    }

    private static bool IsCanPurchaseFlagPack()
    {
        //已经购买的次数
        int purchasedCount = GameEntity.DataCtrl.StoreData.GetPurchasedCount(StoreProductEnum.ws_flagpack, TimeCycle.None);
        // The flag pack is one-time: purchases are counted with TimeCycle.None, so any single
        // purchase blocks it.
        return purchasedCount <= 0;
    }

    /// <summary>
    /// 查询某页面的商品是否都购买过
    /// </summary>
    /// <param name="subPage"></param>
    /// <returns></returns>
    public static bool IsAllProductsHasBuyOnSubPage(StoreSubPageEnum subPage)
    {
        // Each product on the sub-page is checked against its lifetime purchases (TimeCycle.None),
        // and the first unbought product returns false. A sub-page with no products returns true.
        StoreSubPageConfig subPageConfig = GetStoreSubPage(subPage);
        StoreProductCfg[] allProducts = subPageConfig.GetAllProducts();
        foreach (var product in allProducts)
        {
            if (!GameEntity.DataCtrl.StoreData.HasBuyProduct(product.ProductKey, TimeCycle.None))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 周卡是否可以领取
    /// </summary>
    /// <returns></returns>
    public static bool IsWeeklyCardRewardReceivable()
    {
        //必须是订阅状态且今日未领取
        return GameEntity.DataCtrl.StoreData.IsSubscriptionWeeklyCard && !GameEntity.DataCtrl.StoreData.TodayIsReceiveWeeklyCardReward;
    }

    /// <summary>
    /// 获取周卡立即奖励内容
    /// </summary>
    /// <returns></returns>
    public static string GetWeeklyCardImmediatelyRewardStr()
    {
        // Builds a string of "{count}{name}" entries with no space between count and name. The
        // count is a double, so 100 prints as "100" and 1.5 as "1.5". Entries are joined by a
        // full-width comma for either Chinese language and by ", " otherwise, with no separator
        // after the last entry.
        StringBuilder sb = new StringBuilder();
        string sep = GameEntity.LanguageCtrl.CurrentLanguage == Language.ChineseSimplified || GameEntity.LanguageCtrl.CurrentLanguage == Language.ChineseTraditional ? "，" : ", "; 
        Data_StoreSpecialPack cfg = GetProductCfg<Data_StoreSpecialPack>(StoreProductEnum.ws_weeklycard_2);
        // ImmediatelyGetRewardsCount is read at the same index as the ids, so it needs at least as
        // many entries as ImmediatelyGetRewardsId.
        for (int i = 0; i < cfg.ImmediatelyGetRewardsId.Length; i++)
        {
            int id = cfg.ImmediatelyGetRewardsId[i];
            double count = cfg.ImmediatelyGetRewardsCount[i];
            string rewardName = GamePropCfgHelper.GetPropName(id);
            sb.Append($"{count}{rewardName}");
            if (i != cfg.ImmediatelyGetRewardsId.Length - 1)
            {
                sb.Append(sep);
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// 获取周卡每日奖励内容
    /// </summary>
    /// <returns></returns>
    public static string GetWeeklyCardDailyRewardStr()
    {
        // Uses the same format and separator as the immediate-reward string, but reads the
        // everyday reward arrays, which must also be index-aligned.
        StringBuilder sb = new StringBuilder();
        string sep = GameEntity.LanguageCtrl.CurrentLanguage == Language.ChineseSimplified || GameEntity.LanguageCtrl.CurrentLanguage == Language.ChineseTraditional ? "，" : ", ";
        Data_StoreSpecialPack cfg = GetProductCfg<Data_StoreSpecialPack>(StoreProductEnum.ws_weeklycard_2);
        for (int i = 0; i < cfg.EverydayRewardsId.Length; i++)
        {
            int id = cfg.EverydayRewardsId[i];
            double count = cfg.EverydayRewardsCount[i];
            string rewardName = GamePropCfgHelper.GetPropName(id);
            sb.Append($"{count}{rewardName}");
            if (i != cfg.EverydayRewardsId.Length - 1)
            {
                sb.Append(sep);
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// The monthly card is checked first, so a player with both cards active gets ws_monthlycard_3.
    /// Only Item1 of CheckSubscribe's result is used for the decision.
    /// </summary>
    public static StoreProductEnum GetWhichOneCardScribe()
    {
        if (GameEntity.IAPCtrl.CheckSubscribe(StoreProductEnum.ws_monthlycard_3).Item1)//月卡特权超过周卡特权，优先显示
        {
            return StoreProductEnum.ws_monthlycard_3;
        }
        else if (GameEntity.IAPCtrl.CheckSubscribe(StoreProductEnum.ws_weeklycard_2).Item1)
        {
            return StoreProductEnum.ws_weeklycard_2;
        }
        return StoreProductEnum.none;
    }

    /// <summary>
    /// A missing page makes GetStorePage log an error and return null; the null-conditional call
    /// then yields false instead of throwing.
    /// </summary>
    public static bool HasRedDot(StorePageEnum page)
    {
        StorePageConfig pageConfig = GetStorePage(page);
        return pageConfig?.HasRedDot() ?? false;
    }

    public static bool HasRedDot(StoreSubPageEnum subPage)
    {
        StoreSubPageConfig subPageConfig = GetStoreSubPage(subPage);
        return subPageConfig?.HasRedDot() ?? false;
    }

    public static bool HasRedDot(StoreProductEnum product)
    {
        // Looks up the free-prop detail row directly. Products without one have no red dot.
        return productDetailDic.TryGetValue(product, out Dictionary<Type, StoreProductCfg> dic)
            && dic.TryGetValue(typeof(Data_StoreFreeProp), out StoreProductCfg freeCfg)
            && HasRedDot(freeCfg);
    }

    /// <summary>
    /// Only a free-prop row can show a red dot. For any other row the `as` cast gives null and the
    /// result is false; otherwise the dot shows while the free product can be received.
    /// </summary>
    public static bool HasRedDot(StoreProductCfg product)
    {
        StoreDataService storeData = GameEntity.DataCtrl.StoreData;
        //免费商品可领取时显示红点
        Data_StoreFreeProp freeProp = product as Data_StoreFreeProp;
        return freeProp != null && storeData.IsCanReceiveFreeProduct(freeProp.ProductKey);
    }

    /// <summary>
    /// 根据价值比例计算商品原价
    /// </summary>
    /// <param name="currPrice"></param>
    /// <param name="valueRatio"></param>
    /// <returns></returns>
    public static float GetProductOriginPriceByValueRatio(float currPrice, float valueRatio) => currPrice * valueRatio;
    
    /// <summary>
    /// 加载store表所有内容
    /// 仅供启动流程使用，其他位置请勿调用
    /// </summary>
    public static void Init(Data_Store_Const[] constCfgs, Data_StorePage[] pageCfg, Data_StoreSubPage[] subPageCfg,
        Data_StoreBase[] baseCfg, Data_StoreBase_ABTest[] abTestCfgs, 
        Data_StoreFreeProp[] freeProps, Data_StoreSpecialPack[] specialPackCfgs, Data_StoreCombination_Helment[] helmentPacks,
        Data_StoreCombination_Sholve[] sholveUpgradPacks, Data_StoreCombination_Arena[] arenaPacks, Data_StoreCombination_Pet[] petPacks,
        Data_StoreCombination_Flag[] flagPacks, Data_StoreRepetition_OnSale[] onSalePacks, Data_StoreRepetition_Child[] repetitionOnSaleChildPack,
        Data_StoreChest[] chestCfgs, Data_StoreConsumables[] consumablesCfgs,Data_StorePushPack[] pushPackCfgs,
        Data_ActivityStoreChild[] activityCfgs, Data_StoreCombination_NewPlayer[] newPlayerCfgs, Data_StoreBlackFriday[] blackFridayCfgs)
    {
        // Only the first const row is used and any other rows are ignored; an empty array throws
        // here.
        Const = constCfgs[0];

        //初始化abTest配置
        foreach (Data_StoreBase_ABTest cfg in abTestCfgs) 
        {
            // AB-test rows are loaded first. Each B tag is mapped back to the same product as its
            // original tag, so a purchase made under payTag_B resolves to the original product.
            string payTag = cfg.payTag;

            if (!Enum.TryParse(payTag, out StoreProductEnum product))
            {
                Debug.LogError($"StoreProductEnum 中没有定义的商品key：[{payTag}],请检查拼写错误or添加枚举！");
            }

            // Add throws if two AB-test rows name the same product.
            abTestDic.Add(product, cfg);
            paytag2ProductEnumDic[cfg.payTag_B] = product;
        }
        //初始化二级页面配置
        foreach (var cfg in subPageCfg)
        {
            // Sub-pages are built before pages and product rows, because both of those steps look
            // sub-pages up through GetStoreSubPage.
            subPageDic.Add(cfg.Id, new StoreSubPageConfig(cfg));
        }

        //初始化简单信息配置
        foreach (Data_StoreBase cfg in baseCfg)
        {
            string payTag = cfg.payTag;
            if (!Enum.TryParse(payTag, out StoreProductEnum product))
            {
                Debug.LogError($"StoreProductEnum 中没有定义的商品key：[{payTag}],请检查拼写错误or添加枚举！");
            }
            // Add throws on a second base row for the same product, which stops Init.
            productBaseDic.Add(product, cfg);

            // Both platform tags map to the product, so GetProductEnumByPaytag resolves a tag from
            // either store.
            paytag2ProductEnumDic[cfg.payTag] = product;
            paytag2ProductEnumDic[cfg.iosPayTag] = product;

            // Every base product gets a generic StoreProductCfg built from its pay tag and stored
            // under typeof(StoreProductCfg). Detail rows added later go into the same per-product
            // map under their own types.
            StoreProductCfg productCfg = new StoreProductCfg(payTag);
            if (!productDetailDic.TryGetValue(product, out Dictionary<Type, StoreProductCfg> dic))
            {
                dic = new Dictionary<Type, StoreProductCfg>();
                productDetailDic.Add(product, dic);
            }
            dic[typeof(StoreProductCfg)] = productCfg;

            product2SubPageDic.Add(product, cfg.SubPageBelongs);
        }

        //初始化页面配置，需要在初始化各小页面配置之后初始化
        foreach (Data_StorePage cfg in pageCfg)
        {
            // Pages are built after sub-pages. A sub-page listed in ContainsSubPages but missing
            // from the table logs an error, and null is passed to AddSubPage.
            StorePageEnum page =  cfg.Id;
            StorePageConfig pageConfig = new StorePageConfig(cfg);
            pageDic.Add(page, pageConfig);
            foreach (var subPage in cfg.ContainsSubPages)
            {
                pageConfig.AddSubPage(GetStoreSubPage(subPage));
            }
        }
        //礼包推送
        foreach (var cfg in pushPackCfgs)
        {
            // Push pack rows whose tag is not a StoreProductEnum name are skipped without a log,
            // unlike base rows. A second row for the same product throws on Add.
            if (Enum.TryParse(cfg.PayTag, out StoreProductEnum product)) 
            {
                pushPackDic.Add(product, cfg);
            }
        }
        //沙盘活动商品
        foreach (var cfg in activityCfgs)
        {
            // A terrain's inner map is created the first time one of its rows is seen, and later
            // rows for that terrain are added to it.
            if (!actChestDic.ContainsKey(cfg.ActTerrainID)) 
            { 
                actChestDic[cfg.ActTerrainID] = new Dictionary<string, Data_ActivityStoreChild>();
            }
            actChestDic[cfg.ActTerrainID].Add(cfg.payTag, cfg);
        }
        foreach (var cfg in blackFridayCfgs) 
        {
            // Black Friday rows are keyed by their ProductKey field, not by parsing a tag;
            // duplicates throw.
            blackFridayDic.Add(cfg.ProductKey, cfg);
        }
        // Detail tables are attached last, once every sub-page exists. Activity and Black Friday
        // rows are also registered here, so they can be found both in their own maps and through
        // GetProductCfg.
        AddProductsToSubPage(freeProps);
        AddProductsToSubPage(specialPackCfgs);
        AddProductsToSubPage(helmentPacks);
        AddProductsToSubPage(sholveUpgradPacks);
        AddProductsToSubPage(arenaPacks);
        AddProductsToSubPage(petPacks);
        AddProductsToSubPage(flagPacks);
        AddProductsToSubPage(onSalePacks);
        AddProductsToSubPage(repetitionOnSaleChildPack);
        AddProductsToSubPage(chestCfgs);
        AddProductsToSubPage(consumablesCfgs);
        AddProductsToSubPage(activityCfgs);
        AddProductsToSubPage(newPlayerCfgs);
        AddProductsToSubPage(blackFridayCfgs);
    }

    /// <summary>
    /// Adds each row to the sub-page named by its base row and stores it in the product's detail
    /// map under its runtime type. A typed array such as Data_StoreChest[] can be passed in through
    /// array covariance. If one table has two rows for the same product, the sub-page receives both
    /// but the detail map keeps only the second.
    /// </summary>
    public static void AddProductsToSubPage(StoreProductCfg[] productCfgs)
    {
        foreach (var cfg in productCfgs)
        {
            GetStoreSubPage(cfg.Base.SubPageBelongs).AddProduct(cfg);
            if (!productDetailDic.TryGetValue(cfg.ProductKey, out Dictionary<Type, StoreProductCfg> dic))
            {
                dic = new Dictionary<Type, StoreProductCfg>();
                productDetailDic.Add(cfg.ProductKey, dic);
            }
            dic[cfg.GetType()] = cfg;
        }
    }

    /// <summary>
    /// 获取全大陆收益有效天数
    /// </summary>
    /// <returns></returns>
    public static int GetQuadrupleRevenuePackDurationDays() => Const.QuadrupleDurationDays;

    /// <summary>
    /// 获取周卡有效天数
    /// </summary>
    /// <returns></returns>
    public static int GetWeeklyCardDurationDays() => Const.WeeklyCardDurationDays;

    /// <summary>
    /// 获取月卡有效天数
    /// </summary>
    /// <returns></returns>
    public static int GetMonthlyCardDurationDays() => Const.MonthlyCardDurationDays;

    /// <summary>
    /// 竞技场胜利礼包弹出条件-胜利场数
    /// </summary>
    /// <returns></returns>
    public static int GetArenaPackVictoryPopCondition() => Const.ArenaPackVictoryPopCondition;

    /// <summary>
    /// 竞技场失败礼包弹出条件-失败场数
    /// </summary>
    /// <returns></returns>
    public static int GetArenaPackLosingPopCondition() => Const.ArenaPackLosingPopCondition;

    /// <summary>
    /// 无限连抽次数达到多少次弹出无限连抽商店礼包
    /// </summary>
    /// <returns></returns>
    public static int GetStartLootToStopLootMinCount() => Const.StartLootToStopLootMinCount;

    /// <summary>
    /// 无限连抽停止抽卡时间超过本时间间隔弹出无限连抽商店礼包
    /// </summary>
    /// <returns></returns>
    public static long GetStopLootToPopPackTime() => Const.StopLootToPopPackTime;

    /// <summary>
    /// Goold和IOS的商品ID不一样
    /// </summary>
    /// <param name="productEnum"></param>
    /// <returns></returns>
    public static string GetProductPaytagByEnum(StoreProductEnum productEnum)
    {
        // All three conditions must hold to switch to the B tag: the product has an AB-test row,
        // the player is an IAP high-value user, and the AB-test value is usable. In every other
        // case the base payTag is returned, and an unknown product returns an empty string after
        // logging.
        if (abTestDic.ContainsKey(productEnum) && GameEntity.DataCtrl.PlayerData.IsIAPHighValueUser() && GameEntity.ABTest.IsIAPABTestValueCanUse)
        {
            return abTestDic[productEnum].payTag_B;
        }

        Data_StoreBase cfg = GetProductBaseCfg(productEnum);
        if (cfg == null) {
            Debug.LogError("不存在的枚举");
            return "";
        }
        return cfg.payTag;
    }

    public static StoreProductEnum GetProductEnumByPaytag(string paytag)
    {
        // Accepts any registered tag: the base payTag, the iosPayTag or payTag_B. An unknown tag
        // logs an error and returns none; a null tag makes ContainsKey throw
        // ArgumentNullException.
        if (!paytag2ProductEnumDic.ContainsKey(paytag))
        {
            Debug.LogError($"不存在的PayTag:{paytag}");
            return StoreProductEnum.none;
        }
        return paytag2ProductEnumDic[paytag];
    }

    /// <summary>
    /// Lists every cash product under its base payTag and, when it has an AB-test row, under
    /// payTag_B too. Both entries use the base row's productType. The list covers both AB variants
    /// for every player and follows dictionary enumeration order; iosPayTag is not added.
    /// </summary>
    public static List<KeyValuePair<string, ProductType>> GetAllCashProductsPayTagAndProductType()
    {
        List<KeyValuePair<string, ProductType>> result = new List<KeyValuePair<string, ProductType>>();
        foreach (KeyValuePair<StoreProductEnum, Data_StoreBase> item in productBaseDic)
        {
            var key = item.Key;
            Data_StoreBase cfgBase = item.Value;
            if (cfgBase.PriceType != StorePriceEnum.Cash)
            {
                continue;
            }

            string payTag = cfgBase.payTag;
            result.Add(new(payTag, cfgBase.productType));
            if (abTestDic.ContainsKey(key))
            {
                string csAbTestPt = abTestDic[key].payTag_B;
                result.Add(new(csAbTestPt, cfgBase.productType));
            }
            
        }
        return result;
    }
    /// <summary>
    /// Returns null when the product has no base row; callers such as GetBuyPrice and
    /// GetProductName check for that null.
    /// </summary>
    public static Data_StoreBase GetProductBaseCfg(StoreProductEnum id)
    {
        if (productBaseDic.ContainsKey(id))
        {
            return productBaseDic[id];
        }

        Debug.LogError("不包含的商品id：" + id);
        return null;
    }

    /// <summary>
    /// Rows are keyed by exact runtime type, so T must be the concrete row type.
    /// GetProductCfg&lt;StoreProductCfg&gt; returns the generic object built in Init, not a detail
    /// row. A missing row logs an error and returns null.
    /// </summary>
    public static T GetProductCfg<T>(StoreProductEnum id) where T : StoreProductCfg
    {
        Type type = typeof(T);
        if (productDetailDic.ContainsKey(id))
        {
            Dictionary<Type, StoreProductCfg> dic = productDetailDic[id];
            if (dic.ContainsKey(type))
            {
                return dic[type] as T;
            }
        }

        Debug.LogError($"不包含的商品id：{id}，或配置表类型{type}");
        return default(T);
    }
    /// <summary>
    /// The same lookup as GetProductCfg&lt;T&gt; without the cast, for callers that only have a
    /// Type at runtime.
    /// </summary>
    public static StoreProductCfg GetProductCfg(StoreProductEnum id, Type type)
    {
        if (productDetailDic.ContainsKey(id))
        {
            Dictionary<Type, StoreProductCfg> dic = productDetailDic[id];
            if (dic.ContainsKey(type))
            {
                return dic[type];
            }
        }

        Debug.LogError($"不包含的商品id：{id}，或配置表类型{type}");
        return null;
    }

    /// <summary>
    /// An unknown product returns an empty string; the base-row lookup has already logged the
    /// error.
    /// </summary>
    public static string GetIosEventKey(StoreProductEnum product)
    {
        Data_StoreBase cfgBase = GetProductBaseCfg(product);
        if (cfgBase == null)
        {
            return string.Empty;
        }
        return cfgBase.iosEventKey;
    }

    /// <summary>
    /// 获取当前商品对应的价格
    /// </summary>
    /// <param name="product"></param>
    /// <returns></returns>
    public static float GetBuyPrice(StoreProductEnum product)
    {
        // Uses the same three-part AB condition as GetProductPaytagByEnum, so the B price and the
        // B tag are always chosen together. A product without a base row costs 0.
        if (abTestDic.ContainsKey(product) && GameEntity.DataCtrl.PlayerData.IsIAPHighValueUser() && GameEntity.ABTest.IsIAPABTestValueCanUse)
        {
            return abTestDic[product].buyPrice_B;
        }
        Data_StoreBase cfgBase = GetProductBaseCfg(product);
        if (cfgBase != null)
        {
            return cfgBase.buyPrice;
        }

        return 0;
    }

    public static string GetProductName(StoreProductEnum product)
    {
        Data_StoreBase cfgBase = GetProductBaseCfg(product);
        if (cfgBase == null)
        {
            return string.Empty;
        }
        // The title field is a localization id, resolved through the current language.
        return GameEntity.LanguageCtrl.GetById(cfgBase.title);
    }

    /// <summary>
    /// 是否是钱得的币种
    /// </summary>
    /// <param name="product"></param>
    /// <returns></returns>
    public static bool IsCashProduct(StoreProductEnum product)
    {
        // False both for products with no base row and for products not priced in cash.
        Data_StoreBase cfgBase = GetProductBaseCfg(product);
        return cfgBase != null && cfgBase.PriceType == StorePriceEnum.Cash;
    }

    public static StorePageConfig GetStorePage(StorePageEnum page)
    {
        StorePageConfig config = null;
        // Logs the miss and returns null, so callers must handle a null page.
        if (!pageDic.TryGetValue(page, out config))
        {
            Debug.LogError("Error cannot find store page cfg:" + page);
        }

        return config;
    }

    public static StorePageEnum GetPageEnumByTerrainId()
    {
        // Terrain ids 100 through 108 map in order to OperationStore through OperationStore9. Any
        // other terrain logs an error and returns None.
        switch (GameEntity.Terrain.CurrentTerrainId)
        {
            case 100: return StorePageEnum.OperationStore;
            case 101: return StorePageEnum.OperationStore2;
            case 102: return StorePageEnum.OperationStore3;
            case 103: return StorePageEnum.OperationStore4;
            case 104: return StorePageEnum.OperationStore5;
            case 105: return StorePageEnum.OperationStore6;
            case 106: return StorePageEnum.OperationStore7;
            case 107: return StorePageEnum.OperationStore8;
            case 108: return StorePageEnum.OperationStore9;
        }
        Debug.LogError("当前不在运营沙盘？");
        return StorePageEnum.None;
    }

    /// <summary>
    /// Returns a new list of the configured pages in dictionary order. The list is not sorted, so
    /// callers needing display order must use GetStorePageSortWeights.
    /// </summary>
    public static List<StorePageEnum> GetAllPages()
    {
        List<StorePageEnum> pages = new List<StorePageEnum>();
        foreach (var k in pageDic.Keys)
        {
            pages.Add(k);
        }
        return pages;
    }

    public static StorePageTabInfo GetStorePageTabInfo(StorePageEnum page)
    {
        StorePageConfig pageConfig = GetStorePage(page);
        if (pageConfig == null)
        {
            return default(StorePageTabInfo);
        }

        // A missing page produces the default StorePageTabInfo instead of null.
        return new StorePageTabInfo(pageConfig.page.Name, pageConfig.page.BtnIconPath);
    }

    //一个商品对应的二级页签只有一个
    public static (StorePageEnum, StoreSubPageEnum) GetStorePageAndSubPageByProductId(StoreProductEnum productId)
    {
        // Pages are scanned in enum order, and the first page that contains the product's sub-page
        // wins. A sub-page listed under several pages therefore resolves to the page with the
        // lowest enum value.
        Data_StoreBase base_cfg = GetProductBaseCfg(productId);
        if (base_cfg == null)
        {
            return (StorePageEnum.None, StoreSubPageEnum.None);
        }

        foreach (StorePageEnum page in Enum.GetValues(typeof(StorePageEnum)))
        {
            if (page == StorePageEnum.None)
            {
                continue;
            }
            StorePageConfig pageConfig = GetStorePage(page);
            if (pageConfig.ContainsSubPage(base_cfg.SubPageBelongs))
            {
                return (page, base_cfg.SubPageBelongs);
            }
        }
        return(StorePageEnum.None, StoreSubPageEnum.None);
    }

    public static (SystemIDEnum, int[]) GetStorePageUnlockInfo(StorePageEnum page)
    {
        StorePageConfig pageConfig = GetStorePage(page);
        if (pageConfig == null)
        {
            // A missing page yields SystemIDEnum.None and an empty hide list instead of null.
            return (SystemIDEnum.None, new int[0]);
        }

        return (pageConfig.page.systemOpenID, pageConfig.page.HideInTerrialIds);
    }

    /// <summary>
    /// A missing page sorts with weight 0.
    /// </summary>
    public static int GetStorePageSortWeights(StorePageEnum page)
    {
        StorePageConfig pageConfig = GetStorePage(page);
        if (pageConfig == null) 
        {
            return 0;
        }

        return pageConfig.page.SortWeights;
    }

    /// <summary>
    /// Logs the miss and returns null; AddProductsToSubPage and GetStoreSubPageTitle dereference
    /// the result without a null check.
    /// </summary>
    public static StoreSubPageConfig GetStoreSubPage(StoreSubPageEnum subPage)
    {
        StoreSubPageConfig config = null;
        if (!subPageDic.TryGetValue(subPage, out config))
        {
            Debug.LogError("Error cannot find store subPage cfg:" + subPage);
        }

        return config;
    }

    /// <summary>
    /// Reads the sub-page recorded from the base row, or returns None after logging.
    /// </summary>
    public static StoreSubPageEnum GetSubPageEnum(StoreProductEnum product)
    {
        if (product2SubPageDic.ContainsKey(product))
        {
            return product2SubPageDic[product];
        }

        Debug.LogError($"不存在的类型：{product}");
        return StoreSubPageEnum.None;
    }

    /// <summary>
    /// A page or sub-page shows once its system is unlocked, except in the terrains it hides in.
    /// </summary>
    public static bool IsStorePageShow(StorePageEnum page) => IsShow(GetStorePageUnlockInfo(page));

    public static bool IsStoreSubPageShow(StoreSubPageEnum subPage) => IsShow(GetStoreSubPageUnlockInfo(subPage));

    /// <summary>
    /// A page shows only if its system is unlocked and the current terrain is not in its hide list;
    /// Array.IndexOf returns -1 when the terrain is absent. For example, with hide ids [101],
    /// terrain 101 hides the page and terrain 102 does not.
    /// </summary>
    private static bool IsShow((SystemIDEnum systemId, int[] hideTerrainIds) info)
    {
        return GameEntity.SystemCtrl.IsSystemUnlock(info.systemId)
               && Array.IndexOf(info.hideTerrainIds, GameEntity.Terrain.CurrentTerrainId) < 0;
    }

    /// <summary>
    /// Mirrors GetStorePageUnlockInfo for sub-pages, returning None and an empty array when the
    /// sub-page is missing.
    /// </summary>
    public static (SystemIDEnum, int[]) GetStoreSubPageUnlockInfo(StoreSubPageEnum subPage)
    {
        StoreSubPageConfig subPageConfig = GetStoreSubPage(subPage);
        if (subPageConfig == null)
        {
            return (SystemIDEnum.None, new int[0]);
        }

        return (subPageConfig.subPage.systemOpenID, subPageConfig.subPage.HideInTerrialIds);
    }

    public static string GetStoreSubPageTitle(StoreSubPageEnum subPage)
    {
        StoreSubPageConfig subPageConfig = GetStoreSubPage(subPage);
        // Resolves the localization id of the sub-page's name; there is no null guard for a
        // missing sub-page.
        return GameEntity.LanguageCtrl.GetById(subPageConfig.subPage.Name);
    }

    public static Data_StorePushPack GetPushPackCfg(StoreProductEnum productKey)
    {
        // Logs and returns null when the product has no push pack row.
        if (!pushPackDic.ContainsKey(productKey)) 
        {
            Debug.LogError($"不存在key为：{productKey}的推送礼包配置，请检查配置");
            return null;
        }
        return pushPackDic[productKey];
    }

    /// <summary>
    /// Returns the cached dictionary itself, not a copy, so any change a caller makes alters the
    /// cache.
    /// </summary>
    public static Dictionary<StoreProductEnum, Data_StorePushPack> GetAllPushPackCfg() => pushPackDic;

    /// <summary>
    /// Both levels must match: the terrain must have activity rows and the payTag must exist within
    /// that terrain. Either miss logs an error and returns null.
    /// </summary>
    public static Data_ActivityStoreChild GetActivityPayTagCfg(int terrainId, string payTag)
    {
        if (!actChestDic.ContainsKey(terrainId))
        {
            Debug.LogError("错误的沙盘ID");
            return null;
        }
        if (!actChestDic[terrainId].ContainsKey(payTag))
        {
            Debug.LogError("错误的PayTag：" + payTag);
            return null;
        }
        return actChestDic[terrainId][payTag];
    }

    public static Data_StoreBlackFriday GetBlackFridayCfg(StoreProductEnum productKey)
    {
        // Logs and returns null when the product has no Black Friday row.
        if (!blackFridayDic.ContainsKey(productKey))
        {
            Debug.LogError($"不存在key为：{productKey}的黑色星期五配置，请检查配置");
            return null;
        }
        return blackFridayDic[productKey];
    }

    public static bool IsNoAdsProduct(StoreProductEnum productEnum)
    {
        return NoAdsProducts.Contains(productEnum);
    }
    #region 商城2.0新增，官网充值商品配置

    /// <summary>
    /// Filled by Init_OfficialWebsite, separately from Init and keyed by the raw payTag string
    /// instead of the product enum.
    /// </summary>
    private static Dictionary<string, Data_StoreBase_OfficialWebsite> officialWebsiteDic = new Dictionary<string, Data_StoreBase_OfficialWebsite>();
    /// <summary>
    /// Writes through the indexer, so a repeated tag keeps the last row. Calling it again replaces
    /// rows for the same tags and leaves other tags in place.
    /// </summary>
    public static void Init_OfficialWebsite(Data_StoreBase_OfficialWebsite[] officialWebsiteCfgs)
    {
        //初始化简单信息配置
        foreach (Data_StoreBase_OfficialWebsite cfg in officialWebsiteCfgs)
        {
            string payTag = cfg.payTag;
            officialWebsiteDic[payTag] = cfg;
        }
    }

    //通过payTag获取
    public static Data_StoreBase_OfficialWebsite GetOfficialWebsiteCfg(string payTag)
    {
        // On a miss, TryGetValue leaves cfg null, so the method logs and then returns null.
        if (!officialWebsiteDic.TryGetValue(payTag, out Data_StoreBase_OfficialWebsite cfg))
        {
            Debug.LogError($"Data_StoreBase_OfficialWebsite 中没有定义的商品key：[{payTag}]");
        }


        return cfg;
    }

    /// <summary>
    /// 根据payTag获取奖励(虚拟奖励)商品, 如果无结果则返回 null
    /// </summary>
    /// <param name="payTag"></param>
    /// <returns></returns>
    public static BaseRewardItem GetRewardItemByPaytag(string payTag)
    {
        // A zero id or a zero amount means there is no reward. For example, (5, 0) returns null,
        // as does the (0, 0) that a missing tag produces.
        var (rwdId, rwdNum) = GetPropIDByPaytag(payTag);

        if (rwdId == 0 || rwdNum == 0)
            return null;

        return BaseRewardItem.CreateByRewardId(rwdId, rwdNum);
    }

    /// <summary>
    /// 官网充值接口，返回道具ID和数量。
    /// 如果找不到或无法转换，返回 (0, 0)
    /// </summary>
    /// <param name="payTag"></param>
    /// <returns></returns>
    public static (int prop_id, double prop_num) GetPropIDByPaytag(string payTag)
    {
        // A null or empty tag returns (0, 0) before the lookup, so the dictionary never receives a
        // null key.
        if (string.IsNullOrEmpty(payTag))
            return (0, 0);

        Data_StoreBase_OfficialWebsite storeOfficeCfg = GetOfficialWebsiteCfg(payTag);
        if (storeOfficeCfg == null)
            return (0, 0);

        // The reward id and amount come straight from the official-website row.
        return (storeOfficeCfg.RewardID, storeOfficeCfg.RewardNum);
    }

    #endregion
}
