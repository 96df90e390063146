/*
 * Code sets for statistics: diamond spending and gain, blueprint and gold gain, skin and
 * supervisor acquisition methods, and video types. Most run from 0 in declaration order, and
 * member names are lowercase codes.
 */
using System;

public enum ETCostDiamondType
{
    gem_cost1 = 0,
    gem_cost2 = 1,
    gem_cost3 = 2,
    gem_cost4 = 3,
    /// <summary>
    /// gem_cost5_ keeps its trailing underscore; its value is 4 like any fifth member.
    /// </summary>
    gem_cost5_ = 4,
    gem_cost6 = 5,
    gem_cost7 = 6,
    gem_cost8 = 7,
    gem_cost9 = 8,
    gem_cost10 = 9,
    gem_cost11 = 10,
}

public enum ETGetBlueprintType
{
    get1 = 0,
    get2 = 1,
    get3 = 2,
    get4 = 3,
    get5 = 4,
    get6 = 5,
}

public enum ETGetDiamondType
{
    gem_get1 = 0,
    gem_get2_ = 1,
    gem_get3 = 2,
    gem_get4 = 3,
    gem_get5 = 4,
    gem_get6 = 5,
    gem_get7 = 6,
    gem_get8 = 7,
    gem_get9 = 8,
    gem_get10 = 9,
    gem_get11 = 10,
    gem_get12 = 11,
    gem_get13 = 12,
    gem_get14 = 13,
    gem_get15 = 14,
    gem_get16 = 15,
    gem_get17 = 16,
    gem_get18 = 17,
    gem_get19 = 18,
    gem_get20 = 19,
    gem_get21 = 20,
    gem_get22 = 21,
    gem_get23 = 22,
    gem_get24 = 23,
    gem_get25 = 24,
}

public enum ETGetGoldType
{
    gem_get1 = 0,
    /// <summary>
    /// Only the second member is named gold_bar_get2; the others use gem_get names but still count
    /// from 0.
    /// </summary>
    gold_bar_get2 = 1,
    gem_get3 = 2,
    gem_get4 = 3,
    gem_get5 = 4,
    gem_get6 = 5,
}

/// <summary>
/// Skin sources 0 to 16, one per pass, lottery or other event channel.
/// </summary>
public enum ETGetSkinMethod
{
    ticket = 0,
    thanksgivingpass = 1,
    thanksgivingturntable = 2,
    black5gift = 3,
    christmaspass = 4,
    christmaslottery = 5,
    worldbossexchange = 6,
    cumulativepay = 7,
    activitymilestone = 8,
    email = 9,
    newyearpass = 10,
    newyearlottery = 11,
    birthdayonepass = 12,
    birthdayonelottery = 13,
    easterpass = 14,
    mothersdaypass = 15,
    mothersdaylottery = 16,
}

public enum ETGetSupervisorMethod
{
    n0 = 0,
    n1 = 1,
    n10 = 2,
    s1 = 3,
    s10 = 4,
}

public enum ETVideoType
{
    /// <summary>
    /// None is 0, the first block runs 1 to 7, then values resume at 20, leaving 8 to 19 unused.
    /// </summary>
    None = 0,
    invest_cash = 1,
    gem = 2,
    speed = 3,
    employee = 4,
    shovel = 5,
    ticket = 6,
    invest_cash_1 = 7,
    luck = 20,
    doublein = 21,
    luck_double = 22,
    offline = 23,
    ws_sholve_free = 24,
    ws_roleTicket_free = 25,
    ws_diamond_free = 26,
    extraDiamond = 27,
    replenish_gem = 28,
    shoprank_upgrade_upSpeed = 29,
    proficiency_upgrade_upSpeed = 30,
    fightvictory_adbox = 31,
    tactical_ad_draw = 32,
    ws_freechest = 33,
    terrain_upgrade = 34,
    ws_freechest_1 = 35,
    invest_props_1 = 36,
    /// <summary>
    /// Marked Obsolete, so references to it are flagged at build time.
    /// </summary>
    [Obsolete]
    ws_activity_freechest = 37,
    ws_activity_freetokens = 38,
    dungeonTicket1 = 39,
    dungeonTicket2 = 40,
    flip_award_double = 41,
    flip_rebirth = 42,
    order_double = 43,
    order_cd_skip = 44,
    arena_freeticket = 45,
    gearmaterial1_not_enough = 46,
    shovel_not_enough = 47,
    auto_build = 48,
    ws_hallowmas_adpack_1 = 49,
    /// <summary>
    /// Shares 49 with the line above, so the two names are equal values and Enum.ToString of 49
    /// returns only one of them.
    /// </summary>
    ws_thanksgiving_adpack_1 = 49,
    ws_christmas_adpack_1 = 50,
    worldboss_buff = 51,
    ws_birthdayone_token_adpack_1 = 52,
    ws_supervisor_adpack_1 = 53,
    ws_supervisor_adpack_2 = 54,
    ws_supervisor_adpack_3 = 55,
    /// <summary>
    /// Without explicit values these follow 55 as 56 and 57.
    /// </summary>
    CoinActivity,
    Coin,
}
