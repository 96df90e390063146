/*
 * Builds a row of UISimpleRewardItem elements under its own transform from a reward list. Elements
 * are created one at a time, so their order follows the list. They are destroyed on re-init and
 * when this element is destroyed.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;

/// <summary>
/// 两个一组的通用奖励Item (必须有偶数个展示)
/// </summary>
public class UICommonRewardPairItem : UIElement
{
    [UIViewBinding]
    private uiUICommonRewardPairItem ui;
    protected override async ETTask OnAwake()
    {
    }
    List<UISimpleRewardItem> objList = new List<UISimpleRewardItem>();

    protected override void OnDestroy()
    {
        ClearItem();
    }

    /// <param name="rewardList">必须要偶数个对象</param>
    public async ETTask Init(List<BaseRewardItem> rewardList)
    {
        // Calling Init again first destroys the elements from the previous call.
        ClearItem();
        for (int i = 0; i < rewardList.Count; i++)
        {
            UISimpleRewardItem uiSimpleRewardItem = await GameEntity.UICtrl.CreateElement<UISimpleRewardItem>(this.transform,"Assets/ResBundles/Prefabs/UI/Common/UISimpleRewardItem.prefab");
            uiSimpleRewardItem.Init(rewardList[i]);
            objList.Add(uiSimpleRewardItem);
        }
    }

    private void ClearItem()
    {
        foreach (var uiSimpleRewardItem in objList)
        {
            uiSimpleRewardItem.Destroy();
        }
        objList.Clear();
    }
}
public class uiUICommonRewardPairItem : UnityEngine.MonoBehaviour
{

	void Awake()
	{
	}
}
