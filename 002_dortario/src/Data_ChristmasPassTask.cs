/*
 * Extends a Data_Task row with cell 8, which is read after the base constructor runs.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_ChristmasPassTask : Data_Task
{
   public int AddExp;
    public Data_ChristmasPassTask(string[] dataStrs) : base(dataStrs)
    {
           AddExp = dataStrs[8].ParseInt();
    }
}
