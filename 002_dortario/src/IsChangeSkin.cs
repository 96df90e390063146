/*
 * Action that stays Running until the SuperHeroAdventurer on the object reports IsChangeSkin,
 * checked on every update.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;


public class IsChangeSkin : Action
{
    private SuperHeroAdventurer m_superHero;
    public override void OnAwake()
    {
        base.OnAwake();
        m_superHero = transform.GetComponent<SuperHeroAdventurer>();
    }
    
    public override TaskStatus OnUpdate()
    {
        return m_superHero.IsChangeSkin ? TaskStatus.Success : TaskStatus.Running;
    }
}
