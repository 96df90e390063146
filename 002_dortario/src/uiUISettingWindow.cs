/*
 * Resolves the settings window's references in Awake through Transform.Find on fixed paths under
 * BgImg, so the fields hold valid values only after Awake and the prefab must keep these names.
 * Buttons and texts come from direct children of BgImg and from the #UID group. The seven ui#
 * children are stored only as GameObjects, so callers must fetch any component on them themselves.
 * Because Awake reassigns every public field, values set in the Inspector are replaced by the
 * lookup results.
 */
using System;

public class uiUISettingWindow : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Image BgImg;
    public UnityEngine.UI.Button CloseBtn;
    public MyText Version;
    public MyText TestCode;
    public UnityEngine.UI.Button BtnTestCodeInput0;
    public UnityEngine.UI.Button BtnTestCodeInput1;
    public UnityEngine.UI.Button BtnCDK;
    public MyText txt_uid;
    public UnityEngine.UI.Button btn_copyUID;
    public UnityEngine.GameObject uiUISettingMusicItem;
    public UnityEngine.GameObject uiUISettingAudioItem;
    public UnityEngine.GameObject uiUISettingLanguageItem;
    public UnityEngine.GameObject uiUISettingRestoreBuyItem;
    public UnityEngine.GameObject uiUISettingContactUs;
    public UnityEngine.GameObject uiUISettingHelpAndFeedBackItem;
    public UnityEngine.GameObject uiUISettingDiscordItem;
    private void Awake()
    {
        BgImg = transform.Find("BgImg").GetComponent <UnityEngine.UI.Image>();
        CloseBtn = transform.Find("BgImg/CloseBtn").GetComponent <UnityEngine.UI.Button>();
        Version = transform.Find("BgImg/Version").GetComponent <MyText>();
        TestCode = transform.Find("BgImg/TestCode").GetComponent <MyText>();
        BtnTestCodeInput0 = transform.Find("BgImg/BtnTestCodeInput0").GetComponent <UnityEngine.UI.Button>();
        BtnTestCodeInput1 = transform.Find("BgImg/BtnTestCodeInput1").GetComponent <UnityEngine.UI.Button>();
        BtnCDK = transform.Find("BgImg/BtnCDK").GetComponent <UnityEngine.UI.Button>();
        // The UID text and its copy button both sit under the #UID child, so moving that group
        // breaks both lookups.
        txt_uid = transform.Find("BgImg/#UID/txt_uid").GetComponent <MyText>();
        btn_copyUID = transform.Find("BgImg/#UID/btn_copyUID").GetComponent <UnityEngine.UI.Button>();
        uiUISettingMusicItem = transform.Find("BgImg/ui#UISettingMusicItem").gameObject;
        uiUISettingAudioItem = transform.Find("BgImg/ui#UISettingAudioItem").gameObject;
        uiUISettingLanguageItem = transform.Find("BgImg/ui#UISettingLanguageItem").gameObject;
        uiUISettingRestoreBuyItem = transform.Find("BgImg/ui#UISettingRestoreBuyItem").gameObject;
        uiUISettingContactUs = transform.Find("BgImg/ui#UISettingContactUs").gameObject;
        uiUISettingHelpAndFeedBackItem = transform.Find("BgImg/ui#UISettingHelpAndFeedBackItem").gameObject;
        uiUISettingDiscordItem = transform.Find("BgImg/ui#UISettingDiscordItem").gameObject;
    }
}
