using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Framework
{
    public class uiUIMothersDayTaskItem : MonoBehaviour
    {
        public MyText Title;
        public Image Filler;
        public MyText ProgressText;
        public HorizontalLayoutGroup Content;
        public ButtonPress ClaimButton;
        public Image ClaimedMark;
        public ButtonPress JumpButton;

        private void Awake()
        {
            Title = transform.Find("#Background/#Top/Title").GetComponent<MyText>();
            Filler = transform.Find("#Background/#Top/#ProgressBar/Filler").GetComponent<Image>();
            ProgressText = transform.Find("#Background/#Top/#ProgressBar/ProgressText").GetComponent<MyText>();
            // Content is the layout group that parents the pooled reward children.
            Content = transform.Find("#Background/#Center/Content").GetComponent<HorizontalLayoutGroup>();
            ClaimButton = transform.Find("#Background/#Center/ClaimButton").GetComponent<ButtonPress>();
            ClaimedMark = transform.Find("#Background/#Center/ClaimButton/ClaimedMark").GetComponent<Image>();
            JumpButton = transform.Find("#Background/#Center/JumpButton").GetComponent<ButtonPress>();
        }
    }
}
