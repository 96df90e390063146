/// <summary>
/// Values follow the slot order; None is 0 so an unset slot maps to no attachment.
/// </summary>
public enum EquipSpineSlot
{
    None = 0,
    Helmet = 1,//头盔
    Neck = 2,//项链
    Brow = 3,//眉毛
    Body = 4,//身体
    LArm = 5,//左手臂
    RArm = 6,//右手臂
    LFoot = 7,//左脚
    RFoot = 8,//右脚
    LWeapon = 9,//左武器
    RWeapon = 10,//右武器
    Tab = 11, //胡子,刺青,彩绘
    Equip = 12,//装备左,护甲,衣服，装备
    EquipR = 13,//装备右
}
