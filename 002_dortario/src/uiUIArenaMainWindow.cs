/*
 * Holds references to the arena main window's widgets: the season name, countdown and fighter
 * refresh controls, the fighter scroll list, the background with its top-three rank area, the
 * right-hand buttons each paired with a red marker image, the player's name, score, rank and
 * power, and the close button. Awake fills every public field by finding a fixed child path under
 * this transform and taking one component from it, so any values assigned in the Inspector are
 * replaced at startup.
 */
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;

public class uiUIArenaMainWindow : MonoBehaviour
{
    public UnityEngine.UI.Button	btn_season_preview;
    public MyText	txt_season_name;
    public MyText	txt_season_overTime;
    public UnityEngine.UI.Button	btn_refresh_fighter;
    public UnityEngine.UI.Image	img_refresh_fighter_consume;
    public MyText	txt_refresh_fighter_consume;
    public UnityEngine.UI.ScrollRect	tf_fighterCircleList;
    /// <summary>
    /// Viewport_Image and Viewport_Mask are two components read from the same Viewport child; a
    /// Mask clips the list content to the shape of that Image.
    /// </summary>
    public UnityEngine.UI.Image	Viewport_Image;
    public UnityEngine.UI.Mask	Viewport_Mask;
    public UnityEngine.RectTransform	Content;
    /// <summary>
    /// The img_bg child supplies both an Image and an AspectRatioFitter, and tf_top3RankInfo is
    /// nested under it.
    /// </summary>
    public UnityEngine.UI.Image	img_bg_Image;
    public UnityEngine.UI.AspectRatioFitter	img_bg_AspectRatioFitter;
    public UnityEngine.RectTransform	tf_top3RankInfo;
    public UnityEngine.UI.Button	btn_log;
    /// <summary>
    /// Each obj_*_red image is a direct child of its button, so its path is the button path plus
    /// its own name.
    /// </summary>
    public UnityEngine.UI.Image	obj_log_red;
    public UnityEngine.UI.Button	btn_rank;
    public UnityEngine.UI.Image	obj_rank_red;
    public UnityEngine.UI.Button	btn_rank_reward;
    public UnityEngine.UI.Image	obj_rank_reward_red;
    public UnityEngine.UI.Button	btn_milestone;
    public UnityEngine.UI.Image	obj_milestone_red;
    public MyText	txt_player_name;
    /// <summary>
    /// Score, rank and power each pair an icon, read as both Image and LayoutElement from one
    /// child, with a text beside it under the same #layout parent.
    /// </summary>
    public UnityEngine.UI.Image	img_score_Image;
    public UnityEngine.UI.LayoutElement	img_score_LayoutElement;
    public MyText	txt_score;
    public UnityEngine.UI.Image	img_rank_Image;
    public UnityEngine.UI.LayoutElement	img_rank_LayoutElement;
    public MyText	txt_rank;
    public UnityEngine.UI.Image	img_power_Image;
    public UnityEngine.UI.LayoutElement	img_power_LayoutElement;
    public MyText	txt_power;
    /// <summary>
    /// The close button is a ButtonPress, unlike the other buttons here, which are
    /// UnityEngine.UI.Button.
    /// </summary>
    public ButtonPress	btn_close;
    /// <summary>
    /// If any path is missing, Find returns null and the GetComponent call on it throws, so every
    /// path here must match the prefab hierarchy exactly.
    /// </summary>
    private void Awake()
    {
        btn_season_preview = transform.Find("#bottomBg/#nameBg/btn_season_preview").GetComponent<UnityEngine.UI.Button>();
        txt_season_name = transform.Find("#bottomBg/#nameBg/txt_season_name").GetComponent<MyText>();
        txt_season_overTime = transform.Find("#bottomBg/#nameBg/txt_season_overTime").GetComponent<MyText>();
        btn_refresh_fighter = transform.Find("#bottomBg/#nameBg/btn_refresh_fighter").GetComponent<UnityEngine.UI.Button>();
        // The refresh cost icon and text live under the refresh button's #numBg child.
        img_refresh_fighter_consume = transform.Find("#bottomBg/#nameBg/btn_refresh_fighter/#numBg/img_refresh_fighter_consume").GetComponent<UnityEngine.UI.Image>();
        txt_refresh_fighter_consume = transform.Find("#bottomBg/#nameBg/btn_refresh_fighter/#numBg/txt_refresh_fighter_consume").GetComponent<MyText>();
        tf_fighterCircleList = transform.Find("#bottomBg/tf_fighterCircleList").GetComponent<UnityEngine.UI.ScrollRect>();
        Viewport_Image = transform.Find("#bottomBg/tf_fighterCircleList/Viewport").GetComponent<UnityEngine.UI.Image>();
        Viewport_Mask = transform.Find("#bottomBg/tf_fighterCircleList/Viewport").GetComponent<UnityEngine.UI.Mask>();
        Content = transform.Find("#bottomBg/tf_fighterCircleList/Viewport/Content").GetComponent<UnityEngine.RectTransform>();
        img_bg_Image = transform.Find("img_bg").GetComponent<UnityEngine.UI.Image>();
        img_bg_AspectRatioFitter = transform.Find("img_bg").GetComponent<UnityEngine.UI.AspectRatioFitter>();
        tf_top3RankInfo = transform.Find("img_bg/tf_top3RankInfo").GetComponent<UnityEngine.RectTransform>();
        btn_log = transform.Find("#tf_rightBtnList/btn_log").GetComponent<UnityEngine.UI.Button>();
        obj_log_red = transform.Find("#tf_rightBtnList/btn_log/obj_log_red").GetComponent<UnityEngine.UI.Image>();
        btn_rank = transform.Find("#tf_rightBtnList/btn_rank").GetComponent<UnityEngine.UI.Button>();
        obj_rank_red = transform.Find("#tf_rightBtnList/btn_rank/obj_rank_red").GetComponent<UnityEngine.UI.Image>();
        btn_rank_reward = transform.Find("#tf_rightBtnList/btn_rank_reward").GetComponent<UnityEngine.UI.Button>();
        obj_rank_reward_red = transform.Find("#tf_rightBtnList/btn_rank_reward/obj_rank_reward_red").GetComponent<UnityEngine.UI.Image>();
        btn_milestone = transform.Find("#tf_rightBtnList/btn_milestone").GetComponent<UnityEngine.UI.Button>();
        obj_milestone_red = transform.Find("#tf_rightBtnList/btn_milestone/obj_milestone_red").GetComponent<UnityEngine.UI.Image>();
        txt_player_name = transform.Find("#tf_playerInfo/#info/#layout/txt_player_name").GetComponent<MyText>();
        img_score_Image = transform.Find("#tf_playerInfo/#info/#layout/img_score").GetComponent<UnityEngine.UI.Image>();
        img_score_LayoutElement = transform.Find("#tf_playerInfo/#info/#layout/img_score").GetComponent<UnityEngine.UI.LayoutElement>();
        txt_score = transform.Find("#tf_playerInfo/#info/#layout/txt_score").GetComponent<MyText>();
        img_rank_Image = transform.Find("#tf_playerInfo/#info/#layout/img_rank").GetComponent<UnityEngine.UI.Image>();
        img_rank_LayoutElement = transform.Find("#tf_playerInfo/#info/#layout/img_rank").GetComponent<UnityEngine.UI.LayoutElement>();
        txt_rank = transform.Find("#tf_playerInfo/#info/#layout/txt_rank").GetComponent<MyText>();
        img_power_Image = transform.Find("#tf_playerInfo/#info/#layout/img_power").GetComponent<UnityEngine.UI.Image>();
        img_power_LayoutElement = transform.Find("#tf_playerInfo/#info/#layout/img_power").GetComponent<UnityEngine.UI.LayoutElement>();
        txt_power = transform.Find("#tf_playerInfo/#info/#layout/txt_power").GetComponent<MyText>();
        // The close button sits under #bg_bottom, outside the #bottomBg subtree used by the season
        // controls.
        btn_close = transform.Find("#bg_bottom/btn_close").GetComponent<ButtonPress>();
    }
}
