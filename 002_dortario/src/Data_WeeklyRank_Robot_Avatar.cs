/*
 * An avatar pool for robots: Weights[i] is the weight of Avatars[i], so both arrays must have the
 * same length.
 */
using Dortario.Framework;

public class Data_WeeklyRank_Robot_Avatar
{
    public int AvatarPoolID;//头像池子的ID
    public int[] Avatars;//头像资源整形数组
    public int[] Weights;//随机到下标i对应的头像的概率权重

    public Data_WeeklyRank_Robot_Avatar(string[] dataStrs)
    {
        AvatarPoolID = dataStrs[0].ParseInt();
        Avatars = dataStrs[1].ParseIntArray();
        Weights = dataStrs[2].ParseIntArray();
    }
}
