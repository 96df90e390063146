/*
 * Holds the award window's widgets, each looked up by path under its own transform in Awake, so
 * the paths must match the prefab hierarchy. UISkinAwardWindow fills these widgets in and clones
 * BuffInfoGroup's first child to add attribute rows.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Dortario.Game;

public class uiUISkinAwardWindow : MonoBehaviour
{
    public MyText GetInfo;
    public MyText Name;
    public Image Character;
    public Image Quality;
    public VerticalLayoutGroup BuffInfoGroup;
    public ButtonPress ConfirmButton;


    void Awake()
    {
        GetInfo = transform.Find("#Content/#Center/#Skin/GetInfo").GetComponent<MyText>();
        Name = transform.Find("#Content/#Center/#Skin/Name").GetComponent<MyText>();
        Character = transform.Find("#Content/#Center/#Skin/#Tactical/Character").GetComponent<Image>();
        Quality = transform.Find("#Content/#Center/#Skin/#Tactical/Character/Quality").GetComponent<Image>();
        BuffInfoGroup = transform.Find("#Content/#Center/BuffInfoGroup#").GetComponent<VerticalLayoutGroup>();
        ConfirmButton = transform.Find("#Content/ConfirmButton").GetComponent<ButtonPress>();
    }
}
