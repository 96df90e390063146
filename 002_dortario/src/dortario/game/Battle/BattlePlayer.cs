/*
 * Player unit that may own one pet: setting the pet shows it at an offset position, and position
 * changes, moves and move-animation updates are passed on to that pet. When the player's pool use
 * ends, a valid pet is released to the pool as well.
 */
using ET;
using UnityEngine;

namespace Dortario.Game.Battle
{
    public class BattlePlayer :BattleHumaniod
    {
        public BattlePet m_Pet { get; protected set; }

        public bool IsOwnedPet
        {
            get
            {
                return m_Pet != null;
            }
        }

        protected override void OnEndUse()
        {
            if(m_Pet.IsValid())
            {
                GameEntity.GameObjectPool.Release(m_Pet);
            }
            m_Pet = null;
            
            base.OnEndUse();
        }
        public async ETTask SetPet(BattlePet pet)
        {
            // Owner is set before OnShow, so the pet already carries the player's direction.
            m_Pet = pet;
            m_Pet.SetOwner(this);
            await m_Pet.OnShow(battleField,CalPetPos(transform.position), Direction);
        }

        public Vector3 CalPetPos(Vector3 targetPos)
        {
            // The pet sits one localScale.x behind the facing direction and 0.3 lower: facing
            // Right with scale 1, target (5,0,0) gives (4,-0.3,0); facing Left gives (6,-0.3,0).
            return targetPos - new Vector3(Direction == CharacterDirection.Right ? transform.localScale.x : -transform.localScale.x, 0.3f);
        }
 
        public override void ChangePos(Vector3 targetPos)
        {
            base.ChangePos(targetPos);
            if (m_Pet != null)
            {
                 m_Pet.ChangePos(CalPetPos(targetPos));
            }
        }
    
        public async ETTask MoveByDuration(Vector3 targetPos, float duration, bool petFollow = false)
        {
            if (petFollow && m_Pet != null)
            {
                // The pet's move is not awaited: it runs alongside, and the task ends with the
                // player's own move.
                m_Pet.MoveByDuration(CalPetPos(targetPos), duration);
            }
            await base.MoveByDuration(targetPos,duration);
        }
        
        public async ETTask MoveBySpeed(Vector3 targetPos, float speed, bool petFollow = false)
        {
            if (petFollow && m_Pet != null)
            {
                m_Pet.MoveBySpeed(CalPetPos(targetPos), speed);
            }
            await base.MoveBySpeed(targetPos,speed);
        }

        public override void UpdateMoveAnim()
        {
            if (m_Pet != null)
            {
                m_Pet.UpdateMoveAnim();
            }
            base.UpdateMoveAnim();
        }
    }
}
