public class uiUIPetSlotBaseItem : UnityEngine.MonoBehaviour{
    public UnityEngine.RectTransform PetItem;
    public UnityEngine.UI.Image QualityBg;
    public UnityEngine.UI.Image Icon;
    public UnityEngine.UI.HorizontalLayoutGroup UIStarsItem;
    public UnityEngine.UI.Image Star;
    public MyText Level;
    private void Awake() {
        this.PetItem = this.transform.Find("PetItem").GetComponent<UnityEngine.RectTransform>();
        this.QualityBg = this.transform.Find("PetItem/QualityBg").GetComponent<UnityEngine.UI.Image>();
        this.Icon = this.transform.Find("PetItem/Icon").GetComponent<UnityEngine.UI.Image>();
        this.UIStarsItem = this.transform.Find("PetItem/UIStarsItem").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        this.Star = this.transform.Find("PetItem/UIStarsItem/Star").GetComponent<UnityEngine.UI.Image>();
        this.Level = this.transform.Find("PetItem/Level").GetComponent<MyText>(); 
    } 
}
