namespace Dortario.Game.Camera;

public enum CameraArgsSource
{
    Terrain = 0,
    Battle = 1,
}
