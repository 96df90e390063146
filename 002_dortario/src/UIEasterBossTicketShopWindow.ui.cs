/*
 * Caches the ticket shop window's close button and scroll view from fixed child paths in Awake,
 * for the window logic to use.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterBossTicketShopWindow : MonoBehaviour
{
    public ButtonPress CloseButton;
    public ScrollRect ScrollView;
    void Awake()
    {
        var tr = transform;
        CloseButton = tr.Find("#Content/CloseButton").GetComponent<ButtonPress>();
        ScrollView = tr.Find("#Content/ScrollView#").GetComponent<ScrollRect>();
    }
}
