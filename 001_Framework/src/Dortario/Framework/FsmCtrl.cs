using System;
using System.Collections.Generic;

namespace Dortario.Framework
{
    /// <summary>
    /// 状态机管理：创建的状态机每帧在 Update 中执行当前状态的 updateAction，直到 DestroyFsm。
    /// </summary>
    public class FsmCtrl : BaseCtrl
    {
        private readonly List<(object fsm, Action update)> m_Fsms = new List<(object fsm, Action update)>();

        /// <summary>
        /// The name is for logs only; several machines may share one.
        /// </summary>
        public FSM<T> CreateFSM<T>(string name) where T : Enum
        {
            var fsm = new FSM<T>(name);
            m_Fsms.Add((fsm, fsm.Update));
            return fsm;
        }

        /// <summary>
        /// Stops updating the machine without running its leave action. Null is ignored.
        /// </summary>
        public void DestroyFsm<T>(FSM<T> fsm) where T : Enum
        {
            m_Fsms.RemoveAll(one => one.fsm == fsm);
        }

        private void Update()
        {
            // Backwards by index, so a machine created or destroyed by an update action does not
            // break the walk.
            for (int i = m_Fsms.Count - 1; i >= 0; i--)
            {
                if (i < m_Fsms.Count)
                {
                    m_Fsms[i].update();
                }
            }
        }
    }
}
