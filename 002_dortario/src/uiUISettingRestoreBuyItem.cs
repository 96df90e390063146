
/// <summary>
/// In Awake, caches the btnRestoreBuy button and its MyText label from fixed child paths.
/// </summary>
public class uiUISettingRestoreBuyItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Button btnRestoreBuy;
    public MyText txtRestoreBuy;
    private void Awake()
    {
        btnRestoreBuy = transform.Find("btnRestoreBuy").GetComponent <UnityEngine.UI.Button>();
        txtRestoreBuy = transform.Find("btnRestoreBuy/txtRestoreBuy").GetComponent <MyText>();
    }
}
