/*
 * View holder that caches the confirm button under #bg by path when Awake runs.
 */
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;

public class uiUIArchiveSelectWindow : MonoBehaviour
{
    public Button btn_confirm;
    private void Awake()
    {
        this.btn_confirm = this.transform.Find("#bg/btn_confirm").GetComponent<Button>();
    }
}
