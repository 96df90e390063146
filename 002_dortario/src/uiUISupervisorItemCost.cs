/*
 * Caches the icon and text of a cost row by child path in Awake, for UISupervisorItemCost to fill
 * in. CostIcon and CostText each expose two components of one node.
 */
using Dortario;
using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorItemCost : MonoBehaviour
{
//Auto Generate Code Start
    public Image CostIcon_Image;
    public LayoutElement CostIcon_LayoutElement;
    public MyText CostText_MyText;
    public MyContentSizeFitter CostText_MyContentSizeFitter;
//Auto Generate Code End

    void Awake()
    {
            CostIcon_Image = transform.Find("CostIcon").GetComponent<Image>();
            CostIcon_LayoutElement = transform.Find("CostIcon").GetComponent<LayoutElement>();
            CostText_MyText = transform.Find("CostText").GetComponent<MyText>();
            CostText_MyContentSizeFitter = transform.Find("CostText").GetComponent<MyContentSizeFitter>();
    }
}
