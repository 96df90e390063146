/*
 * Binds the ticket shop window prefab's background image, close button and scroll view by path in
 * Awake; the scroll view node's name ends with #.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUINewYearBossTicketShopWindow: MonoBehaviour
{
    public Image GameObject;
    public ButtonPress CloseButton;
    public ScrollRect ScrollView;

    private void Awake()
    {
        this.GameObject = base.transform.Find("#Content/#Background/GameObject").GetComponent<Image>();
        this.CloseButton = base.transform.Find("#Content/CloseButton").GetComponent<ButtonPress>();
        this.ScrollView = base.transform.Find("#Content/ScrollView#").GetComponent<ScrollRect>();
    }
}
