/*
 * Holds a two-cell constant row: an int id from cell 0 and a double from cell 1.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_ChannelPay_Const
{
   public int Id;
   public double PopChannelPayOverPrice;
    public Data_ChannelPay_Const(string[] dataStrs)
    {
           Id = dataStrs[0].ParseInt();
           PopChannelPayOverPrice = dataStrs[1].ParseDouble();
    }
}
