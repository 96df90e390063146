/*
 * Holds one slot-machine design entry from a config row: column 0 becomes the integer ID and
 * column 1 the icon path string.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;

public class Data_SlotMachine_Design
{
    /// <summary>
    /// ID
    /// </summary>
	public int ID;	

    /// <summary>
    /// ICON
    /// </summary>
	public string IconPath;	

	public Data_SlotMachine_Design(string[] dataStrs)
    {
        ID = ConfigConvertExtend.ParseInt(dataStrs[0]);

        IconPath = ConfigConvertExtend.ParseString(dataStrs[1]);
    }
}
