/*
 * One turntable slot: its position id, the item and count it awards, its integer draw weight and
 * the slot image path.
 */
using Dortario.Framework;

//轮盘配置表
public class Data_Turntable_Reward
{
	public int id;//轮盘上某一格的id(数组中的序号)
	public int RewardId;//获得的奖励的道具Id
	public int RewardCount;//获得的道具数量
	public int weight;//抽取到该道具的概率权重（随机数）
	public string iconPath;//轮盘格子图片路径

    public Data_Turntable_Reward(string[] dataStrs)
    {
        id = dataStrs[0].ParseInt();
		RewardId = dataStrs[1].ParseInt();
		RewardCount = dataStrs[2].ParseInt();
		weight = dataStrs[3].ParseInt();
		iconPath = dataStrs[4].ParseString();
    }

}
