/*
 * Binds the circular item's host for the nested equipment cell, its progress slider, and the count
 * text inside that slider.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUITacticalEquipCircularItem : MonoBehaviour
{
    public RectTransform UITacticalEquipItem;
    public Slider ProgressBar;
    public MyText Count;
    void Awake()
    {
        UITacticalEquipItem = this.transform.Find("UITacticalEquipItem").GetComponent<RectTransform>();
        ProgressBar = this.transform.Find("ProgressBar").GetComponent<Slider>();
        Count = this.transform.Find("ProgressBar/Count").GetComponent<MyText>();

    }

}
