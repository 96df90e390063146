/*
 * Caches the ScrollRect on the child ScrollArea. The pack list fetches its circular scroll view
 * from that object.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMothersDayPack : MonoBehaviour {
    public ScrollRect ScrollArea;
    private void Awake() {
        this.ScrollArea = this.transform.Find("ScrollArea").GetComponent<ScrollRect>();
    }
}
