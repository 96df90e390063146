// Stand-in for ET (TimerComponent): timed waits on the frame loop's real time.
using UnityEngine;

namespace ET
{
    public class TimerComponent
    {
        public static TimerComponent Instance { get; } = new TimerComponent();

        /// <summary>Completes once the given number of milliseconds of real time has passed on the frame loop.</summary>
        public async ETTask WaitAsync(long time)
        {
            await new YieldAwaiter(new WaitForSecondsRealtime(time / 1000f));
        }
    }
}
