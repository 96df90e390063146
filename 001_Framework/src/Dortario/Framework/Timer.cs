/*
 * Timer enums for time scaling and update phase, plus the TimerCallBack delegate passed to
 * TimerCtrl.Add.
 */
namespace Dortario.Framework
{

    public enum TimeDefineType
    {
        Default,    //受Time.scale缩放
        UnScaled    //不受Time.scale缩放
    }

    public enum TimerUpdateType
    {
        Update,
        FixUpdate,
        LateUpdate
    }

    public delegate void TimerCallBack();
}
