/*
 * Caches the upgrade tip text component from its named child on awake.
 */
using UnityEngine;

public class uiActUpgradePhaseTips:MonoBehaviour
{
    public MyText txtUpgradePhaseTips;

    private void Awake()
    {
        txtUpgradePhaseTips = transform.Find("txtUpgradePhaseTips").GetComponent<MyText>();
    }
}
