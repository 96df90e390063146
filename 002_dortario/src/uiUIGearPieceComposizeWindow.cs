/*
 * Looks up the compose window's child widgets by hierarchy path in Awake and exposes them as
 * public fields that UIGearPieceComposizeWindow reads through its bound ui reference.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class uiUIGearPieceComposizeWindow : MonoBehaviour
{
    public ButtonPress CloseBtn;
    public MyText Title;
    public MyText txtQuality;
    public Image imgBg;
    public Image imgPiece;
    public SkeletonGraphic Spine;
    public Slider Progress;
    public MyText ProgressValue;
    public MyText txtDesc;
    public Button GetButton;
    public MyText GetButtonTxt;
    public Button ComposizeButton;
    public MyText ComposizeTxt;

    private void Awake()
    {
        // Paths are relative to this transform; if a path is missing, Find returns null and
        // GetComponent then throws.
        CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<ButtonPress>();
        Title = transform.Find("#Bg/Title").GetComponent<MyText>();
        txtQuality = transform.Find("#Bg/txtQuality").GetComponent<MyText>();
        imgBg = transform.Find("#Bg/imgBg").GetComponent<Image>();
        imgPiece = transform.Find("#Bg/imgBg/imgPiece").GetComponent<Image>();
        // Spine graphic whose "start" animation must finish before compositing is requested.
        Spine = transform.Find("#Bg/imgBg/Spine").GetComponent<SkeletonGraphic>();
        Progress = transform.Find("#Bg/Progress").GetComponent<Slider>();
        ProgressValue = transform.Find("#Bg/Progress/ProgressValue").GetComponent<MyText>();
        txtDesc = transform.Find("#Bg/txtDesc").GetComponent<MyText>();
        GetButton = transform.Find("#Bg/GetButton").GetComponent<Button>();
        GetButtonTxt = transform.Find("#Bg/GetButton/GetButtonTxt").GetComponent<MyText>();
        ComposizeButton = transform.Find("#Bg/ComposizeButton").GetComponent<Button>();
        // Its Text2DOutline is greyed or reset together with the compose button.
        ComposizeTxt = transform.Find("#Bg/ComposizeButton/ComposizeTxt").GetComponent<MyText>();
    }
}
