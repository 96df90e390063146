using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorPiecePackWindow : MonoBehaviour
{
    //UI组件
    public ButtonPress Character;
    public Image ItemGroup_Image;
    public HorizontalLayoutGroup ItemGroup_HorizontalLayoutGroup;
    public MyText CharacterName;
    public Image Job;
    public ButtonPress BuyBtn;
    public MyText Price;
    public MyText RestTime;
    public MyText SuperValue;
    public ButtonPress CloseBtn;
    public MyText PackName;
    void Awake()
    {
        Character = transform.Find("#Main/#LightBg/Character").GetComponent<ButtonPress>();
        ItemGroup_Image = transform.Find("#Main/ItemGroup").GetComponent<Image>();
        ItemGroup_HorizontalLayoutGroup = transform.Find("#Main/ItemGroup").GetComponent<HorizontalLayoutGroup>();
        CharacterName = transform.Find("#Main/#NameBg/CharacterName").GetComponent<MyText>();
        Job = transform.Find("#Main/Job").GetComponent<Image>();
        BuyBtn = transform.Find("#Main/BuyBtn").GetComponent<ButtonPress>();
        Price = transform.Find("#Main/BuyBtn/Price").GetComponent<MyText>();
        RestTime = transform.Find("#Main/RestTime").GetComponent<MyText>();
        SuperValue = transform.Find("#Main/#TitleGroup/SuperValue").GetComponent<MyText>();
        CloseBtn = transform.Find("#Main/CloseBtn").GetComponent<ButtonPress>();
        PackName = transform.Find("#Main/PackName").GetComponent<MyText>();
    }
}
