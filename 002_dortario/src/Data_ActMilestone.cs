/*
 * Builds one milestone-phase record from a row of string cells, reading seven columns in fixed
 * order through the framework's parse extensions.
 */
using Dortario.Framework;

//ActMilestone实体
public class Data_ActMilestone
{
    //ID
    public int ActMilestoneID;
    //阶段
    public int Phase;
    //场景编号
    public int SkinIndex;
    //满足阶段进度所需总要点数量
    public double Target;
    //达到本阶段所需要的道具ID
    public int PropId;
    //达到本阶段所需要的道具数量
    public double PropCount;
    //额外表格参数
    public float[] ExtraParams;
    
    public Data_ActMilestone(string[] dataStrs)
    {
	    // The cursor advances once per field, so the row's column order must match the reads
	    // below; a shorter row throws IndexOutOfRangeException.
	    int index = 0;               
	    ActMilestoneID = dataStrs[index++].ParseInt();
	    Phase = dataStrs[index++].ParseInt();
	    SkinIndex = dataStrs[index++].ParseInt();
	    Target = dataStrs[index++].ParseDouble();
	    PropId = dataStrs[index++].ParseInt();
	    PropCount = dataStrs[index++].ParseDouble();
	    ExtraParams = dataStrs[index++].ParseFloatArray();
    }
}
