/*
 * Caches the msg text child that TxtTip fills and animates.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiTxtTip : MonoBehaviour
{
    public Text msg;

    private void Awake()
    {
        msg = transform.Find("msg").GetComponent<Text>();
    }
}
