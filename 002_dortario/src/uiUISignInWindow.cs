/*
 * Finds the close button, the accumulated-days text and the day list on awake. UISignInWindow
 * treats each child of Content as one day, in order, and finds each day's parts by name.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;


public class uiUISignInWindow : MonoBehaviour
{
    public Button CloseBtn;
    public MyText AccumulateDays;
    public RectTransform Content;
    private void Awake()
    {
        CloseBtn = transform.Find("#Title/CloseBtn").GetComponent<Button>();
        AccumulateDays = transform.Find("#Content/#/AccumulateDays").GetComponent<MyText>();
        Content = transform.Find("#Content/#/Content").GetComponent<RectTransform>();
    }
}
