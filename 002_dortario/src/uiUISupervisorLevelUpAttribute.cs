/*
 * Caches the label, value and floating text of an attribute row. AnimValue is bound twice: as text
 * for its content, and as a CanvasGroup for the fades in PlayTextAnim.
 */
using Dortario;
using UnityEngine;
using CanvasGroup = UnityEngine.CanvasGroup;

public class uiUISupervisorLevelUpAttribute : MonoBehaviour
{
//Auto Generate Code Start
    public MyText AttributeText;
    public MyText AttributeValue;
    public MyText AnimValue_MyText;
    public CanvasGroup AnimValue_CanvasGroup;
//Auto Generate Code End

    void Awake()
    {
            AttributeText = transform.Find("AttributeText").GetComponent<MyText>();
            AttributeValue = transform.Find("AttributeValue").GetComponent<MyText>();
            AnimValue_MyText = transform.Find("AnimValue").GetComponent<MyText>();
            AnimValue_CanvasGroup = transform.Find("AnimValue").GetComponent<CanvasGroup>();
    }
}
