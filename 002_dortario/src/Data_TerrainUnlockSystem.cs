/*
 * Reads one row naming an unlockable gameplay system by Id, with its display name and icon path,
 * from the first three columns.
 */
using Dortario.Framework;

public class Data_TerrainUnlockSystem
{
    public int Id;
    public string Name;
    public string Icon;

    public Data_TerrainUnlockSystem(string[] dataStrs)
    {
       Id = dataStrs[0].ParseInt();
       Name = dataStrs[1].ParseString();
       Icon = dataStrs[2].ParseString();
    }
}
