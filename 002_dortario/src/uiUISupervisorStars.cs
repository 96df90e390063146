/*
 * Binds nothing; UISupervisorStars reads its own transform's children directly.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Dortario.Framework;


public class uiUISupervisorStars : MonoBehaviour
{
    void Awake()
    {
    }
}
