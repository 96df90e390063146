/*
 * Binds the season name text under #titleBg and the current-season marker from the preview card
 * prefab in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiArenaSeasonPreviewItem : MonoBehaviour{
    public MyText txt_name;
    public Image obj_cur;
    void Awake() {
        this.txt_name = transform.Find("#titleBg/txt_name").GetComponent<MyText>();
        this.obj_cur = transform.Find("obj_cur").GetComponent<Image>();
    }
}
