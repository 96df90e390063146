/// <summary>
/// Stateless type; its only constructor takes no arguments and does nothing.
/// </summary>
public class PathShader
{
    public PathShader()
    {
    }
}
