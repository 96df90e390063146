/*
 * View holder for the ad ticket item. When Unity calls Awake, it caches the title text, the
 * content icon, the count text and the video ad button by fixed child path, relative to this
 * object's transform.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    public class uiUIBugArenaTicketItem : MonoBehaviour
    {
        public MyText TitleText;
        public Image ContentIcon;
        public MyText ContentCountText;
        public VideoButton WatchAdButton;
        private void Awake()
        {
            TitleText = transform.Find("TitleText").GetComponent<MyText>();
            ContentIcon = transform.Find("#ContentArea/ContentIcon").GetComponent<Image>();
            ContentCountText = transform.Find("#ContentArea/ContentCountText").GetComponent<MyText>();
            WatchAdButton = transform.Find("#ContentArea/WatchAdButton#").GetComponent<VideoButton>();
        }
    }
}
