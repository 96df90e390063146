public class uiUIPetSkillItem : UnityEngine.MonoBehaviour{
    public ButtonPress Btn;
    public UnityEngine.UI.Image imgSkill;
    public MyText txtSkillName;
    private void Awake() {
        this.Btn = this.transform.Find("Btn").GetComponent<ButtonPress>();
        this.imgSkill = this.transform.Find("Btn/imgSkill").GetComponent<UnityEngine.UI.Image>();
        this.txtSkillName = this.transform.Find("Btn/txtSkillName").GetComponent<MyText>(); 
    } 
}
