/*
 * Looks up the double-income banner image and the countdown text nested inside it when the object
 * wakes, storing both for later updates.
 */
using Dortario.Framework;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

public class uiUIReturnRewardDoubleIncomeItem : MonoBehaviour
{
    public Image imgDoubleIncomeBanner;
    public MyText                 txtCountDown;

    void Awake()
    {
        imgDoubleIncomeBanner = transform.Find("imgDoubleIncomeBanner").GetComponent<Image>();
        txtCountDown = transform.Find("imgDoubleIncomeBanner/txtCountDown").GetComponent<MyText>();

    }

}
