using System.Collections;
using Dortario.Framework;
using UnityEngine;
using Xunit;

[Collection("EngineLoop")]
public class EngineTests
{
    class Runner : MonoBehaviour { }

    [Fact]
    public void CoroutineWaitingOnAPureCoroutineResumesOnlyAfterFinish()
    {
        PureCoroutine handle = null;
        var pure = PureCoroutine.Create(h => handle = h);
        bool resumed = false;
        IEnumerator Wait() { yield return pure.Start(); resumed = true; }
        var runner = new GameObject("Runner").AddComponent<Runner>();
        runner.StartCoroutine(Wait());
        EngineLoop.Run(5, 0.1f);
        Assert.False(resumed);
        handle.Finish();
        EngineLoop.Step(0.1f);
        Assert.True(resumed);
        Object.Destroy(runner.gameObject);
    }
}
