/*
 * Looks up the reward info panel's close button, scroll view and vertical layout content under
 * fixed child paths once in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISlotMachineRewardInfo : MonoBehaviour
{

public ButtonPress btnClose;
public ScrollRect scrollView;
public VerticalLayoutGroup content;

void Awake()
{
    this.btnClose = this.transform.Find("#content/btnClose").GetComponent<ButtonPress>();
    this.scrollView = this.transform.Find("#content/scrollView").GetComponent<ScrollRect>();
    this.content = this.transform.Find("#content/scrollView/#/content").GetComponent<VerticalLayoutGroup>();
}
}
