using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Framework
{
    /// <summary>
    /// Child references for the task page. The Icon is the target of the points fly-in animation.
    /// </summary>
    public class uiUIMothersDayTask : MonoBehaviour
    {
        public Image Filler;
        public Image Icon;
        public MyText Level;
        public MyText Exp;
        public ScrollRect ScrollArea;
        
        private void Awake()
        {
            Filler = transform.Find("#Top/#ProgressBar/Filler").GetComponent<Image>();
            Icon = transform.Find("#Top/#ProgressBar/Icon").GetComponent<Image>();
            Level = transform.Find("#Top/#ProgressBar/#LevelBackground/Level").GetComponent<MyText>();
            Exp = transform.Find("#Top/#ProgressBar/Exp").GetComponent<MyText>();
            ScrollArea = transform.Find("ScrollArea").GetComponent<ScrollRect>();
        }
    }
}
