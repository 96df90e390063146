/// <summary>
/// Pop-up window kinds numbered 0 to 2, with None as the default.
/// </summary>
public enum PopWindowType
{
    None = 0,
    ActBunle = 1,//活动礼包
    SlotMachine = 2,
}
