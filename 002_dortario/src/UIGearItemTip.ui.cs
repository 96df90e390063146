/*
 * Caches the tip's background image, message text and arrow; message and arrow are children of bg,
 * so moving bg moves them too.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using TMPro;
using Text = TMPro.TextMeshProUGUI;


public class uiUIGearItemTip : MonoBehaviour
{
    public UnityEngine.UI.Image bg;
    public MyText message;
    public UnityEngine.UI.Image Arrow;
    private void Awake()
    {
        bg = transform.Find("bg").GetComponent<UnityEngine.UI.Image>();
        message = transform.Find("bg/message").GetComponent<MyText>();
        Arrow = transform.Find("bg/Arrow").GetComponent<UnityEngine.UI.Image>();
    }
}
