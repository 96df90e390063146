/*
 * Holds the widgets of one milestone row, binding each field in Awake by finding a child at a
 * fixed path below the row and taking its component. The paths must match the prefab hierarchy: a
 * renamed or moved child makes Find return null, and the GetComponent call after it then throws.
 * Reward widgets sit under #img_constent_bg/item_reward, and the current-score badge with its icon
 * and text sits under imgCurSocre.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiArenaMilestoneItem : MonoBehaviour{
    public Image img_score;
    public MyText txt_score;
    public Slider slider_progress;
    public MyText txt_grade_name;
    public Button item_reward;
    public Image img_reward_icon;
    public MyText txt_reward_count;
    public Image obj_hasPick;
    public Button btn_pick;
    public Button btn_notPick;
    public MyText txt_hasPick;
    public Image imgCurSocre;
    public Image imgScoreIcon;
    public MyText txtCurScore;
    void Awake() {
        this.img_score = transform.Find("img_score").GetComponent<Image>();
        this.txt_score = transform.Find("img_score/txt_score").GetComponent<MyText>();
        this.slider_progress = transform.Find("slider_progress").GetComponent<Slider>();
        this.txt_grade_name = transform.Find("#img_constent_bg/txt_grade_name").GetComponent<MyText>();
        this.item_reward = transform.Find("#img_constent_bg/item_reward").GetComponent<Button>();
        this.img_reward_icon = transform.Find("#img_constent_bg/item_reward/img_reward_icon").GetComponent<Image>();
        this.txt_reward_count = transform.Find("#img_constent_bg/item_reward/txt_reward_count").GetComponent<MyText>();
        // The claimed mark is an Image inside the reward button, separate from the txt_hasPick
        // label beside it.
        this.obj_hasPick = transform.Find("#img_constent_bg/item_reward/obj_hasPick").GetComponent<Image>();
        this.btn_pick = transform.Find("#img_constent_bg/btn_pick").GetComponent<Button>();
        this.btn_notPick = transform.Find("#img_constent_bg/btn_notPick").GetComponent<Button>();
        this.txt_hasPick = transform.Find("#img_constent_bg/txt_hasPick").GetComponent<MyText>();
        this.imgCurSocre = transform.Find("imgCurSocre").GetComponent<Image>();
        this.imgScoreIcon = transform.Find("imgCurSocre/imgScoreIcon").GetComponent<Image>();
        this.txtCurScore = transform.Find("imgCurSocre/txtCurScore").GetComponent<MyText>();
    }
}
