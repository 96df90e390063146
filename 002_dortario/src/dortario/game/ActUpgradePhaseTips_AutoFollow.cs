/*
 * Wraps an ActUpgradePhaseTips bound to this GameObject. It is created and started without being
 * awaited on awake, destroyed with the entity, and refreshed through UpdataUpgradePhaseTips, which
 * forwards the call.
 */
using Dortario.Framework;

namespace Dortario.Game
{
    public class ActUpgradePhaseTips_AutoFollow : SceneAutoFollowEntityBase
    {
        private ActUpgradePhaseTips m_upgradePhaseTxt;

        protected override void OnAwake()
        {
            base.OnAwake();
            m_upgradePhaseTxt = new ActUpgradePhaseTips();
            m_upgradePhaseTxt.Awake(gameObject, null).Coroutine();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            m_upgradePhaseTxt.Destroy();
        }

        public void UpdataUpgradePhaseTips()
        {
            m_upgradePhaseTxt.UpdataUpgradePhaseTips();
        }
    }
}
