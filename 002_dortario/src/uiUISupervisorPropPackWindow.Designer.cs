using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorPropPackWindow : MonoBehaviour
{
    //UI组件
    public Image ItemGroup_Image;
    public HorizontalLayoutGroup ItemGroup_HorizontalLayoutGroup;
    public ButtonPress BuyBtn;
    public MyText Price;
    public MyText RestTime;
    public ButtonPress CloseBtn;
    public MyText PackName;
    public MyText SuperValue;
    void Awake()
    {
        ItemGroup_Image = transform.Find("#Main/ItemGroup").GetComponent<Image>();
        ItemGroup_HorizontalLayoutGroup = transform.Find("#Main/ItemGroup").GetComponent<HorizontalLayoutGroup>();
        BuyBtn = transform.Find("#Main/BuyBtn").GetComponent<ButtonPress>();
        Price = transform.Find("#Main/BuyBtn/Price").GetComponent<MyText>();
        RestTime = transform.Find("#Main/RestTime").GetComponent<MyText>();
        CloseBtn = transform.Find("#Main/CloseBtn").GetComponent<ButtonPress>();
        PackName = transform.Find("#Main/PackName").GetComponent<MyText>();
        SuperValue = transform.Find("#Main/#TitleGroup/SuperValue").GetComponent<MyText>();
    }
}
