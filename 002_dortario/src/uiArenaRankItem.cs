/*
 * Holds the widgets of one ranking row, all found below img_bg in Awake, with the score icon and
 * text grouped under img_bg/#txt. Renaming any of these children in the prefab breaks the lookup.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiArenaRankItem : MonoBehaviour{
    public Image img_bg;
    public Image img_rank;
    public MyText txt_rank;
    public MyText txt_name;
    public Image img_score;
    public MyText txt_score;
    /// <summary>
    /// obj_selfMark is shown only on the local player's row.
    /// </summary>
    public Image obj_selfMark;
    void Awake() {
        this.img_bg = transform.Find("img_bg").GetComponent<Image>();
        this.img_rank = transform.Find("img_bg/img_rank").GetComponent<Image>();
        this.txt_rank = transform.Find("img_bg/txt_rank").GetComponent<MyText>();
        this.txt_name = transform.Find("img_bg/txt_name").GetComponent<MyText>();
        this.img_score = transform.Find("img_bg/#txt/img_score").GetComponent<Image>();
        this.txt_score = transform.Find("img_bg/#txt/txt_score").GetComponent<MyText>();
        this.obj_selfMark = transform.Find("img_bg/obj_selfMark").GetComponent<Image>();
    }
}
