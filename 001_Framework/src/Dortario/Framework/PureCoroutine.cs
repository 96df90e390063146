/*
 * Runs a delegate as a Unity coroutine that lasts until Finish is called. Start is an iterator, so
 * nothing runs until its IEnumerator is first advanced. The delegate then runs synchronously with
 * this handle, and a thrown exception is logged and ends the coroutine at once.
 */
using System.Collections;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary>
    /// MonoBehavior之外的协程（独立于组件之外，防止让MonoBehavior.Release时CPU飙升）
    /// 注意：任何情况下，务必手动调用一次Finish确保此协程结束；否则若此协程包含While(true){yield return null;}，则MonoBehavior未被手动释放
    /// </summary>
    public class PureCoroutine
    {
        /// <summary> 协程委托 </summary>
        public delegate void CoroutineDelegate(PureCoroutine thisHandle);


        PureCoroutine() { }

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="runAction"></param>
        /// <returns></returns>
        public static PureCoroutine Create(CoroutineDelegate runAction)
        {
            return new PureCoroutine()
            {
                action = runAction
            };
        }

        private bool isFinish;
        private CoroutineDelegate action;

        /// <summary>
        /// 启动协程
        /// </summary>
        public IEnumerator Start()
        {
            // Reset on every Start, so a Finish called before Start has no effect. A Finish called
            // inside the delegate ends the coroutine on its first step.
            isFinish = false;

            try
            {
                action.Invoke(this);
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex);
                isFinish = true;
            }

            // The wait loop sits outside the try because C# forbids yield return inside a try
            // block that has a catch clause.
            while (!isFinish)
            {
                yield return null;
            }
        }

        /// <summary>
        /// 结束协程的执行
        /// </summary>
        public void Finish()
        {
            isFinish = true;
        }
    }
}
