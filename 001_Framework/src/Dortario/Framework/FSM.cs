using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary>
    /// 有限状态机：AddState 注册状态，StartFsm 进入初始状态，SetState 先执行旧状态的 leave 再执行新状态的 enter。
    /// </summary>
    public class FSM<T> where T : Enum
    {
        private readonly string m_Name;
        private readonly Dictionary<T, FsmState<T>> m_States = new Dictionary<T, FsmState<T>>();
        private FsmState<T> m_Current;

        public FSM(string name)
        {
            m_Name = name;
        }

        /// <summary>
        /// The current state; default(T) before StartFsm and after EndFsm.
        /// </summary>
        public T State => m_Current == null ? default : m_Current.stateID;

        /// <summary>
        /// A state added again replaces the earlier one with the same ID.
        /// </summary>
        public FSM<T> AddState(FsmState<T> state)
        {
            m_States[state.stateID] = state;
            return this;
        }

        /// <summary>
        /// Sets the first state and runs its enter action, unless invokeEnter is false (a machine
        /// restored to a saved state that should not repeat what entering it did before).
        /// </summary>
        public void StartFsm(T state, bool invokeEnter = true)
        {
            m_Current = GetState(state);
            if (invokeEnter)
            {
                m_Current?.enterAction?.Invoke();
            }
        }

        /// <summary>
        /// Leaves the current state (even for the same ID) and enters the given one. The new state
        /// is current before its enter action runs, so the action may switch again.
        /// </summary>
        public void SetState(T state)
        {
            var next = GetState(state);
            if (next == null)
            {
                return;
            }
            m_Current?.leaveAction?.Invoke();
            m_Current = next;
            next.enterAction?.Invoke();
        }

        /// <summary>
        /// Runs the current leave action and stops the machine until the next StartFsm.
        /// </summary>
        public void EndFsm()
        {
            var last = m_Current;
            m_Current = null;
            last?.leaveAction?.Invoke();
        }

        /// <summary>
        /// Called by FsmCtrl every frame.
        /// </summary>
        public void Update()
        {
            m_Current?.updateAction?.Invoke();
        }

        private FsmState<T> GetState(T state)
        {
            if (!m_States.TryGetValue(state, out var fsmState))
            {
                Debug.LogError($"FSM {m_Name} has no state {state}");
            }
            return fsmState;
        }
    }
}
