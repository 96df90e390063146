/*
 * Turntable limits: the maximum use count, a free-recovery cooldown read as long, and the minutes
 * per ad-use recovery.
 */
using Dortario.Framework;

public class Data_Turntable_Const
{
    public int Id;
    public int TurntableMaxUseCount;//轮盘最大使用次数
    public long FreeRecoverCD;//免费恢复CD
    public int AdRecoverCD;//广告次数每恢复一次的分钟数

    public Data_Turntable_Const(string[] dataStrs)
    {
         Id = dataStrs[0].ParseInt();
         TurntableMaxUseCount = dataStrs[1].ParseInt();
         FreeRecoverCD = dataStrs[2].ParseLong();
         AdRecoverCD = dataStrs[3].ParseInt();
    }
 }
