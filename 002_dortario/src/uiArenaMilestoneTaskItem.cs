/*
 * Holds the widgets of one arena task row, bound in Awake from the row's direct children by name;
 * txt_progress is the only nested one, under slider_progress. A missing child makes Find return
 * null, and Awake then throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiArenaMilestoneTaskItem : MonoBehaviour{
    public Button img_exp;
    public Image obj_hasPick;
    public MyText txt_name;
    public Slider slider_progress;
    public MyText txt_progress;
    public Button btn_pick;
    public Button btn_go;
    public MyText txt_hasPick;
    public MyText txt_exp;
    void Awake() {
        // The award icon is bound as a Button so that clicking it can open the prop tip.
        this.img_exp = transform.Find("img_exp").GetComponent<Button>();
        this.obj_hasPick = transform.Find("obj_hasPick").GetComponent<Image>();
        this.txt_name = transform.Find("txt_name").GetComponent<MyText>();
        this.slider_progress = transform.Find("slider_progress").GetComponent<Slider>();
        this.txt_progress = transform.Find("slider_progress/txt_progress").GetComponent<MyText>();
        this.btn_pick = transform.Find("btn_pick").GetComponent<Button>();
        this.btn_go = transform.Find("btn_go").GetComponent<Button>();
        this.txt_hasPick = transform.Find("txt_hasPick").GetComponent<MyText>();
        this.txt_exp = transform.Find("txt_exp").GetComponent<MyText>();
    }
}
