/*
 * Checks that a 0.5-second timer delay fires exactly once as the engine loop steps frames.
 */
using Dortario.Framework;
using UnityEngine;
using Xunit;

[Collection("EngineLoop")]
public class EngineTests
{
    [Fact]
    public void TimerDelayFiresOnceItsDelayHasPassedAndNotBefore()
    {
        if (BaseEntity.TimerCtrl == null) new GameObject("Entity").AddComponent<BaseEntity>();
        if (!BaseEntity.TimeRateCtrl.IsExistTimeRate(BaseTimeRateType.Default)) BaseEntity.TimeRateCtrl.InitCtrl();
        int fired = 0;
        BaseEntity.TimerCtrl.Delay(0.5f, () => fired++);
        // Four frames of 0.1 make 0.4, which is under the delay; two more make 0.6, which is past
        // it.
        EngineLoop.Run(4, 0.1f);
        Assert.Equal(0, fired);
        EngineLoop.Run(2, 0.1f);
        Assert.Equal(1, fired);
        EngineLoop.Run(10, 0.1f);
        Assert.Equal(1, fired);
    }
}
