/*
 * Tells which context supplies camera arguments, with terrain as zero and so the default.
 */
namespace Dortario.Game;

public enum CameraArgsSource
{
    Terrain = 0,
    Battle = 1,
}
