/*
 * Adds a visible stack of wood pieces to a producing machine, showing one piece per pre-generated
 * product. OnShow caches and hides the stack's children. PreGenerateProduct reveals the next piece
 * once the base call finishes and the terrain is unchanged. Picking the product up hides them all.
 */
using System;
using Spine.Unity;
using UnityEngine;
using DG.Tweening;
using ET;

public abstract class WoodStackBase : DongHuaableBase
{
    [SerializeField] private Transform m_Stack;
    private int m_CurrentAmount;
    private int m_MaxAmount;

    private readonly GameObject[] m_Woods = new GameObject[9];

    public abstract override ETTask Play(float duration, AutonomyModule autonomyModule);
        
        
        
    public override void OnShow()
    {
        m_CurrentAmount = 0;
        m_MaxAmount = m_Stack.childCount - 1;
        for (int i = 0; i < m_Stack.childCount; i++)
        {
            GameObject go = m_Stack.GetChild(i).gameObject;
            m_Woods[i] = go;
            go.SetActive(false);
        }

        base.OnShow();

    }

    public override void Clear()
    {
        m_MaxAmount = 0;
        m_CurrentAmount = 0;
        base.Clear();
    }

    public override async ETTask PreGenerateProduct(AutonomyModule autonomyModule)
    {
        int tempId = GameEntity.Terrain.CurrentTerrainId;

        await base.PreGenerateProduct(autonomyModule);

        if (tempId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
        {
            Clear();
            return;
        }

        m_Woods[m_CurrentAmount].SetActive(true);
        // The index stops at the last child: with 4 children, the fourth call and every later call
        // show child 3.
        m_CurrentAmount = Mathf.Min(m_CurrentAmount+1, m_MaxAmount);
    }

    public override void OnPickUpProduct()
    {
        base.OnPickUpProduct();
        foreach (var go in m_Woods)
        {
            if (go != null && go.activeInHierarchy)
            {
                go.SetActive(false);
            }
        }
        m_CurrentAmount = 0;
    }
}
