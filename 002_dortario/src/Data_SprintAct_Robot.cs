/*
 * Sprint-activity robot entries; the empty constructor leaves all parsing to Data_Robot.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;

public class Data_SprintAct_Robot : Data_Robot
{
    public Data_SprintAct_Robot(string[] dataStrs) : base(dataStrs)
    {
      
    }
}
