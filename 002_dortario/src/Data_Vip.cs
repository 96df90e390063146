/*
 * One VIP perk row with a description; IsProp decides how DetailId is to be read, and DetailNum
 * holds the added value.
 */
using Dortario.Framework;

public class Data_Vip
{
    public int ID;
    public string Desc;//vip增赠的描述
    public bool IsProp;//是否是道具
    public int DetailId; //详情id 道具id/增益id
    public double DetailNum;//增加的数值

    public Data_Vip(string[] dataStrs)
    {
        ID = dataStrs[0].ParseInt();
        Desc=dataStrs[1].ParseString();
        IsProp=dataStrs[2].ParseBool();
        DetailId=dataStrs[3].ParseInt();
        DetailNum =dataStrs[4].ParseDouble();
    }
}
