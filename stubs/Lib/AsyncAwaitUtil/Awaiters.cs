// Stand-in for AsyncAwaitUtil (Unity3dAsyncAwaitUtil): awaiting Unity's wait objects, resumed by a coroutine on the frame loop.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>Waits until the next frame's update.</summary>
public class WaitForUpdate : CustomYieldInstruction
{
    public override bool keepWaiting => false;
}

public static class Awaiters
{
    static readonly WaitForUpdate s_NextFrame = new WaitForUpdate();
    public static WaitForUpdate NextFrame => s_NextFrame;
    public static WaitForSeconds Seconds(float seconds) => new WaitForSeconds(seconds);
}

public static class IEnumeratorAwaitExtensions
{
    public static YieldAwaiter GetAwaiter(this WaitForSeconds instruction) => new YieldAwaiter(instruction);
    public static YieldAwaiter GetAwaiter(this WaitUntil instruction) => new YieldAwaiter(instruction);
    public static YieldAwaiter GetAwaiter(this WaitForEndOfFrame instruction) => new YieldAwaiter(instruction);
    public static YieldAwaiter GetAwaiter(this WaitForUpdate instruction) => new YieldAwaiter(instruction);
}

/// <summary>Completes when a coroutine yielding the instruction moves on.</summary>
public sealed class YieldAwaiter : INotifyCompletion
{
    bool m_Done;
    Action m_Next;

    /// <summary>
    /// Starts the coroutine at once on the calling thread; AsyncAwaitUtil moves this start onto
    /// Unity's main thread, but here it works only when called from the main thread.
    /// </summary>
    public YieldAwaiter(object instruction) => AwaitRunner.Run(instruction, Complete);

    void Complete()
    {
        m_Done = true;
        var next = m_Next;
        m_Next = null;
        next?.Invoke();
    }

    public YieldAwaiter GetAwaiter() => this;
    public bool IsCompleted => m_Done;
    public void GetResult() { }
    public void OnCompleted(Action continuation) { if (m_Done) continuation(); else m_Next += continuation; }

    /// <summary>A hidden object that survives scene loads and runs the waiting coroutines.</summary>
    sealed class AwaitRunner : MonoBehaviour
    {
        static AwaitRunner s_Runner;

        internal static void Run(object instruction, Action done)
        {
            if (s_Runner == null)
            {
                var go = new GameObject("AsyncCoroutineRunner") { hideFlags = HideFlags.HideAndDontSave };
                DontDestroyOnLoad(go);
                s_Runner = go.AddComponent<AwaitRunner>();
            }
            s_Runner.StartCoroutine(Wait(instruction, done));
        }

        static IEnumerator Wait(object instruction, Action done)
        {
            yield return instruction;
            done();
        }
    }
}
