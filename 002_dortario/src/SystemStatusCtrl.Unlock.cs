using Dortario.PB;

public partial class SystemStatusCtrl
{
    /// <summary>
    /// Whether the saved data has the system unlocked.
    /// </summary>
    public bool IsSystemUnlock(SystemIDEnum system) => GameEntity.DataCtrl.SystemStatus.IsSystemUnlock(system);
}
