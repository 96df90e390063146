/*
 * Caches the reward slot's button with its icon and count text, found once by child path in Awake.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIThanksgivingTaskRewardItem:MonoBehaviour
{
    public ButtonPress Btn;
    public Image Icon;
    public MyText Count;

    void Awake()
    {
        Btn = transform.Find("Btn").GetComponent<ButtonPress>();
        Icon = transform.Find("Btn/Icon").GetComponent<Image>();
        Count = transform.Find("Btn/Count").GetComponent<MyText>();
    }
}
