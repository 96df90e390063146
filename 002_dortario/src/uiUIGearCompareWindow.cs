/*
 * Finds the window's layout root and the two card objects on Awake; UIGearCompareWindow binds its
 * card controllers to them and shows or hides them.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIGearCompareWindow : MonoBehaviour
{
    public VerticalLayoutGroup ViewRoot;
    public GameObject uiCurGearItem;
    public GameObject uiBuildGearItem;

    private void Awake()
    {
        ViewRoot = transform.Find("ViewRoot")
            .GetComponent<VerticalLayoutGroup>();
        uiCurGearItem = transform.Find("ViewRoot/ui#CurGearItem")
            .gameObject;
        uiBuildGearItem = transform.Find("ViewRoot/ui#BuildGearItem")
            .gameObject;
    }
}
