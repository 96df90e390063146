/*
 * Caches the four text fields under the "#Info" child in Awake. AccountArchiveItem writes the
 * labeled values into these fields.
 */
using UnityEngine;

public class uiAccountArchiveItem : MonoBehaviour
{
    public MyText txt_name;
    public MyText txt_mainLevel;
    public MyText txt_power;
    public MyText txt_shopLv;

    private void Awake()
    {
        txt_name = transform.Find("#Info/txt_name").GetComponent<MyText>();
        txt_mainLevel = transform.Find("#Info/txt_mainLevel").GetComponent<MyText>();
        txt_power = transform.Find("#Info/txt_power").GetComponent<MyText>();
        txt_shopLv = transform.Find("#Info/txt_shopLv").GetComponent<MyText>();
    }
}
