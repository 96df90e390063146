/*
 * On Awake, caches the logout window's two buttons, found by path under the child named #.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUICloudSaveLoginOut : MonoBehaviour
{
    public  ButtonPress NextBtn;
    public  ButtonPress CancelBtn;
    private void Awake()
    {
        var tmpref = transform;
        NextBtn = tmpref.Find("#/NextBtn").GetComponent<ButtonPress>();
        CancelBtn = tmpref.Find("#/CancelBtn").GetComponent<ButtonPress>();
    }
}
