/*
 * Resolves the single background button of the box window by child name.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIChristmasTreeBox : MonoBehaviour
{
    public Button bgBtn;

    private void Awake()
    {
        this.bgBtn = this.transform.Find("bgBtn").GetComponent<Button>();
    }
}
