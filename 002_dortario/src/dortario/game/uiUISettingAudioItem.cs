/*
 * View binding for a settings toggle row. Awake finds SettingToggle, takes both its Image and its
 * Toggle, and takes the StateIcon image under it, for UISettingAudioItem to move and recolour.
 */
namespace Dortario.Game
{
    using OPS.Obfuscator.Attribute;
    using UnityEngine;
    using UnityEngine.UI;
    
    
    // Generate UI Script
    [MemberNotRename]
    public class uiUISettingAudioItem: MonoBehaviour
    {
        // UI Resources
        public Image SettingToggle_Image;
        public Toggle SettingToggle_Toggle;
        public Image StateIcon;
        
        void Awake()
        {
            SettingToggle_Image = this.transform.Find("SettingToggle").GetComponent<Image>();
            SettingToggle_Toggle = this.transform.Find("SettingToggle").GetComponent<Toggle>();
            StateIcon = this.transform.Find("SettingToggle/StateIcon").GetComponent<Image>();
        }
    }
}
