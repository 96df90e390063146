/*
 * Binds the slot's empty-state background and the host for its nested equipment cell.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUITacticalEquipSlotItem : MonoBehaviour
{
    public Image Bg;
    public RectTransform EquipItem;
    void Awake()
    {
        Bg = this.transform.Find("Bg").GetComponent<Image>();
        EquipItem = this.transform.Find("EquipItem").GetComponent<RectTransform>();

    }

}
