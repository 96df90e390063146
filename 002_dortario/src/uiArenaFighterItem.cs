/*
 * Caches every part of an arena opponent row by child path. The fight button's label, consume icon
 * and count, red dot and guide node are all found through paths that start with btn_fight, so
 * hiding the button hides them too. Fields with a component suffix read several components from
 * one child.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiArenaFighterItem : MonoBehaviour
{
    public MyText txt_name;
    public MyText txt_score;
    public MyText txt_power;
    public Image img_flag;
    public Button btn_fight;
    public MyText txtFight;
    public Image img_fight_consume_Image;
    public LayoutElement img_fight_consume_LayoutElement;
    public MyText txt_fight_consume_MyText;
    public ContentSizeFitter txt_fight_consume_ContentSizeFitter;
    public Image obj_fight_red;
    public RectTransform guideNode;
    private void Awake()
    {
        txt_name = transform.Find("txt_name").GetComponent<MyText>();
        txt_score = transform.Find("#txt/txt_score").GetComponent<MyText>();
        txt_power = transform.Find("#txt/txt_power").GetComponent<MyText>();
        img_flag = transform.Find("img_flag").GetComponent<UnityEngine.UI.Image>();
        btn_fight = transform.Find("btn_fight").GetComponent<UnityEngine.UI.Button>();
        txtFight = transform.Find("btn_fight/txtFight").GetComponent<MyText>();
        img_fight_consume_Image = transform.Find("btn_fight/#consume/img_fight_consume").GetComponent<UnityEngine.UI.Image>();
        img_fight_consume_LayoutElement = transform.Find("btn_fight/#consume/img_fight_consume").GetComponent<UnityEngine.UI.LayoutElement>();
        txt_fight_consume_MyText = transform.Find("btn_fight/#consume/txt_fight_consume").GetComponent<MyText>();
        txt_fight_consume_ContentSizeFitter = transform.Find("btn_fight/#consume/txt_fight_consume").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        // ArenaFighterItem shows this only when a ticket is held and the opponent's Power is not
        // above the player's.
        obj_fight_red = transform.Find("btn_fight/obj_fight_red").GetComponent<UnityEngine.UI.Image>();
        // GuideGetFightBtn hands this node's GameObject to callers as the fight button target.
        guideNode = transform.Find("btn_fight/guideNode").GetComponent<RectTransform>();
    }
}
