public class uiUIChristmasPageItem : UnityEngine.MonoBehaviour {
    public ButtonPress btnSelect;
    public MyText txtPage;
    public UnityEngine.UI.Image imgReddot;
    public UnityEngine.UI.Image imgSelect;
    public MyText txtSelectPage;
    private void Awake() {
        btnSelect = transform.Find("btnSelect").GetComponent<ButtonPress>();
        txtPage = transform.Find("btnSelect/txtPage").GetComponent<MyText>();
        imgReddot = transform.Find("btnSelect/imgReddot").GetComponent<UnityEngine.UI.Image>();
        imgSelect = transform.Find("imgSelect").GetComponent<UnityEngine.UI.Image>();
        txtSelectPage = transform.Find("imgSelect/txtSelectPage").GetComponent<MyText>();
    }
}
