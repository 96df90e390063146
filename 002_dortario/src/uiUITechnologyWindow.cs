/*
 * Holds the technology window's buttons, scroll view, count labels and two grid pools, all filled
 * in Awake by looking up fixed child paths under this transform. UITechnologyWindow works through
 * these references.
 */
using UnityEngine;

public class uiUITechnologyWindow : MonoBehaviour
{
    public UnityEngine.UI.Button Info;
    public UnityEngine.UI.Button Close;
    public UnityEngine.UI.ScrollRect ScrollRect;
    public UnityEngine.UI.Text UnlockedItemNum;
    public UnityEngine.UI.GridLayoutGroup UnlockedPool;
    public UnityEngine.UI.Text LockedItemNum;
    public UnityEngine.UI.GridLayoutGroup LockPool;

    private void Awake()
    {
        // If a child is renamed or moved, Find returns null and GetComponent throws here.
        Info = this.transform.Find("#/#/Info").GetComponent<UnityEngine.UI.Button>();
        Close = this.transform.Find("#/Close").GetComponent<UnityEngine.UI.Button>();
        ScrollRect = this.transform.Find("#/ScrollRect").GetComponent<UnityEngine.UI.ScrollRect>();
        // UITechnologyWindow toggles the parent object of UnlockedItemNum as the section header.
        UnlockedItemNum = this.transform.Find("#/ScrollRect/#/#/#/UnlockedItemNum").GetComponent<UnityEngine.UI.Text>();
        UnlockedPool = this.transform.Find("#/ScrollRect/#/#/UnlockedPool").GetComponent<UnityEngine.UI.GridLayoutGroup>();
        LockedItemNum = this.transform.Find("#/ScrollRect/#/#/#/LockedItemNum").GetComponent<UnityEngine.UI.Text>();
        LockPool = this.transform.Find("#/ScrollRect/#/#/LockPool").GetComponent<UnityEngine.UI.GridLayoutGroup>();
    }
}
