/*
 * Finds the close button, description text and star panel animation by path on Awake; UIComment
 * treats the star panel's children as the stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIComment : MonoBehaviour
{
    public Button btnClose;
    public MyText des;
    public Animation starPanel;
    private void Awake()
    {
        btnClose = transform.Find("#/#title/btnClose").GetComponent<Button>();
        des = transform.Find("#/#content/des").GetComponent<MyText>();
        starPanel = transform.Find("#/#content/starPanel").GetComponent<Animation>();
    }
}
