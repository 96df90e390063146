/*
 * Looks up four icon images and a count text by fixed child names in Awake, so the reward item
 * logic can set each row's sprites and amount.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISlotMachineRewardItem : MonoBehaviour
{

public Image icon1;
public Image icon2;
public Image icon3;
public Image icon4;
public MyText count;

void Awake()
{
    this.icon1 = this.transform.Find("icon1").GetComponent<Image>();
    this.icon2 = this.transform.Find("icon2").GetComponent<Image>();
    this.icon3 = this.transform.Find("icon3").GetComponent<Image>();
    this.icon4 = this.transform.Find("icon4").GetComponent<Image>();
    this.count = this.transform.Find("count").GetComponent<MyText>();
}
}
