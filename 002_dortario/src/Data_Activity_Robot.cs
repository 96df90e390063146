using Dortario.Framework;

// 机器人实体（节日用）
public class Data_Activity_Robot : Data_Robot
{
    //解析方法
    public Data_Activity_Robot(string[] dataStrs) : base(dataStrs)
    {
    }
}
