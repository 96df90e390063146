/*
 * Holds one row that links a CurrencyUIEnum value in cell 0 to a class name string and a prefab
 * path string in cells 1 and 2.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_CurrencyUI
{
   public CurrencyUIEnum CurrencyUI;
   public string ClassName;
   public string PrefabPath;
    public Data_CurrencyUI(string[] dataStrs)
    {
           CurrencyUI = dataStrs[0].ParseEnum<CurrencyUIEnum>();
           ClassName = dataStrs[1].ParseString();
           PrefabPath = dataStrs[2].ParseString();
    }
}
