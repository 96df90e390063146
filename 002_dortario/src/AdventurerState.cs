using Dortario;

/// <summary>
/// Adventurer order progress states, numbered implicitly 0 to 3.
/// </summary>
public enum AdventurerState
{
    [EnumName("空间")]
    None = 0,

    [EnumName("等待订单")]
    WaitForOrder,

    [EnumName("等待商品")]
    WaitForProducts,

    [EnumName("等待完成")]
    Done,
}
