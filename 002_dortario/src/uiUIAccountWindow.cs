/*
 * Binds the account window's view: when Unity calls Awake, each child under "#bg" is found by path
 * and its component is cached in a public field for window code to use. The paths must match the
 * prefab hierarchy. Transform.Find returns null for a missing path, and calling GetComponent on
 * that null throws a NullReferenceException. Some nodes supply more than one field: the
 * delete-archive and unbind-Google nodes each give a text, a button and a size fitter.
 */
using System.Runtime;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class uiUIAccountWindow : MonoBehaviour
{
    public Button btn_close ;
    public Button btn_bindGoogle ;
    public MyText bindText ;
    public Image GoogleBubbleTip ;
    public Button btn_bindApple ;
    public Image AppleBubbleTip ;
    public MyText btn_deleteArchive_MyText ;
    public Button btn_deleteArchive_Button ;
    public ContentSizeFitter btn_deleteArchive_ContentSizeFitter ;
    public MyText btn_unbindGoogle_MyText ;
    public Button btn_unbindGoogle_Button ;
    public ContentSizeFitter btn_unbindGoogle_ContentSizeFitter ;
    public Button btn_hasLogin ;
    public ButtonPress btnChangeName ;
    
    private void Awake()
    {
        // The paths are relative to this object's transform, so this component must sit on the
        // window's root.
        btn_close = transform.Find("#bg/btn_close").GetComponent<Button>();
        btn_bindGoogle = transform.Find("#bg/btn_bindGoogle").GetComponent<Button>();
        bindText = transform.Find("#bg/btn_bindGoogle/bindText").GetComponent<MyText>();
        GoogleBubbleTip = transform.Find("#bg/btn_bindGoogle/GoogleBubbleTip").GetComponent<Image>();
        btn_bindApple = transform.Find("#bg/btn_bindApple").GetComponent<Button>();
        AppleBubbleTip = transform.Find("#bg/btn_bindApple/AppleBubbleTip").GetComponent<Image>();
        // These three fields come from the same node. Each GetComponent call returns that node's
        // component of the requested type.
        btn_deleteArchive_MyText = transform.Find("#bg/btn_deleteArchive").GetComponent<MyText>();
        btn_deleteArchive_Button = transform.Find("#bg/btn_deleteArchive").GetComponent<Button>();
        btn_deleteArchive_ContentSizeFitter = transform.Find("#bg/btn_deleteArchive").GetComponent<ContentSizeFitter>();
        btn_unbindGoogle_MyText = transform.Find("#bg/btn_unbindGoogle").GetComponent<MyText>();
        btn_unbindGoogle_Button = transform.Find("#bg/btn_unbindGoogle").GetComponent<Button>();
        btn_unbindGoogle_ContentSizeFitter = transform.Find("#bg/btn_unbindGoogle").GetComponent<ContentSizeFitter>();
        btn_hasLogin = transform.Find("#bg/btn_hasLogin").GetComponent<Button>();
        btnChangeName = transform.Find("#bg/btnChangeName").GetComponent<ButtonPress>();
    }
}
