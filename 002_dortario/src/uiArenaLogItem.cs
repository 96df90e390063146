/*
 * Caches the parts of one arena log row by child path. The consume icon, the count and the red dot
 * are children of btn_fight, so when ArenaLogItem hides the button after a win it hides them as
 * well. The result label, score icon and score text sit together under #result.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiArenaLogItem : MonoBehaviour
{
    public MyText txt_name;
    public MyText txt_power;
    public Button btn_fight;
    public Image img_fight_consume_Image;
    public LayoutElement img_fight_consume_LayoutElement;
    public MyText txt_fight_consume_MyText;
    public ContentSizeFitter txt_fight_consume_ContentSizeFitter;
    public Image obj_fight_red;
    /// <summary>
    /// Receives the victory or defeat text and, like txt_score, a colour that depends on who won.
    /// </summary>
    public MyText txt_result_MyText;
    public LayoutElement txt_result_LayoutElement;
    public Image img_score;
    public MyText txt_score;
    public MyText txt_time;
    private void Awake()
    {
        txt_name = transform.Find("txt_name").GetComponent<MyText>();
        txt_power = transform.Find("#img_power/txt_power").GetComponent<MyText>();
        btn_fight = transform.Find("btn_fight").GetComponent<UnityEngine.UI.Button>();
        img_fight_consume_Image = transform.Find("btn_fight/#consume/img_fight_consume").GetComponent<UnityEngine.UI.Image>();
        img_fight_consume_LayoutElement = transform.Find("btn_fight/#consume/img_fight_consume").GetComponent<UnityEngine.UI.LayoutElement>();
        txt_fight_consume_MyText = transform.Find("btn_fight/#consume/txt_fight_consume").GetComponent<MyText>();
        txt_fight_consume_ContentSizeFitter = transform.Find("btn_fight/#consume/txt_fight_consume").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        obj_fight_red = transform.Find("btn_fight/obj_fight_red").GetComponent<UnityEngine.UI.Image>();
        // The result label's text and its LayoutElement are both read from this one child.
        txt_result_MyText = transform.Find("#result/txt_result").GetComponent<MyText>();
        txt_result_LayoutElement = transform.Find("#result/txt_result").GetComponent<UnityEngine.UI.LayoutElement>();
        img_score = transform.Find("#result/img_score").GetComponent<UnityEngine.UI.Image>();
        txt_score = transform.Find("#result/txt_score").GetComponent<MyText>();
        // Shows the time elapsed since the battle, as formatted by TimeFormatUtils.
        txt_time = transform.Find("txt_time").GetComponent<MyText>();
    }
}
