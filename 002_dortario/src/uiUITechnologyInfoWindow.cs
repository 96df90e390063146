/*
 * Finds the close button one level below the root in Awake, for UITechnologyInfoWindow.
 */
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable InconsistentNaming

public class uiUITechnologyInfoWindow : MonoBehaviour
{
    public Button Close;

    void Awake()
    {
        Close = transform.Find("#/Close").GetComponent<Button>();
    }
}
