/*
 * An empty MonoBehaviour whose Awake does nothing and which exposes no fields.
 */
using UnityEngine;

public class uiUIBattleTextEffectItem : MonoBehaviour
{
    private void Awake()
    {

    }
}
