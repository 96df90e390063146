public partial class PathPrefab
{
    /// <summary>
    /// Empty parameterless constructor; it adds no setup of its own.
    /// </summary>
    public PathPrefab()
    {
    }
}
