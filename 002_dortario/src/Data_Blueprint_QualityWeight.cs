/*
 * Extends a Data_QualityWeight row. The base constructor parses the array first, then cells 13 and
 * 14 fill these two fields.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_Blueprint_QualityWeight : Data_QualityWeight
{
   public Dortario.PB.EquipQuality Quality;
   public int ProficiencyLv;
    public Data_Blueprint_QualityWeight(string[] dataStrs) : base(dataStrs)
    {
           Quality = dataStrs[13].ParseEnum<Dortario.PB.EquipQuality>();
           ProficiencyLv = dataStrs[14].ParseInt();
    }
}
