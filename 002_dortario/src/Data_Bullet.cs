/*
 * Holds one bullet table row. Cells 0 to 3 of a string array fill the id, prefab path, float speed
 * and EffectEnum hit effect, in that order.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_Bullet
{
   public int BulletId;
   public string PrefabPath;
   public float Speed;
   public EffectEnum HitEffect;
    public Data_Bullet(string[] dataStrs)
    {
           BulletId = dataStrs[0].ParseInt();
           PrefabPath = dataStrs[1].ParseString();
           Speed = dataStrs[2].ParseFloat();
           HitEffect = dataStrs[3].ParseEnum<EffectEnum>();
    }
}
