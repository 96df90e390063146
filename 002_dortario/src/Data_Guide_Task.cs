/*
 * Extends the shared task row with a task group ID from column 8, read after the base constructor
 * has run on the same row.
 */
using System;
using Dortario.Framework;
using Dortario.PB;


public class Data_Guide_Task : Data_Task
{
    public Int32 TaskGroupID;

    public Data_Guide_Task(string[] dataStrs) : base(dataStrs)
    {
        TaskGroupID = ConfigConvertExtend.ParseInt(dataStrs[8]);
    }
    
}
