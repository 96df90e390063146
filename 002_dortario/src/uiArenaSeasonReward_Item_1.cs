/*
 * Binds one rank-reward row's widgets in Awake; both layout components come from the same
 * tf_reward object.
 */
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class uiArenaSeasonReward_Item_1 : MonoBehaviour{
    public MyText txt_rank;
    public Button btn_info;
    public HorizontalLayoutGroup tf_reward_HorizontalLayoutGroup;
    public ContentSizeFitter tf_reward_ContentSizeFitter;
    public Button btn_pick;
    void Awake() {
        this.txt_rank = transform.Find("txt_rank").GetComponent<MyText>();
        this.btn_info = transform.Find("btn_info").GetComponent<Button>();
        this.tf_reward_HorizontalLayoutGroup = transform.Find("tf_reward").GetComponent<HorizontalLayoutGroup>();
        this.tf_reward_ContentSizeFitter = transform.Find("tf_reward").GetComponent<ContentSizeFitter>();
        // btn_pick is a child of tf_reward, among the same children that ArenaSeasonReward_Item_1
        // turns into reward slots.
        this.btn_pick = transform.Find("tf_reward/btn_pick").GetComponent<Button>();
    }
}
