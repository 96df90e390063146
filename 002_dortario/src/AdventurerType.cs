/*
 * Adventurer types: none and three base classes at 0 to 3, then six hero types at 101 to 106.
 */
using Dortario;

public enum AdventurerType
{
    [EnumName("无")]
    None = 0,
    [EnumName("战士")]
    Warrior = 1,
    [EnumName("远程")]
    Archer = 2,
    [EnumName("法师")]
    Mage = 3,
    [EnumName("队长·美国大兵")]
    CaptainAmerica = 101,
    [EnumName("鹰眼")]
    Hawkeye = 102,
    [EnumName("钢铁侠")]
    IronMan = 103,
    [EnumName("洛基")]
    Loki = 104,
    [EnumName("浩克")]
    Hulk = 105,
    [EnumName("雷神托尔")]
    Thor = 106,
}
