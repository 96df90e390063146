/*
 * Gives a scene object the slot machine's floating bubble and tap action. While enabled it listens
 * for the terrain-load-done event. Each time that event fires, the bubble is created
 * asynchronously if it does not exist yet and is then re-initialised. The bubble is hidden when
 * the object is destroyed in play mode, and a tap opens the slot machine window.
 */
using System;
using Dortario.Framework;
using ET;
using Dortario;
using UnityEngine;

public class SlotMachineClicker : MonoBehaviour, IClickable
{
    private ActSlotMachineBubble_AutoFollow bubble;

    private void OnEnable()
    {
        GameEntity.EventCtrl.AddListener("LoadTerrain_OnLoadDone", CreateBubble);
    }

    private void OnDisable()
    {
        GameEntity.EventCtrl.RemoveListener("LoadTerrain_OnLoadDone", CreateBubble);
    }
    
    private void OnDestroy()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        
        if (bubble != null && bubble.gameObject != null)
        {
            bubble.Hide();
        }
    }

    private void CreateBubble(BaseEventArgs args)
    {
        CreateBubbleAsync().Coroutine();
    }

    private async ETTask CreateBubbleAsync()
    {
        // Later load events reuse the existing bubble and only call Init again.
        if (bubble == null)
        {
            bubble = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<ActSlotMachineBubble_AutoFollow>(
                "Assets/ResBundles/Prefabs/AutoFollow/ActSlotMachineBubble.prefab", 
                gameObject.transform, 
                float.PositiveInfinity,
                GetBubbleOffset());
        }
        
        bubble.Init();
    }
    
    private Vector3 GetBubbleOffset()
    {
        // Terrain 107 places the bubble 1.7 units up and any other terrain 1.3; the Vector2
        // becomes a Vector3 with a z of zero.
        if (GameEntity.Terrain.CurrentTerrainId == 107)
        {
            return Vector2.up * 1.7f;
        }
        else
        {
            return Vector2.up * 1.3f;
        }
    }

    /// <summary>
    /// 点击老虎机
    /// </summary>
    public void OnClick()
    {
        GameEntity.SlotMachine.OpenWindow();
    }
}
