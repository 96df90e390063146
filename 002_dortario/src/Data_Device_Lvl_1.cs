/// <summary>
/// Reuses the Data_Device_Lvl parsing unchanged and adds no fields.
/// </summary>
[System.Serializable]
public class Data_Device_Lvl_1 : Data_Device_Lvl
{
    public Data_Device_Lvl_1(string[] dataStrs) : base(dataStrs)
    {
    }
}
