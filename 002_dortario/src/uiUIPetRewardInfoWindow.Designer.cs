public class uiUIPetRewardInfoWindow : UnityEngine.MonoBehaviour{
    public UnityEngine.UI.Image tranBg_Image;
    public UnityEngine.UI.VerticalLayoutGroup tranBg_VerticalLayoutGroup;
    public UnityEngine.UI.Button btnClose_Button;
    public UnityEngine.UI.LayoutElement btnClose_LayoutElement;
    public UnityEngine.RectTransform tranPetInfo;
    public MyText txtPetName;
    public UnityEngine.UI.Image imgQuality;
    public UnityEngine.UI.Image imgPetIcon;
    public MyText txtPetLv;
    public UnityEngine.UI.HorizontalLayoutGroup tranStarList;
    public UnityEngine.UI.Image tranAttrList_Image;
    public UnityEngine.UI.VerticalLayoutGroup tranAttrList_VerticalLayoutGroup;
    public UnityEngine.UI.LayoutElement UIPetSkillItem;
    private void Awake() {
        this.tranBg_Image = this.transform.Find("tranBg").GetComponent<UnityEngine.UI.Image>();
        this.tranBg_VerticalLayoutGroup = this.transform.Find("tranBg").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        this.btnClose_Button = this.transform.Find("tranBg/btnClose").GetComponent<UnityEngine.UI.Button>();
        this.btnClose_LayoutElement = this.transform.Find("tranBg/btnClose").GetComponent<UnityEngine.UI.LayoutElement>();
        this.tranPetInfo = this.transform.Find("tranBg/tranPetInfo").GetComponent<UnityEngine.RectTransform>();
        this.txtPetName = this.transform.Find("tranBg/tranPetInfo/txtPetName").GetComponent<MyText>();
        this.imgQuality = this.transform.Find("tranBg/tranPetInfo/imgQuality").GetComponent<UnityEngine.UI.Image>();
        this.imgPetIcon = this.transform.Find("tranBg/tranPetInfo/imgQuality/#mask/imgPetIcon").GetComponent<UnityEngine.UI.Image>();
        this.txtPetLv = this.transform.Find("tranBg/tranPetInfo/imgQuality/txtPetLv").GetComponent<MyText>();
        this.tranStarList = this.transform.Find("tranBg/tranPetInfo/imgQuality/tranStarList").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        this.tranAttrList_Image = this.transform.Find("tranBg/tranAttrList").GetComponent<UnityEngine.UI.Image>();
        this.tranAttrList_VerticalLayoutGroup = this.transform.Find("tranBg/tranAttrList").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        this.UIPetSkillItem = this.transform.Find("tranBg/UIPetSkillItem#").GetComponent<UnityEngine.UI.LayoutElement>();
    }
}
