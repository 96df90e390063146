/*
 * View component for the main arena screen. On Unity Awake it looks up every button, red-dot
 * object, text, image and container by its path under this transform and stores each in a public
 * field for UIArenaMainWindow. If a child is missing at its path, the chained GetComponent call
 * throws during Awake.
 */
using UnityEngine;

public class uiUIArenaMainWindow : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Button btn_log;
    public UnityEngine.UI.Button btn_rank;
    public UnityEngine.UI.Button btn_rank_reward;
    public UnityEngine.UI.Button btn_milestone;
    public UnityEngine.UI.Button btn_season_preview;
    public UnityEngine.UI.Button btn_refresh_fighter;
    /// <summary>
    /// Red-dot objects are kept as plain Transforms; the window toggles them with SetActive.
    /// </summary>
    public UnityEngine.Transform obj_rank_red;
    public UnityEngine.Transform obj_log_red;
    public UnityEngine.Transform obj_rank_reward_red;
    public UnityEngine.Transform obj_milestone_red;
    public UnityEngine.UI.Text txt_season_name;
    public UnityEngine.UI.Text txt_player_name;
    public UnityEngine.UI.Text txt_score;
    public UnityEngine.UI.Image img_score_Image;
    public UnityEngine.UI.Text txt_rank;
    public UnityEngine.UI.Text txt_power;
    public UnityEngine.UI.Text txt_season_overTime;
    public UnityEngine.RectTransform tf_top3RankInfo;
    public UnityEngine.UI.Text txt_tip_top1;
    public UnityEngine.UI.Text txt_tip_top3;
    public UnityEngine.UI.RawImage img_tx_title_bg;
    public UnityEngine.RectTransform tf_fighterCircleList;
    public UnityEngine.UI.Image img_refresh_fighter_consume;
    public UnityEngine.UI.Text txt_refresh_fighter_consume;
    public UnityEngine.UI.Button btn_close;

    private void Awake()
    {
        var tf = transform;

        btn_log = tf.Find("btn_log").GetComponent<UnityEngine.UI.Button>();
        btn_rank = tf.Find("btn_rank").GetComponent<UnityEngine.UI.Button>();
        btn_rank_reward = tf.Find("btn_rank_reward").GetComponent<UnityEngine.UI.Button>();
        btn_milestone = tf.Find("btn_milestone").GetComponent<UnityEngine.UI.Button>();
        btn_season_preview = tf.Find("btn_season_preview").GetComponent<UnityEngine.UI.Button>();
        btn_refresh_fighter = tf.Find("btn_refresh_fighter").GetComponent<UnityEngine.UI.Button>();
        obj_rank_red = tf.Find("obj_rank_red");
        obj_log_red = tf.Find("obj_log_red");
        obj_rank_reward_red = tf.Find("obj_rank_reward_red");
        // The milestone red dot sits under the milestone button, unlike the other red dots at the
        // root.
        obj_milestone_red = tf.Find("btn_milestone/obj_milestone_red");
        txt_season_name = tf.Find("Top/bg/txt_season_name").GetComponent<UnityEngine.UI.Text>();
        txt_player_name = tf.Find("Top/PlayerInfo/txt_player_name").GetComponent<UnityEngine.UI.Text>();
        txt_score = tf.Find("Top/score/txt_score").GetComponent<UnityEngine.UI.Text>();
        img_score_Image = tf.Find("Top/score/img_score_Image").GetComponent<UnityEngine.UI.Image>();
        txt_rank = tf.Find("Top/PlayerInfo/txt_rank").GetComponent<UnityEngine.UI.Text>();
        txt_power = tf.Find("Top/PlayerInfo/StateContent/attackInfo/bg_attackInfo/imgAttackBG/txt_power").GetComponent<UnityEngine.UI.Text>();
        txt_season_overTime = tf.Find("Top/bg/tf_reset_time_bg/txt_season_overTime").GetComponent<UnityEngine.UI.Text>();
        // Each child of this container backs one top-three rank item in the window.
        tf_top3RankInfo = tf.Find("Bottom/Tip/Top3Info").GetComponent<UnityEngine.RectTransform>();
        txt_tip_top1 = tf.Find("Bottom/Tip/txt_tip_top1").GetComponent<UnityEngine.UI.Text>();
        txt_tip_top3 = tf.Find("Bottom/Tip/txt_tip_top3").GetComponent<UnityEngine.UI.Text>();
        img_tx_title_bg = tf.Find("Bottom/title_bg/img_tx_title_bg").GetComponent<UnityEngine.UI.RawImage>();
        // Hosts the UICircularScrollView that the window fetches for the opponent list.
        tf_fighterCircleList = tf.Find("Bottom/tf_fighterCircleList").GetComponent<UnityEngine.RectTransform>();
        // Both refresh-cost visuals are children of the refresh button.
        img_refresh_fighter_consume = tf.Find("btn_refresh_fighter/img_refresh_fighter_consume").GetComponent<UnityEngine.UI.Image>();
        txt_refresh_fighter_consume = tf.Find("btn_refresh_fighter/txt_refresh_fighter_consume").GetComponent<UnityEngine.UI.Text>();
        // The close button sits under #bg, apart from the other root-level buttons.
        btn_close = tf.Find("#bg/btn_close").GetComponent<UnityEngine.UI.Button>();
    }
}
