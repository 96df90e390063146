/*
 * Finds the map window's root, scroll content and close button by fixed child paths; the window
 * scales the content against Root's width.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMapWindow : MonoBehaviour
{
    public RectTransform Root;
    public RectTransform Content;
    public Button CloseBtn;

    private void Awake()
    {
        Root = transform.Find("Root").GetComponent<RectTransform>();
        Content = transform.Find("Root/#ScrollView/#Viewport/Content").GetComponent<RectTransform>();
        CloseBtn = transform.Find("CloseBtn").GetComponent<Button>();
    }
}
