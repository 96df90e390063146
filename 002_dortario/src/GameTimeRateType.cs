/*
 * Defines a game time rate type that inherits everything from BaseTimeRateType, adding nothing.
 */
using Dortario.Framework;

public class GameTimeRateType : BaseTimeRateType
{
}
