public class uiUIPetBtnGroupItem : UnityEngine.MonoBehaviour{
    public UnityEngine.UI.Button FuseBtn;
    public MyText FuseBtnTxt;
    public UnityEngine.UI.Button NotCanFuseBtn;
    public MyText NotCanFuseBtnTxt;
    public UnityEngine.UI.Button EquipBtn;
    public MyText EquipBtnTxt;
    public UnityEngine.UI.Button FeedBtn1;
    public MyText BoneCount1;
    public UnityEngine.UI.Button FeedBtn2;
    public MyText BoneCount2;
    public UnityEngine.UI.Image Equipped;
    public UnityEngine.UI.Image Recommended;
    public UnityEngine.UI.Image ItemDetail;
    public UnityEngine.UI.Image GetPetIcon;
    public UnityEngine.UI.Text GetPetText;
    public UnityEngine.UI.Image getPetRedDot;
    public UnityEngine.UI.Button GetPetBtn;
    public UnityEngine.UI.Image Image;
    private void Awake() {
        this.FuseBtn = this.transform.Find("FuseBtn").GetComponent<UnityEngine.UI.Button>();
        this.FuseBtnTxt = this.transform.Find("FuseBtn/FuseBtnTxt").GetComponent<MyText>();
        this.NotCanFuseBtn = this.transform.Find("NotCanFuseBtn").GetComponent<UnityEngine.UI.Button>();
        this.NotCanFuseBtnTxt = this.transform.Find("NotCanFuseBtn/NotCanFuseBtnTxt").GetComponent<MyText>();
        this.EquipBtn = this.transform.Find("EquipBtn").GetComponent<UnityEngine.UI.Button>();
        this.EquipBtnTxt = this.transform.Find("EquipBtn/EquipBtnTxt").GetComponent<MyText>();
        this.FeedBtn1 = this.transform.Find("FeedBtn1").GetComponent<UnityEngine.UI.Button>();
        this.BoneCount1 = this.transform.Find("FeedBtn1/IconAndCount (1)/BoneCount1").GetComponent<MyText>();
        this.FeedBtn2 = this.transform.Find("FeedBtn2").GetComponent<UnityEngine.UI.Button>();
        this.BoneCount2 = this.transform.Find("FeedBtn2/IconAndCount (1)/BoneCount2").GetComponent<MyText>();
        this.Equipped = this.transform.Find("Equipped").GetComponent<UnityEngine.UI.Image>();
        this.Recommended = this.transform.Find("Recommended").GetComponent<UnityEngine.UI.Image>();
        this.ItemDetail = this.transform.Find("ItemDetail").GetComponent<UnityEngine.UI.Image>();
        this.GetPetIcon = this.transform.Find("GetPetBtn/GetPetIcon").GetComponent<UnityEngine.UI.Image>();
        this.GetPetText = this.transform.Find("GetPetBtn/GetPetText").GetComponent<UnityEngine.UI.Text>();
        this.getPetRedDot = this.transform.Find("GetPetBtn/getPetRedDot").GetComponent<UnityEngine.UI.Image>();
        this.GetPetBtn = this.transform.Find("GetPetBtn").GetComponent<UnityEngine.UI.Button>();
        this.Image = this.transform.Find("Divider/Image").GetComponent<UnityEngine.UI.Image>(); 
    } 
}
