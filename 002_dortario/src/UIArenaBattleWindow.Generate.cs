/*
 * View component that, on Unity Awake, finds the battle text-effect RectTransform under #mask and
 * caches it for the window.
 */
using UnityEngine;

public class uiUIArenaBattleWindow : UnityEngine.MonoBehaviour
{
    public UnityEngine.RectTransform tf_battleTextEffectItem;

    private void Awake()
    {
        var tf = transform;

        tf_battleTextEffectItem = tf.Find("#mask/tf_battleTextEffectItem").GetComponent<UnityEngine.RectTransform>();
    }
}
