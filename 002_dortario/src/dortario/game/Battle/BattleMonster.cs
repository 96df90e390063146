namespace Dortario.Game.Battle
{
    //小怪和箱子的父类
    public class BattleMonster : BattleNonhumanoid
    {
    }
}
