/*
 * Looks up the boss button's ButtonPress and its three texts under "Btn" in Awake. It also looks
 * up a finger image under "finger", which is a sibling of "Btn" rather than a child.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIExploreBossBtnItem : MonoBehaviour
{
    public ButtonPress Btn;
    public MyText txtChapterAndLv;
    public MyText txtDanger;
    public MyText txtSafe;
    public Image finger;

    private void Awake()
    {
        Btn = transform.Find("Btn").GetComponent<ButtonPress>();
        txtChapterAndLv = transform.Find("Btn/txtChapterAndLv").GetComponent<MyText>();
        txtDanger = transform.Find("Btn/txtDanger").GetComponent<MyText>();
        txtSafe = transform.Find("Btn/txtSafe").GetComponent<MyText>();
        finger = transform.Find("finger").GetComponent<Image>();
    }
}
