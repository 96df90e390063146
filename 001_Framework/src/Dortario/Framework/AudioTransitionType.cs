namespace Dortario.Framework
{
    /// <summary>
    /// Sounds played on a window's transition; each value is the id of its row in the audio table.
    /// </summary>
    public enum AudioTransitionType
    {
        Starup = 165,
    }
}
