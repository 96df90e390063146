/*
 * View binding for the help-and-feedback row: Awake takes the button that
 * UISettingHelpAndFeedBackItem hooks and the Facebook bubble-tip image it hides once the bind
 * reward is granted.
 */
namespace Dortario.Game
{
    using OPS.Obfuscator.Attribute;
    using UnityEngine;
    using UnityEngine.UI;
    
    
    // Generate UI Script
    [MemberNotRename]
    public class uiUISettingHelpAndFeedBackItem: MonoBehaviour
    {
        // UI Resources
        public Button GoToHelperAndFeedBackBtn;
        public Image FacebookBubbleTip;
        
        void Awake()
        {
            GoToHelperAndFeedBackBtn = this.transform.Find("GoToHelperAndFeedBackBtn").GetComponent<Button>();
            FacebookBubbleTip = this.transform.Find("FacebookBubbleTip").GetComponent<Image>();
        }
    }
}
