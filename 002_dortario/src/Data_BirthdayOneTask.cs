/*
 * Adds an experience amount to Data_Task, read from column 8 after the base constructor has run.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

public class Data_BirthdayOneTask : Data_Task
{
    public int AddExp;

    public Data_BirthdayOneTask(string[] dataStrs) : base(dataStrs)
    {
        AddExp = dataStrs[8].ParseInt();
    }
}
