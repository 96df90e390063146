/*
 * Caches the store card's child components by path when the object wakes, and the card reads them
 * through these fields. Each path must exist under the object, or GetComponent is called on null.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;  
using UnityEngine.Events;


public class uiUIStoreSholveUpgradePackItem : MonoBehaviour
{
    public ButtonPress Bg;
    public ButtonPress DetailBtn;
    public MyText EndLv;
    public HorizontalLayoutGroup UIStorePropGroupItem;
    public ButtonPress Btn;
    public MyText Price;
    
    private void Awake()
    {
        var tempTransform = transform;
        Bg = tempTransform.Find("Bg").GetComponent<ButtonPress>();
        DetailBtn = tempTransform.Find("#Title/DetailBtn").GetComponent<ButtonPress>();
        EndLv = tempTransform.Find("EndLv").GetComponent<MyText>();
        UIStorePropGroupItem = tempTransform.Find("UIStorePropGroupItem").GetComponent<HorizontalLayoutGroup>();
        Btn = tempTransform.Find("Btn").GetComponent<ButtonPress>();
        // Price sits inside Btn, so it moves and hides with the buy button.
        Price = tempTransform.Find("Btn/Price").GetComponent<MyText>();
    }
}
