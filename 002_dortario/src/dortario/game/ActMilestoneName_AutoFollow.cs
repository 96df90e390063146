/*
 * Creates an ActMilestoneName on this entity's own GameObject when it awakes, starts its async
 * Awake without waiting for it, and destroys it together with the entity.
 */
using Dortario.Framework;

namespace Dortario.Game
{
    public class ActMilestoneName_AutoFollow : SceneAutoFollowEntityBase
    {
        private ActMilestoneName m_milestoneName;

        protected override void OnAwake()
        {
            base.OnAwake();
            m_milestoneName = new ActMilestoneName();
            m_milestoneName.Awake(gameObject, null).Coroutine();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            m_milestoneName.Destroy();
        }
    }
}
