/*
 * View binding for the Discord row: Awake takes the button that UISettingDiscordItem hooks and the
 * bubble-tip image it shows or hides by bind state.
 */
namespace Dortario.Game
{
    using OPS.Obfuscator.Attribute;
    using UnityEngine;
    using UnityEngine.UI;
    
    
    // Generate UI Script
    [MemberNotRename]
    public class uiUISettingDiscordItem: MonoBehaviour
    {
        // UI Resources
        public Button GoDiscordBtn;
        public Image DiscordBubbleTip;
        
        void Awake()
        {
            GoDiscordBtn = this.transform.Find("GoDiscordBtn").GetComponent<Button>();
            DiscordBubbleTip = this.transform.Find("DiscordBubbleTip").GetComponent<Image>();
        }
    }
}
