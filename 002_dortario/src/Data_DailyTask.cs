/*
 * Extends a Data_Task row. After the base constructor runs, cell 8 is read as an int and cell 9 as
 * a bool.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_DailyTask : Data_Task
{
   public int RewardPoints;
   public bool CanJump;
    public Data_DailyTask(string[] dataStrs) : base(dataStrs)
    {
           RewardPoints = dataStrs[8].ParseInt();
           CanJump = dataStrs[9].ParseBool();
    }
}
