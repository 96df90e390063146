/// <summary>
/// A single-method contract: an implementer starts playback in Play.
/// </summary>
public interface IStoryPlayer
{
    void Play();
}
