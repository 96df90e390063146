/*
 * Finds the Button at #bg/btnGoto when the component wakes, so the entrance window can attach its
 * click handler.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIBlackFridayEntrance : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Button btnGoto;
    private void Awake()
    {
        var trans_bg_btngoto = this.transform.Find("#bg/btnGoto");
        this.btnGoto = trans_bg_btngoto.GetComponent<UnityEngine.UI.Button>();
    }
}
