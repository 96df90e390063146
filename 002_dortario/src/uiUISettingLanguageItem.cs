
/// <summary>
/// Binds the language setting row in Awake from fixed child paths under this transform: a scroll
/// list whose Content object carries both a vertical layout and a toggle group, plus the button
/// that opens the list and its label. A renamed child makes Find return null, and the GetComponent
/// call then throws.
/// </summary>
public class uiUISettingLanguageItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.ScrollRect LanguageList;
    public UnityEngine.UI.VerticalLayoutGroup Content_VerticalLayoutGroup;
    public UnityEngine.UI.ToggleGroup Content_ToggleGroup;
    public UnityEngine.UI.Button OpenLanguageListBtn;
    public UnityEngine.UI.Text Label;
    private void Awake()
    {
        LanguageList = transform.Find("LanguageList").GetComponent <UnityEngine.UI.ScrollRect>();
        Content_VerticalLayoutGroup = transform.Find("LanguageList/#Viewport/Content").GetComponent <UnityEngine.UI.VerticalLayoutGroup>();
        Content_ToggleGroup = transform.Find("LanguageList/#Viewport/Content").GetComponent <UnityEngine.UI.ToggleGroup>();
        OpenLanguageListBtn = transform.Find("OpenLanguageListBtn").GetComponent <UnityEngine.UI.Button>();
        Label = transform.Find("OpenLanguageListBtn/Label").GetComponent <UnityEngine.UI.Text>();
    }
}
