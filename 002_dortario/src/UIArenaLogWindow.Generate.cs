/*
 * View component that, on Unity Awake, finds the close Button and the log ScrollRect under #bg and
 * caches them for the log window.
 */
using UnityEngine;

public class uiUIArenaLogWindow : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Button btn_close;
    public UnityEngine.UI.ScrollRect circular_log;

    private void Awake()
    {
        var tf = transform;

        btn_close = tf.Find("#bg/btn_close").GetComponent<UnityEngine.UI.Button>();
        circular_log = tf.Find("#bg/circular_log").GetComponent<UnityEngine.UI.ScrollRect>();
    }
}
