using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorPassExpiredWindow : MonoBehaviour
{
    public ButtonPress CloseBtn;
    public ButtonPress BtnGet;
    public Image BtnGetAll_Image;
    public PurchaseButton BtnGetAll_PurchaseButton;
    public MyText BtnGainAll;
    public Image UpArea_Image;
    public VerticalLayoutGroup UpArea_VerticalLayoutGroup;
    public GridLayoutGroup UpSlotGroup;
    public Image DownArea_Image;
    public VerticalLayoutGroup DownArea_VerticalLayoutGroup;
    public GridLayoutGroup DownSlotGroup;
    
    void Awake()
    {
        CloseBtn = transform.Find("#Main/#Bg/#TitleBg/CloseBtn").GetComponent<ButtonPress>();
        BtnGet = transform.Find("#Main/#Bg/#BtnGroup/BtnGet").GetComponent<ButtonPress>();
        BtnGetAll_Image = transform.Find("#Main/#Bg/#BtnGroup/BtnGetAll").GetComponent<Image>();
        BtnGetAll_PurchaseButton = transform.Find("#Main/#Bg/#BtnGroup/BtnGetAll").GetComponent<PurchaseButton>();
        BtnGainAll = transform.Find("#Main/#Bg/#BtnGroup/BtnGetAll/BtnGainAll").GetComponent<MyText>();
        UpArea_Image = transform.Find("#Main/#Bg/#ScrollArea/#Viewport/#Content/UpArea").GetComponent<Image>();
        UpArea_VerticalLayoutGroup = transform.Find("#Main/#Bg/#ScrollArea/#Viewport/#Content/UpArea").GetComponent<VerticalLayoutGroup>();
        UpSlotGroup = transform.Find("#Main/#Bg/#ScrollArea/#Viewport/#Content/UpArea/UpSlotGroup").GetComponent<GridLayoutGroup>();
        DownArea_Image = transform.Find("#Main/#Bg/#ScrollArea/#Viewport/#Content/DownArea").GetComponent<Image>();
        DownArea_VerticalLayoutGroup = transform.Find("#Main/#Bg/#ScrollArea/#Viewport/#Content/DownArea").GetComponent<VerticalLayoutGroup>();
        DownSlotGroup = transform.Find("#Main/#Bg/#ScrollArea/#Viewport/#Content/DownArea/DownSlotGroup").GetComponent<GridLayoutGroup>();
    }
}
