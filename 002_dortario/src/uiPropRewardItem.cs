/*
 * Resolves the icon image and count text children on Awake for the prop reward item.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiPropRewardItem : MonoBehaviour
{  
    public Image icon;
    public MyText count;

    private void Awake()
    {
        icon = transform.Find("icon").GetComponent<Image>();
        count = transform.Find("count").GetComponent<MyText>();
    }
}   
