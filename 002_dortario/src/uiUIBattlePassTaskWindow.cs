/*
 * Binds the task window's close button, refresh countdown text, scroll view and its content by
 * fixed paths under #Bg; a missing path makes Awake throw.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIBattlePassTaskWindow : MonoBehaviour
{
   public ButtonPress closeBtn;
   public MyText refreshTime;
   public ScrollRect ScrollRect;
   public RectTransform content;


    private void Awake()
    {

       closeBtn = transform.Find("#Bg/closeBtn").GetComponent<ButtonPress>();
       refreshTime = transform.Find("#Bg/#RefreshNode/refreshTime").GetComponent<MyText>();
       ScrollRect = transform.Find("#Bg/ScrollRect").GetComponent<ScrollRect>();
       content = transform.Find("#Bg/ScrollRect/#RectMask/content").GetComponent<RectTransform>();
    }
}
