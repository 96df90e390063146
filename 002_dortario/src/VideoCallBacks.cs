/// <summary>
/// Holds the success and fail callbacks for a video ad. The single-callback constructor leaves the
/// fail callback null, so callers invoke it with ?. The result-callback constructor wraps one
/// delegate, passing true on success and false on failure.
/// </summary>
public class VideoCallBacks
{
    public VideoCallBack ShowVideoSuccess { get; private set; }
    public VideoCallBack ShowVideoFail { get; private set; }

    public VideoCallBacks(VideoCallBack VideoCallBack)
    {
        this.ShowVideoSuccess = VideoCallBack;
    }

    public VideoCallBacks(VideoCallBack SuccessCallBack, VideoCallBack saveFailCallBack)
    {
        this.ShowVideoSuccess = SuccessCallBack;
        this.ShowVideoFail = saveFailCallBack;
    }

    public VideoCallBacks(VideoCallBackWithResult callBack)
    {
        this.ShowVideoSuccess = new VideoCallBack(() =>
        {
            callBack(true);
        });

        this.ShowVideoFail = new VideoCallBack(() =>
        {
            callBack(false);
        });
    }
}
