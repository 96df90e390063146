/*
 * Finds the window's close button and scroll view by child path in Awake; the scroll node's name
 * itself ends in '#'.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIBirthdayOneBossTicketShopWindow : MonoBehaviour {
    public ButtonPress CloseButton;
    public ScrollRect ScrollView;
    private void Awake(){
		this.CloseButton=transform.Find("#Content/CloseButton").GetComponent<ButtonPress>();
		this.ScrollView=transform.Find("#Content/ScrollView#").GetComponent<ScrollRect>();
	}
}
