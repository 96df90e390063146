using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;
using Xunit;

public class LoaderTests
{
    [Fact]
    public void DownloadWithNothingToUpdateFinishesOnTheFrameLoop()
    {
        var ctrl = new GameObject("Download").AddComponent<DownloadCtrl>();
        int finished = 0, errors = 0;
        var group = new DownloadActionGroup { OnDownloadFinish = () => finished++, OnDownloadError = () => errors++ };
        ctrl.StartDownLoad(new Dictionary<string, bool>(), null, group);

        // The ETTask chain waits for the next frame before the download ends.
        Assert.Equal(0, finished);
        EngineLoop.Step(0.02f);
        Assert.Equal(1, finished);

        // Destroying the controller cancels; a finished download reports no error.
        Object.DestroyImmediate(ctrl.gameObject);
        Assert.Equal(0, errors);
    }
}
