/*
 * Sprint-activity tasks; the empty constructor leaves all parsing to Data_Task.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;

public class Data_SprintAct_Task : Data_Task
{
    public Data_SprintAct_Task(string[] dataStrs) : base(dataStrs)
    {

    }
}
