/*
 * Caches the milestone name text component from its named child when Unity wakes the object.
 */
using UnityEngine;
public class uiActMilestoneName:MonoBehaviour
{
    public MyText txtMilestoneName;

    private void Awake()
    {
        txtMilestoneName = transform.Find("txtMilestoneName").GetComponent<MyText>();
    }
}
