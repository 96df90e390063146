/*
 * Caches the save time label, the archive type label and the selection marker image that
 * SetSetSelect shows or hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiArchiveSelectItem : MonoBehaviour
{
    public MyText txt_saveTime;
    public MyText txt_archive;
    public Image obj_select;
    private void Awake()
    {
        txt_saveTime = transform.Find("#timeBg/txt_saveTime").GetComponent<MyText>();
        txt_archive = transform.Find("#nameBg/txt_archive").GetComponent<MyText>();
        obj_select = transform.Find("obj_select").GetComponent<UnityEngine.UI.Image>();
    }
}
