/*
 * Looks up a reward slot's button, icon and count text by fixed child paths under Btn.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIChristmasTaskRewardItem : MonoBehaviour
{
    private void Awake()
    {
        Btn =  transform.Find("Btn").GetComponent<ButtonPress>();
        Icon =  transform.Find("Btn/Icon").GetComponent<Image>();
        Count =  transform.Find("Btn/Count").GetComponent<MyText>();
    }

    public ButtonPress Btn;
    public Image Icon;
    public MyText Count;
}
