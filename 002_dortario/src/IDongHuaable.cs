/*
 * Contract for an animation driven by an AutonomyModule: awaitable play and product
 * pre-generation, plus show, clear and pick-up hooks.
 */
using ET;
using UnityEngine;

public interface IDongHuaable
{
    void OnShow();
    void Clear();
    ETTask Play(float duration, AutonomyModule autonomyModule);

    ETTask PreGenerateProduct(AutonomyModule autonomyModule);

    void OnPickUpProduct();
} 
