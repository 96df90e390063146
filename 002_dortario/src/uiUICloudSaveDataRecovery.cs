/*
 * On Awake, caches the save-choice window's two buttons, found by path under the child named #.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUICloudSaveDataRecovery : MonoBehaviour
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
