/*
 * Holds a wheel prize cell's Icon image, found in Awake under the child named Icon.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIThanksgivingLotteryCell : MonoBehaviour
{
    public Image Icon;
    private void Awake()
    {
        Icon = transform.Find("Icon").GetComponent<Image>();
    }
}
