/*
 * Looks up the power text under "txtPower" in Awake.
 */
using UnityEngine;

public class uiUIExplorePlayerPowerItem : MonoBehaviour
{
    public MyText txtPower;

    private void Awake()
    {
        txtPower = transform.Find("txtPower").GetComponent<MyText>();
    }
}
