/// <summary>
/// Holds a path template; string.Format with 3 gives NavPoint_3.json under NavPoints.
/// </summary>
public class NavMeshResPath 
{
    //寻路点
    public const string NavPosDataRes = "Assets/ResBundles/NavPoints/NavPoint_{0}.json";
}
