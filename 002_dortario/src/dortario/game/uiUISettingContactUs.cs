/*
 * View binding that Awake fills with the Button on the child named Btn, which UISettingContactUs
 * hooks for its click.
 */
namespace Dortario.Game
{
    using OPS.Obfuscator.Attribute;
    using UnityEngine;
    using UnityEngine.UI;
    
    
    // Generate UI Script
    [MemberNotRename]
    public class uiUISettingContactUs: MonoBehaviour
    {
        // UI Resources
        public Button Btn;
        
        void Awake()
        {
            Btn = this.transform.Find("Btn").GetComponent<Button>();
        }
    }
}
