using ET;
using Dortario.Framework;
using UnityEngine;

public class EffectCtrl : BaseCtrl
{
    private float tipTick;

    /// <summary>
    /// UI effects live under the top UI group; world effects under this controller.
    /// </summary>
    public Transform Root(bool isUIFx)
    {
        return isUIFx ? GameEntity.UICtrl.GetGroupNode(UIGroupEnum.Effect) : transform;
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    /// <param name="effectID">特效id</param>
    /// <param name="worldPos">世界坐标</param>
    /// <param name="scale">缩放 default-Vector3.one</param>
    /// <param name="eulerAngle">旋转角度 default-Vector3.zero</param>
    /// <param name="rootNode">特效父节点 default-CtrlManager.EffectCtrl.transform</param>
    /// <param name="isOptimize">是否优化播放过程（优化后可播放多个同种特效并相互遮挡，特效存在一定规律性 ）</param>
    /// <param name="time">特效播放时间 default-根据配置共享播放时间</param>
    public void Play(EffectEnum effectID, Vector3 worldPos, Vector3 scale = new(), Vector3 eulerAngle = new(),
        Transform rootNode = null, bool isOptimize = true, float time = 0)
    {
        PlayAsync<EffectController>(effectID, worldPos, scale, eulerAngle, null, rootNode, isOptimize, time)
            .Coroutine();
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    /// <param name="effectID">特效id</param>
    /// <param name="worldPos">世界坐标</param>
    /// <param name="paramsArray">参数</param>
    /// <param name="scale"></param>
    /// <param name="eulerAngle"></param>
    /// <param name="rootNode">特效父节点</param>
    /// <param name="isOptimize">是否优化播放过程（优化后可播放多个同种特效并相互遮挡，特效存在一定规律性 ）</param>
    /// <param name="time">特效播放时间 default-根据配置共享播放时间</param>
    public void Play<T>(EffectEnum effectID, Vector3 worldPos, object[] paramsArray = null, Vector3 scale = new(),
        Vector3 eulerAngle = new(), Transform rootNode = null, bool isOptimize = true, float time = 0)
        where T : EffectController
    {
        PlayAsync<T>(effectID, worldPos, scale, eulerAngle, paramsArray, rootNode,
            isOptimize, time).Coroutine();
    }

    /// <summary>
    /// With default arguments, scale is a zero vector, so the effect is invisible unless a scale is
    /// given.
    /// </summary>
    public async ETTask<T> PlayAsync<T>(EffectEnum effectID, Vector3 worldPos, Vector3 scale = new(),
        Vector3 eulerAngle = new(), object[] paramsArray = null,
        Transform rootNode = null, bool isOptimize = true, float time = 0) where T : EffectController
    {
        Data_EffectRes effectRes = EffectCfgHelper.GetCfgByID(effectID);
        // Throws if effectID has no row in the effect table, since effectRes is then used without
        // a check. The pooled object goes straight under the given node or the effect root.
        T _T = (await GameEntity.GameObjectPool.Show(effectRes.Res, rootNode ?? Root(effectRes.IsUIFx))).GetComponent<T>();

        //设置特效持续时间
        _T.Play(time == 0 ? effectRes.Time : time, effectRes.IsUIFx, worldPos, scale,
            eulerAngle);

        //传递参数
        _T.OnShow(paramsArray);

        await ETTask.CompletedTask;

        return _T;
    }
}
