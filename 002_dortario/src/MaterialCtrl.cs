/*
 * Hands out materials from named pools, each pool a queue. A getter returns a material from the
 * queue named by the caller. When that queue is empty, it instead returns a new copy of the
 * Image's or SpriteRenderer's current material. ReleaseMaterial puts a material back in a queue
 * for later getters. Any method creates a missing queue the first time its name is used.
 */
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class MaterialCtrl : BaseCtrl
{
    private readonly Dictionary<string, Queue<Material>> m_MaterialPool = new Dictionary<string, Queue<Material>>();

    public override void InitCtrl()
    {
    }

    public Material GetMaterial(string queueName, Image image)
    {
        if (!m_MaterialPool.ContainsKey(queueName))
        {
            m_MaterialPool.Add(queueName, new Queue<Material>());
        }

        if (m_MaterialPool[queueName].Count <= 0)
        {
            // The copy is not recorded anywhere, so the caller must hand it back through
            // ReleaseMaterial before it can be reused.
            return new Material(image.material);
        }

        var mate = m_MaterialPool[queueName].Dequeue();
        return mate;
    }

    public Material GetMaterial(string queueName, SpriteRenderer sg)
    {
        if (!m_MaterialPool.ContainsKey(queueName))
        {
            m_MaterialPool.Add(queueName, new Queue<Material>());
        }

        if (m_MaterialPool[queueName].Count <= 0)
        {
            return new Material(sg.material);
        }

        var mate = m_MaterialPool[queueName].Dequeue();
        return mate;
    }

    public void ReleaseMaterial(string queueName, Material material)
    {
        if (!m_MaterialPool.ContainsKey(queueName))
        {
            m_MaterialPool.Add(queueName, new Queue<Material>());
        }

        m_MaterialPool[queueName].Enqueue(material);
    }
}
