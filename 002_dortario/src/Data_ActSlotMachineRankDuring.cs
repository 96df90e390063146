/*
 * Parses one four-column row into a slot-machine rank cycle record: two ids, a jagged condition
 * table and an interval.
 */
using Dortario.Framework;

//ActSlotMachineRankDuring实体
public class Data_ActSlotMachineRankDuring
{
    //ID
    public int Id;
    //服务器循环时机ID
    public int SlotMachineId;
    //结束条件
    public int[][] TriggerCondition;
    //间隔时间
    public int During;
    
    public Data_ActSlotMachineRankDuring(string[] dataStrs)
    {
	    int index = 0;               
	    Id = dataStrs[index++].ParseInt();
	    SlotMachineId = dataStrs[index++].ParseInt();
	    // One cell yields a jagged int array, so a single column holds several groups of numbers.
	    TriggerCondition = dataStrs[index++].ParseIntArray2D();
	    During = dataStrs[index++].ParseInt();
    }
}
