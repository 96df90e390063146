// Stand-in for ET (ETTask): an awaitable task whose continuations run on the engine's frame loop (main thread).
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using UnityEngine;

namespace ET
{
    /// <summary>State and continuation shared by ETTask and ETTask&lt;T&gt;.</summary>
    public abstract class ETTaskBase : ICriticalNotifyCompletion
    {
        bool m_Done;
        ExceptionDispatchInfo m_Error;
        Action m_Next;
        int m_AwaitThread;

        public bool IsCompleted => m_Done;

        public void OnCompleted(Action continuation) => UnsafeOnCompleted(continuation);

        public void UnsafeOnCompleted(Action continuation)
        {
            if (m_Done) { continuation(); return; }
            m_AwaitThread = Thread.CurrentThread.ManagedThreadId;
            m_Next += continuation;
        }

        /// <summary>
        /// ET itself runs the continuation inline on whatever thread completes the task; this stub
        /// differs only when that thread is not the one that awaited.
        /// </summary>
        protected void Finish(Exception error)
        {
            if (m_Done) throw new InvalidOperationException("ETTask is already completed");
            m_Done = true;
            if (error != null) m_Error = ExceptionDispatchInfo.Capture(error);
            var next = m_Next;
            m_Next = null;
            if (next == null) return;
            // Resumes where the await ran (the frame loop); a result set from another thread waits for the next frame.
            if (Thread.CurrentThread.ManagedThreadId == m_AwaitThread) next();
            else EngineLoop.Post(next);
        }

        protected void Check()
        {
            if (!m_Done) throw new InvalidOperationException("ETTask is not completed");
            m_Error?.Throw();
        }

        public void SetException(Exception e) => Finish(e);

        /// <summary>Runs the task without awaiting it; an exception it ends with is logged.</summary>
        public void Coroutine()
        {
            UnsafeOnCompleted(() => { if (m_Error != null) Debug.LogException(m_Error.SourceException); });
        }
    }

    [AsyncMethodBuilder(typeof(ETAsyncTaskMethodBuilder))]
    public class ETTask : ETTaskBase
    {
        static readonly ETTask s_Completed = Done();
        static ETTask Done() { var t = new ETTask(); t.SetResult(); return t; }

        public static ETTask CompletedTask => s_Completed;
        /// <summary>
        /// fromPool is ignored: every call makes a new task, where ET reuses a pooled one when it
        /// is true.
        /// </summary>
        public static ETTask Create(bool fromPool = false) => new ETTask();

        public ETTask GetAwaiter() => this;
        public void GetResult() => Check();
        public void SetResult() => Finish(null);
    }

    [AsyncMethodBuilder(typeof(ETAsyncTaskMethodBuilder<>))]
    public class ETTask<T> : ETTaskBase
    {
        T m_Value;

        /// <summary>
        /// As with ETTask.Create, fromPool is ignored and a new task is always made.
        /// </summary>
        public static ETTask<T> Create(bool fromPool = false) => new ETTask<T>();

        public ETTask<T> GetAwaiter() => this;
        public T GetResult() { Check(); return m_Value; }
        public void SetResult(T value) { m_Value = value; Finish(null); }
    }

    public struct ETAsyncTaskMethodBuilder
    {
        ETTask m_Task;
        public static ETAsyncTaskMethodBuilder Create() => new ETAsyncTaskMethodBuilder { m_Task = new ETTask() };
        public ETTask Task => m_Task;
        public void SetResult() => m_Task.SetResult();
        public void SetException(Exception e) => m_Task.SetException(e);
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine
        { IAsyncStateMachine box = stateMachine; awaiter.OnCompleted(box.MoveNext); }
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine
        { IAsyncStateMachine box = stateMachine; awaiter.UnsafeOnCompleted(box.MoveNext); }
    }

    public struct ETAsyncTaskMethodBuilder<T>
    {
        ETTask<T> m_Task;
        public static ETAsyncTaskMethodBuilder<T> Create() => new ETAsyncTaskMethodBuilder<T> { m_Task = new ETTask<T>() };
        public ETTask<T> Task => m_Task;
        public void SetResult(T result) => m_Task.SetResult(result);
        public void SetException(Exception e) => m_Task.SetException(e);
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine
        { IAsyncStateMachine box = stateMachine; awaiter.OnCompleted(box.MoveNext); }
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine
        { IAsyncStateMachine box = stateMachine; awaiter.UnsafeOnCompleted(box.MoveNext); }
    }
}
