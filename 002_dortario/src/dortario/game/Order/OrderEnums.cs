/*
 * Defines labels and lifecycle states for orders, each enum with None as its zero default.
 */
namespace Dortario.Game.Order;

public enum OrderLabel
{
    None = 0,
    Best = 1,
    Vip = 2,
}

public enum OrderState
{
    None = 0,
    WaitAccept = 1,
    InProgress = 2,
    CD = 3,
}
