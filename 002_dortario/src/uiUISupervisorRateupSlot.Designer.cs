using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorRateupSlot : MonoBehaviour
{
    //UI组件
    public Image Bg;
    public ButtonPress CharacterIcon;
    public Image Job;
    void Awake()
    {
        Bg = transform.Find("Bg").GetComponent<Image>();
        CharacterIcon = transform.Find("CharacterIcon").GetComponent<ButtonPress>();
        Job = transform.Find("Job").GetComponent<Image>();
    }
}
