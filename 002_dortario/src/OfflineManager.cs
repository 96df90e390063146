/*
 * Pooled clickable offline manager shown either as a closed box or as an idling NPC. A
 * first-unlock instance shows the box; the first click plays its open animation, then swaps to the
 * NPC with a smoke effect. Later clicks open the info window with the manager id and position.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
using Dortario.Framework;
using ET;


// 离线管理人员
public class OfflineManager : GameObjectPoolItem, IClickable
{
    SkeletonAnimation m_spineNpc;
    SkeletonAnimation m_spineBox;
    int m_managerId;
    bool m_isFirstUnlock;
    protected override void OnBeginUse()
    {
        m_spineNpc = transform.Find("spineNpc").GetComponent<SkeletonAnimation>();
        m_spineBox = transform.Find("spineBox").GetComponent<SkeletonAnimation>();
    }

    public void OnShow(Vector3 spawnPosition,int managerId,bool isFirstUnlock=false)
    {
        transform.position = spawnPosition;
        m_managerId = managerId;
        m_isFirstUnlock = isFirstUnlock;
        m_spineNpc.gameObject.SetActive(!isFirstUnlock);
        m_spineBox.gameObject.SetActive(isFirstUnlock);
        playBoxSpine();
        playNpcSpine();
    }

    void playBoxSpine()
    {
        m_spineBox.Play("start", 0, true);
    }

    void playNpcSpine()
    {
        loopPlayIdleSpine().Coroutine();
    }


    async ETTask loopPlayIdleSpine()
    {
        var terrainId = GameEntity.Terrain.CurrentTerrainId;
        m_spineNpc.Play("idle", 0, true);
        // Integer Random.Range excludes its maximum, so idle lasts 3, 4 or 5 whole seconds.
        await new WaitForSeconds(Random.Range(3, 6));
        // The loop stops when the terrain changed or the object was destroyed during the wait;
        // otherwise one of two actions plays and its completion restarts the loop.
        if (terrainId == GameEntity.Terrain.CurrentTerrainId && this != null)
        {
            var animName = Random.value > 0.5f ? "action_01" : "action_02";
            m_spineNpc.Play(animName, 0, false).OnComplete(t => { loopPlayIdleSpine().Coroutine(); });
        }
    }

    public void OnClick()
    {
        if (m_isFirstUnlock)
        {
            m_spineBox.Play("open", 0, false).OnComplete(t =>
            {
                m_isFirstUnlock = false;
                m_spineNpc.gameObject.SetActive(!m_isFirstUnlock);
                m_spineBox.gameObject.SetActive(m_isFirstUnlock);
                GameEntity.EffectCtrl.Play(EffectEnum.Smoke_2, transform.position);
            });
        }
        else
        {
            GameEntity.UICtrl.OpenWindow<UIShowOfflineManagerInfoWindow>((win) => {   win.InitView(m_managerId,transform.position); });
        }
    }
}
