/*
 * Holds small game enums for ad bubble state, platform, scene and sensitivity; PlatformEnum and
 * SensitiveType start at 1, so zero is unnamed.
 */
namespace Dortario.Game;

public enum ETBubbleADState
{
    Idle = 0,
    Playing = 1,
    Cooling = 2,
}

public enum PlatformEnum
{
    Editor = 1,
    Android = 2,
    IOS = 3,
}

public enum SceneType
{
    Terrain = 0,
}

public enum SensitiveType
{
    TestSensitive = 1,
    ProduceSensitive = 2,
}
