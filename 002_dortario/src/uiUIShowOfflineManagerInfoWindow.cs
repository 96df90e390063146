/*
 * Binds the bubble image and its description text by child path on awake; the window moves the
 * bubble and fills in the text.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;


public class uiUIShowOfflineManagerInfoWindow : MonoBehaviour
{
    public Image imgBubble;
    public MyText txtDesc;
    private void Awake()
    {
        imgBubble = transform.Find("imgBubble").GetComponent<Image>();
        txtDesc = transform.Find("imgBubble/txtDesc").GetComponent<MyText>();
    }
}
