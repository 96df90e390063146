/*
 * A pooled raw-material sprite that flies in an arc. OnShow launches it toward the entry point
 * given by the production module and can schedule a callback for landing. OnShowForProcessing
 * flies it twice as long on the FX layer while growing in, hides it through the raw-material
 * manager on arrival and lets the caller await that moment.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using DG.Tweening;
using System;
using Dortario.PB;

public class Rawmaterial : GameObjectPoolItem
{
    //动画
    private Sequence m_Anim;

    //资源相关
    //缓存的组件
    private SpriteRenderer m_SpriteRenderer;

    protected override void OnBeginUse()
    {
        base.OnBeginUse();
        m_SpriteRenderer = GetComponentInChildren<SpriteRenderer>();
    }

    public void OnShow(Vector3 spawnPosition, ProductionModule productionModule,Action onFlied = null)
    {
        // Child 0 is reset to full size, since a processing flight scales it up from zero.
        transform.GetChild(0).localScale = Vector3.one;
        
        //采集时的图片为原材料效果
        transform.position = spawnPosition;
        m_SpriteRenderer.sortingLayerName = "Character";
        
        Vector2 targetPosition = productionModule.RawmaterialEntry(this);
        float duration = NormalCfgHelper.Data.FlyAnimtionDuration;
        // The entry point from RawmaterialEntry is flown to as a local position.
        FlyTo(targetPosition,duration,true,sortingOrder:-1);

        if (onFlied != null)
        {
            // The timer id combines hash code and ItemID so items don't share one; the callback
            // fires once after the flight time.
            GameEntity.TimerCtrl.AddTimer($"{GetHashCode()}{ItemID}",duration,1,
                onFlied.Invoke);
        }
    }

    public async ETTask OnShowForProcessing(Vector3 spawnPosition, Vector3 targetPosition)
    {
        transform.position = spawnPosition;
        m_SpriteRenderer.sortingLayerName = "FX";
        float duration = NormalCfgHelper.Data.FlyAnimtionDuration * 2;
        FlyTo(targetPosition,duration,withScale:true,sortingOrder:1);

        string uniqueId = $"{GetHashCode()}{ItemID}";
        GameEntity.TimerCtrl.AddTimer(uniqueId,duration, 1,() => GameEntity.Rawmaterial.HideRawmaterial(this));
        
        await new WaitForSeconds(duration);
    }

    private void Update()
    {
        // Root scale and rotation are forced back every frame, so visible scaling must go through
        // child 0.
        if (transform.localScale != Vector3.one)
        {
            transform.localScale = Vector3.one;
        }
        if (transform.localEulerAngles != Vector3.zero)
        {
            transform.localEulerAngles = Vector3.zero;
        }
    }

    protected override void OnEndUse()
    {
        transform.SetParent(GameEntity.GameObjectPool.transform);
        base.OnEndUse();
    }

    public void FlyTo(Vector2 pos,float duration,bool isLocal = false,bool withScale = false,int sortingOrder = 0)
    {
        m_SpriteRenderer.sortingOrder = sortingOrder;
        
        if(m_Anim!=null){
            // A running flight is killed first so two tweens never drive the transform at once.
            m_Anim.Kill();
            m_Anim = null;
        }
        
        if(m_Anim==null)
            m_Anim=DOTween.Sequence();

        // Start, a midpoint lifted by 0.5 and the target form a Catmull-Rom arc; from (0,0) to
        // (2,0) the middle point is (1,0.5).
        Vector3[] paths = new Vector3[]{
            isLocal?transform.localPosition : transform.position,
            Vector2.Lerp(isLocal?transform.localPosition : transform.position,pos,0.5f)+Vector2.up*0.5f,
            pos
        };

        m_Anim.Append(!isLocal? 
            transform.DOPath(paths,duration,PathType.CatmullRom).SetEase(Ease.Linear) :
            transform.DOLocalPath(paths,duration,PathType.CatmullRom).SetEase(Ease.Linear));

        if (withScale)
        {
            m_Anim.Join(transform.GetChild(0).DOScale(Vector3.one,duration*0.5f).ChangeStartValue(Vector3.zero));
        }

        m_Anim.SetAutoKill();
        m_Anim.Play();
    }
}
