/*
 * Caches the boss health slider, its fill image and the boss icon by child path;
 * ActZombieBossHpBar drives the slider and the icon.
 */
using UnityEngine;
public class uiActZombieBossHpBar : MonoBehaviour
{
    public UnityEngine.UI.Slider sliderHpBar;
    public UnityEngine.UI.Image imgHpBar;
    public UnityEngine.UI.Image imgBossIcon;

    private void Awake()
    {
        sliderHpBar = transform.Find("sliderHpBar").GetComponent<UnityEngine.UI.Slider>();
        imgHpBar = transform.Find("sliderHpBar/imgHpBar").GetComponent<UnityEngine.UI.Image>();
        imgBossIcon = transform.Find("imgBossIcon").GetComponent<UnityEngine.UI.Image>();
    }
}
