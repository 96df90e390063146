/// <summary>
/// Lists UI enums for screen areas and tabs. UIAreaType and UIChristmasTreeTabEnum are bit flags
/// whose members combine with bitwise OR. The rest hold sequential values from zero, and several
/// share the same Pass, Task, Lottery, Pack layout.
/// </summary>
[System.Flags]
public enum UIAreaType
{
    None = 0,
    /// <summary>
    /// All is 4095, which sets twelve bits, while the named areas use only the low seven bits (1 to
    /// 64), so All also sets five bits that no member names.
    /// </summary>
    All = 4095,
    CenterTop = 1,
    LeftTop = 2,
    LeftMid = 4,
    LeftBtm = 8,
    RightTop = 16,
    RightMid = 32,
    RightBtm = 64,
}

public enum UIBirthdayOneSubmitTabEnum
{
    Personal = 0,
    Global = 1,
    SignIn = 2,
}

public enum UIBirthdayOneTabEnum
{
    Pass = 0,
    Task = 1,
    Lottery = 2,
    Pack = 3,
}

public enum UIChristmasPageEnum
{
    Pass = 0,
    Task = 1,
    Lottery = 2,
    Pack = 3,
}

[System.Flags]
public enum UIChristmasTreeTabEnum
{
    Personal = 1,
    Server = 2,
    Invite = 4,
    /// <summary>
    /// All is 7, the OR of Personal, Server and Invite, so HasFlag(All) is true only when all three
    /// bits are set.
    /// </summary>
    All = 7,
}

public enum UIGearBagCircItemType
{
    None = 0,
    Gear = 1,
    Print = 2,
    GearFragment = 3,
    GearMaterial = 4,
}

public enum UIHallowmasPageEnum
{
    Pass = 0,
    Task = 1,
    Lottery = 2,
    Pack = 3,
}

public enum UIMothersDayTabEnum
{
    Pass = 0,
    Task = 1,
    Lottery = 2,
    Pack = 3,
}

public enum UINewYearTabEnum
{
    Pass = 0,
    Task = 1,
    Lottery = 2,
    Pack = 3,
}

public enum UIReturnRewardTabEnum
{
    SignIn = 0,
    Task = 1,
    DoubleIncome = 2,
}

public enum UISkinAvatarTabEnum
{
    Avatar = 0,
    AvatarFrame = 1,
}

public enum UISkinTabEnum
{
    Character = 0,
    Gallery = 1,
    Get = 2,
}

public enum UIThanksgivingPageEnum
{
    Pass = 0,
    Task = 1,
    Lottery = 2,
    Pack = 3,
}

public enum UIValentinesDayTabEnum
{
    Personal = 0,
    Global = 1,
    Invite = 2,
}
