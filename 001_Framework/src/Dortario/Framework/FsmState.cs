/*
 * One state of an enum-keyed finite-state machine. It stores the state's ID and optional callbacks
 * for entering, for each update and for leaving; any callback that was never set stays null. The
 * OnEnter, OnUpdate and OnLeave setters return the same instance, so a state can be configured in
 * one chained expression. Calling a setter again replaces the earlier callback rather than adding
 * to it.
 */
using System;

namespace Dortario.Framework
{

    public class FsmState<T> where T : Enum
    {
        public T stateID;

        public Action enterAction;
        public Action updateAction;
        public Action leaveAction;

        public FsmState(T state)
        {
            this.stateID = state;
        }

        /// <summary>
        /// 设置进入事件
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public FsmState<T> OnEnter(Action action)
        {
            this.enterAction = action;
            return this;
        }

        /// <summary>
        /// 设置帧更新事件
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public FsmState<T> OnUpdate(Action action)
        {
            this.updateAction = action;
            return this;
        }

        /// <summary>
        /// 设置离开事件
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public FsmState<T> OnLeave(Action action)
        {
            this.leaveAction = action;
            return this;
        }
    }
}
