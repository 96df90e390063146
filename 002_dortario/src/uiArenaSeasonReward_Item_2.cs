/*
 * Binds the second rank-reward row layout in Awake, with every widget found under #rankBg and both
 * layout components taken from the same tf_reward object.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiArenaSeasonReward_Item_2 : MonoBehaviour{
    public MyText txt_rank;
    public HorizontalLayoutGroup tf_reward_HorizontalLayoutGroup;
    public ContentSizeFitter tf_reward_ContentSizeFitter;
    public Button btn_pick;
    void Awake() {
        this.txt_rank = transform.Find("#rankBg/txt_rank").GetComponent<MyText>();
        this.tf_reward_HorizontalLayoutGroup = transform.Find("#rankBg/tf_reward").GetComponent<HorizontalLayoutGroup>();
        this.tf_reward_ContentSizeFitter = transform.Find("#rankBg/tf_reward").GetComponent<ContentSizeFitter>();
        // btn_pick is a sibling of tf_reward, so it is not among the reward slots.
        this.btn_pick = transform.Find("#rankBg/btn_pick").GetComponent<Button>();
    }
}
