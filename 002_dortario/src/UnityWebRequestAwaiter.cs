/*
 * Lets a UnityWebRequestAsyncOperation be awaited: GetAwaiter builds an awaiter that subscribes to
 * the operation's completed event when it is constructed. The awaiter stores the continuation
 * passed to OnCompleted and invokes it when that event fires. GetResult returns nothing, so the
 * await yields no value.
 */
using System.Runtime.CompilerServices;
using System;
using UnityEngine;
using UnityEngine.Networking;

public class UnityWebRequestAwaiter : INotifyCompletion
{
    private UnityWebRequestAsyncOperation asyncOp;
    private Action continuation;
    public UnityWebRequestAwaiter(UnityWebRequestAsyncOperation asyncOp)
    {
        this.asyncOp = asyncOp;
        asyncOp.completed += OnRequestCompleted;
    }
    /// <summary>
    /// When this is already true, the await continues synchronously without calling OnCompleted.
    /// </summary>
    public bool IsCompleted => asyncOp.isDone;
    public void GetResult() { }       
    public void OnCompleted(Action continuation) 
    {
        this.continuation = continuation;
    }
    private void OnRequestCompleted(AsyncOperation obj) 
    {
        continuation?.Invoke(); 
    }
}

/// <summary>
/// 为UnityWebRequest类型编写GetAwaiter的扩展方法，使其可以通过await关键字等待网络请求完成
/// </summary>
public static class ExtensionMethods
{
    public static UnityWebRequestAwaiter GetAwaiter(this UnityWebRequestAsyncOperation asyncOp)
    {
        var awaiter = new UnityWebRequestAwaiter(asyncOp);
        return awaiter;
    }
}
