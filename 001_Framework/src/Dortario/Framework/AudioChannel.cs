/*
 * Names the audio channels: background music, 2D sound and 3D sound.
 */
namespace Dortario.Framework
{
    // 音频通道
    public enum AudioChannel
    {
        BGM,
        Audio2D,
        Audio3D,
    }
}
