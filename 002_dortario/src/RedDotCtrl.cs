/*
 * Keeps the enabled RedDoter components and refreshes each one for the changed currency whenever a
 * currency-change event arrives. RedDoter adds and removes itself from OnEnable and OnDisable.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

public class RedDotCtrl : BaseCtrl
{
    private readonly List<RedDoter> m_RedDoters = new List<RedDoter>();

    public override void InitCtrl()
    {
        GameEntity.EventCtrl.AddListener(GameEventDefines.Event_Currency_Change, OnCurrencyChange);
    }

    private void OnDestroy()
    {
        // Removes the listener that InitCtrl added.
        GameEntity.EventCtrl.RemoveListener(GameEventDefines.Event_Currency_Change, OnCurrencyChange);
    }

    public void Register(RedDoter redDoter)
    {
        // A duplicate registration is ignored.
        if (!m_RedDoters.Contains(redDoter))
        {
            m_RedDoters.Add(redDoter);
        }
    }

    public void UnRegister(RedDoter redDoter)
    {
        if (m_RedDoters.Contains(redDoter))
        {
            m_RedDoters.Remove(redDoter);
        }
    }

    private void OnCurrencyChange(BaseEventArgs args)
    {
        // The event must carry three parameters with the currency first; any other shape is logged
        // and dropped.
        if (args is not EventArgsThree<CurrencyEnum, bool, double> typedArgs)
        {
            Debug.LogError($"事件参数类型错误：{args}");
            return;
        }

        foreach (var redDoter in m_RedDoters)
        {
            redDoter.UpdateRedDot(typedArgs.param1);
        }
    }
}
