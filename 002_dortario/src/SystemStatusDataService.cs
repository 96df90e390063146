/*
 * Wraps the saved SystemStatusData so that unlocked systems are read and written as a set of int
 * ids. ResetActTerrainSystem removes activity terrain system ids, so those systems read as locked
 * again.
 */
using Dortario.PB;

public class SystemStatusDataService
{
    SystemStatusData data;

    public SystemStatusDataService(SystemStatusData d)
    {
        this.data = d;
    }

    public HashSetInt GetUnlockSystems()
    {
        return this.data.UnlockSystems;
    }

    public bool IsSystemUnlock(SystemIDEnum system)
    {
        return this.data.UnlockSystems.Contains((int) system);
    }

    public void AddSystemToUnlockSet(SystemIDEnum system)
    {
        this.data.UnlockSystems.Add((int) system);
    }

    public void ResetActTerrainSystem()
    {
        foreach (SystemIDEnum systemID in SystemCfgHelper.ActTerrainSystem)
        {
            if (data.UnlockSystems.Contains((int)systemID))
            {
                data.UnlockSystems.Remove((int)systemID);
            }
        }
    }
}
