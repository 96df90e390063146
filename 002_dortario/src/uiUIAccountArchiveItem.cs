/*
 * Caches the four text fields of an account archive entry, name, main level, power and shop level,
 * each found by its path under the #Info child in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIAccountArchiveItem : MonoBehaviour
{
    public MyText txt_name;
    public MyText txt_mainLevel;
    public MyText txt_power;
    public MyText txt_shopLv;

    private void Awake()
    {
        txt_name = transform.Find("#Info/#name/txt_name").GetComponent<MyText>();
        txt_mainLevel = transform.Find("#Info/#mainLevel/txt_mainLevel").GetComponent<MyText>();
        txt_power = transform.Find("#Info/#power/txt_power").GetComponent<MyText>();
        txt_shopLv = transform.Find("#Info/#ShopLv/txt_shopLv").GetComponent<MyText>();
    }
}
