public class uiUIPetSkillDetailWindow : UnityEngine.MonoBehaviour{
    public UnityEngine.UI.Image MainContent_Image;
    public UnityEngine.UI.VerticalLayoutGroup MainContent_VerticalLayoutGroup;
    public ButtonPress BtnClose_ButtonPress;
    public UnityEngine.UI.LayoutElement BtnClose_LayoutElement;
    public UnityEngine.UI.VerticalLayoutGroup LabelParent_VerticalLayoutGroup;
    public UnityEngine.UI.LayoutElement LabelParent_LayoutElement;
    private void Awake() {
        this.MainContent_Image = this.transform.Find("MainContent").GetComponent<UnityEngine.UI.Image>();
        this.MainContent_VerticalLayoutGroup = this.transform.Find("MainContent").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        this.BtnClose_ButtonPress = this.transform.Find("MainContent/BtnClose").GetComponent<ButtonPress>();
        this.BtnClose_LayoutElement = this.transform.Find("MainContent/BtnClose").GetComponent<UnityEngine.UI.LayoutElement>();
        this.LabelParent_VerticalLayoutGroup = this.transform.Find("MainContent/LabelParent").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        this.LabelParent_LayoutElement = this.transform.Find("MainContent/LabelParent").GetComponent<UnityEngine.UI.LayoutElement>(); 
    } 
}
