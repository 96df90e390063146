/// <summary>
/// Adds no fields; the Data_Blueprint constructor parses every cell.
/// </summary>
[System.Serializable]
public class Data_Blueprint_Random : Data_Blueprint
{
    public Data_Blueprint_Random(string[] dataStrs) : base(dataStrs)
    {
    }
}
