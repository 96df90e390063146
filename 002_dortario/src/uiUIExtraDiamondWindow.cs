/*
 * Looks up the close button, the count text and the watch-ad VideoButton under "#Bg" in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIExtraDiamondWindow : MonoBehaviour
{
    public Button CloseBtn;
    public MyText Count;
    public VideoButton WatchAdBtn;

    private void Awake()
    {
        CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<Button>();
        Count = transform.Find("#Bg/Count").GetComponent<MyText>();
        WatchAdBtn = transform.Find("#Bg/WatchAdBtn").GetComponent<VideoButton>();
    }
}
