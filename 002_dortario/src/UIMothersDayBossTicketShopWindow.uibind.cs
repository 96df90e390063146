/*
 * Finds the close button and scroll rect by hierarchy path under "#Background" when woken; a
 * renamed node makes Find return null and the lookup throw.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUIMothersDayBossTicketShopWindow : MonoBehaviour
{
    public ButtonPress CloseButton;
    public ScrollRect ScrollView;

    private void Awake()
    {
        CloseButton = transform.Find("#Background/CloseButton").GetComponent<ButtonPress>();
        ScrollView = transform.Find("#Background/ScrollView#").GetComponent<ScrollRect>();
    }
}
