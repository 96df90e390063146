/*
 * Links a WeaponType to the attack animation it plays and the audio id of its attack sound.
 */
using Dortario.Framework;

public class Data_WeaponType
{
    public WeaponType Weapon;
    public CharacterAnim Anim_Atk;//播放的攻击动画
    public int AudioID_Atk;//攻击音效

    public Data_WeaponType(string[] dataStrs)
    {
        Weapon = dataStrs[0].ParseEnum<WeaponType>();
        Anim_Atk = dataStrs[1].ParseEnum<CharacterAnim>();
        AudioID_Atk = dataStrs[2].ParseInt();
    }
}
