/*
 * Critical-hit effect whose first PlayAnim argument, when given, is stored as the weapon type; the
 * clip name is "critical" for every weapon type.
 */
using Dortario.Framework;
using ET;
using Spine.Unity;
using UnityEngine;
using Spine;
using Dortario.PB;
using DarkRoom.Game;
namespace Dortario.Game.Battle
{
    public class CriticalEffect : BattleEffect
    {
        protected WeaponType m_WeaponType;

        public override void PlayAnim(bool isLoop, params object[] args)
        {
            // With no arguments, the weapon type from an earlier play is kept.
            if (args.Length > 0)
            {
                m_WeaponType = (WeaponType)args[0];
            }
            
            base.PlayAnim(isLoop,args);
        }
        
        protected override string GetAnimName()
        {
            return GetAnimNameByWeaponType(m_WeaponType);
        }

        string GetAnimNameByWeaponType(WeaponType weaponType)
        {
            return "critical";
        }
    }
}
