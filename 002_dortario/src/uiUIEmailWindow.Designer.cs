using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUIEmailWindow : MonoBehaviour
{
    public ButtonPress closeBtn;
    public ScrollRect ScrollRect;
    public VerticalLayoutGroup content;
    public ButtonPress BtnDelete;
    public ButtonPress BtnGetAll;

    private void Awake()
    {
        this.closeBtn = this.transform.Find("#Bg/closeBtn").GetComponent<ButtonPress>();
        this.ScrollRect = this.transform.Find("#Bg/ScrollRect").GetComponent<ScrollRect>();
        this.content = this.transform.Find("#Bg/ScrollRect/#RectMask/content").GetComponent<VerticalLayoutGroup>();
        this.BtnDelete = this.transform.Find("#Bg/#BtnNode/BtnDelete").GetComponent<ButtonPress>();
        this.BtnGetAll = this.transform.Find("#Bg/#BtnNode/BtnGetAll").GetComponent<ButtonPress>();
    }
}
