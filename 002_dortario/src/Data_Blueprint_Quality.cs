/*
 * Holds one row of a blueprint quality table. The constructor reads cells 0 to 5 of a string array
 * by fixed position: an EquipQuality first, then three path strings, then two ints.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_Blueprint_Quality
{
   public Dortario.PB.EquipQuality Quality;
   public string BgPath;
   public string RandomBgPath;
   public string OldPrintBgPath;
   public int ExpAddWhenBuild;
   public int ShopLvForExoticGearTransfer;
    public Data_Blueprint_Quality(string[] dataStrs)
    {
           Quality = dataStrs[0].ParseEnum<Dortario.PB.EquipQuality>();
           BgPath = dataStrs[1].ParseString();
           RandomBgPath = dataStrs[2].ParseString();
           OldPrintBgPath = dataStrs[3].ParseString();
           ExpAddWhenBuild = dataStrs[4].ParseInt();
           ShopLvForExoticGearTransfer = dataStrs[5].ParseInt();
    }
}
