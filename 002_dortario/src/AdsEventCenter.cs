/*
 * Binds the ad-watch success event to a handler with an empty body.
 */
using Dortario.Framework;

public class AdsEventCenter : MonoEventBinder
{
    [EventBinding("Event_AD_Watch_Success")]
    private void OnAdWatchSuccess(BaseEventArgs args)
    {
    }
}
