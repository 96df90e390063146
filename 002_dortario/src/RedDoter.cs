/*
 * Shows a red dot when the backpack holds enough of a currency to pay a recorded cost, and can
 * play a looping wiggle animation. Costs per currency are set through UpdateCost. While the
 * component is enabled, RedDotCtrl calls UpdateRedDot whenever a currency changes.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class RedDoter : MonoBehaviour
{
    public bool EnableRedDot = true;
    private readonly Dictionary<CurrencyEnum, double> m_CheckDict = new Dictionary<CurrencyEnum, double>();

    private Sequence m_Sequence;
    [SerializeField] private GameObject m_RedDot;

    private void OnEnable()
    {
        GameEntity.RedDot.Register(this);
    }

    private void OnDisable()
    {
        GameEntity.RedDot.UnRegister(this);
    }

    /// <summary>
    /// 更新红点
    /// </summary>
    public void UpdateRedDot(CurrencyEnum currencyEnum)
    {
        if (m_RedDot == null)
        {
            Debug.LogError("红点对象未设置！");
            return;
        }

        // A disabled red dot is hidden, whatever the costs are.
        if (!EnableRedDot)
        {
            m_RedDot.SetActive(false);
            return;
        }

        // A currency with no recorded cost leaves the dot as it is.
        if (m_CheckDict.ContainsKey(currencyEnum))
        {
            var cost = m_CheckDict[currencyEnum];
            // Example: a gold cost of 500 with 600 gold in the backpack shows the dot; with 400
            // the dot is hidden.
            m_RedDot.SetActive(GameEntity.BackpackCtrl.CheckCountIsEnough(GamePropCfgHelper.GetPropIDByCurrencyEnum(currencyEnum), cost));
        }
    }
    ///检查更新红点的依据 目前是检查购买花费下一个生产线扩充花费
    public void UpdateCost(CurrencyEnum currencyEnum, double cost)
    {
        // Only records the cost; the dot changes on the next UpdateRedDot.
        m_CheckDict[currencyEnum] = cost;
    }

    /// <summary>
    /// 红点 摆动动画
    /// </summary>
    public void ShakeRedDot()
    {
        // A second call while the sequence is playing does not restart it.
        if (m_Sequence != null && m_Sequence.IsPlaying())
            return;

        var m_Icon = GetComponent<Transform>();
        m_Sequence = DOTween.Sequence();
        // Rotates to 45°, swings to -45° and returns to 0 over 0.8 seconds, then pauses for 3
        // seconds; SetLoops(-1) repeats this 3.8-second cycle indefinitely.
        m_Sequence.Append(m_Icon.DORotate(Vector3.forward * 45, 0.2f))
            .Append(m_Icon.DORotate(Vector3.forward * -45, 0.4f))
            .Append(m_Icon.DORotate(Vector3.zero, 0.2f));
        m_Sequence.AppendInterval(3f);
        m_Sequence.SetLoops(-1);
        m_Sequence.Play();
    }
    
    public void EndShakeRedDot()
    {
        if (m_Sequence != null && m_Sequence.IsPlaying())
           m_Sequence.Kill();
    }
}
