using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorSkillSlot : MonoBehaviour
{
    //UI组件
    public ButtonPress Icon;
    public MyText Level;
    public Image Lock;
    void Awake()
    {
        Icon = transform.Find("Icon").GetComponent<ButtonPress>();
        Level = transform.Find("Level").GetComponent<MyText>();
        Lock = transform.Find("Lock#").GetComponent<Image>();
    }
}
