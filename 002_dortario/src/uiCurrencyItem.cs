/*
 * Caches the icon image plus the Text and LayoutElement on the Price child, looked up by name in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiCurrencyItem: MonoBehaviour
{
    public Image Icon;
    public Text Price_Text;
    public LayoutElement Price_LayoutElement;
    void Awake()
    {
        Icon = transform.Find("Icon").GetComponent<Image>();
        Price_Text = transform.Find("Price").GetComponent<Text>();
        Price_LayoutElement = transform.Find("Price").GetComponent<LayoutElement>();
    }
}
