/*
 * Reads a robot id from column 0 and its display name from column 1 of one row.
 */
using Dortario.Framework;

//节日机器人名字
public class Data_Activity_Robot_Name
{
    //ID                     
    public int ID;
    //机器人名字                     
    public string Name;

    //构造
    public Data_Activity_Robot_Name(string[] dataStrs) 
    {
        ID = dataStrs[0].ParseInt();
        Name = dataStrs[1].ParseString();
    }
}
