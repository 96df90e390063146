using DG.Tweening;
using ET;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUIMainCoinItem : MonoBehaviour
{
    public UnityEngine.UI.Image CoinsTarget;
    public UnityEngine.UI.Text TotalCoins;

    private void Awake()
    {
        CoinsTarget = this.transform.Find("CoinsTarget").GetComponent<UnityEngine.UI.Image>();
        TotalCoins = this.transform.Find("TotalCoins").GetComponent<UnityEngine.UI.Text>();
    }
}
