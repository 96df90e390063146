
/// <summary>
/// In Awake, caches the Image and the Toggle that both sit on the SettingToggle child, and the
/// StateIcon image nested under it.
/// </summary>
public class uiUISettingMusicItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Image SettingToggle_Image;
    public UnityEngine.UI.Toggle SettingToggle_Toggle;
    public UnityEngine.UI.Image StateIcon;
    private void Awake()
    {
        SettingToggle_Image = transform.Find("SettingToggle").GetComponent <UnityEngine.UI.Image>();
        SettingToggle_Toggle = transform.Find("SettingToggle").GetComponent <UnityEngine.UI.Toggle>();
        StateIcon = transform.Find("SettingToggle/StateIcon").GetComponent <UnityEngine.UI.Image>();
    }
}
