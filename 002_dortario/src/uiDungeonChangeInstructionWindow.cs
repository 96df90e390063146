/*
 * Caches the instruction window's widgets in Awake. The ticket and changed-content images sit
 * under the button, and the description text with its size fitter sits under the changed-content
 * image.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiDungeonChangeInstructionWindow: MonoBehaviour
{
    public ButtonPress Button;
    public Image Ticket;
    public Image AfterChange;
    public MyText ChangeDescription_MyText;
    public ContentSizeFitter ChangeDescription_ContentSizeFitter;
    void Awake()
    {
        Button = transform.Find("Button").GetComponent<ButtonPress>();
        Ticket = transform.Find("Button/Ticket").GetComponent<Image>();
        AfterChange = transform.Find("Button/AfterChange").GetComponent<Image>();
        ChangeDescription_MyText = transform.Find("Button/AfterChange/ChangeDescription").GetComponent<MyText>();
        ChangeDescription_ContentSizeFitter = transform.Find("Button/AfterChange/ChangeDescription").GetComponent<ContentSizeFitter>();
    }
}
