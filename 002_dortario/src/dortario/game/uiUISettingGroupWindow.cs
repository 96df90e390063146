/*
 * View binding for the settings hub. Awake resolves three buttons and their red-dot images by
 * path, each dot a child of its button under #mask/#bg, for UISettingGroupWindow to hook and
 * toggle. If a path changes in the prefab, the matching lookup throws.
 */
namespace Dortario.Game
{
    using OPS.Obfuscator.Attribute;
    using UnityEngine;
    using UnityEngine.UI;
    
    
    // Generate UI Script
    [MemberNotRename]
    public class uiUISettingGroupWindow: MonoBehaviour
    {
        // UI Resources
        public Button btn_account;
        public Image AccountRedDot;
        public Button btn_mail;
        public Image mailRed;
        public Button btn_setting;
        public Image SettingRedDot;
        
        void Awake()
        {
            btn_account = this.transform.Find("#mask/#bg/btn_account").GetComponent<Button>();
            AccountRedDot = this.transform.Find("#mask/#bg/btn_account/AccountRedDot").GetComponent<Image>();
            btn_mail = this.transform.Find("#mask/#bg/btn_mail").GetComponent<Button>();
            mailRed = this.transform.Find("#mask/#bg/btn_mail/mailRed").GetComponent<Image>();
            btn_setting = this.transform.Find("#mask/#bg/btn_setting").GetComponent<Button>();
            SettingRedDot = this.transform.Find("#mask/#bg/btn_setting/SettingRedDot").GetComponent<Image>();
        }
    }
}
