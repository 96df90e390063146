/*
 * Instantiates the UISucai prefab under the UI canvas on the first event and toggles its
 * visibility; later events return at once.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

[EventCommand("Event_ShowUISucai")]
class ShowUISucaiCommand:BaseCommand
{
	private bool isInit = false;
	protected override void Run(BaseEventArgs args)
	{
		if (isInit)
		{
			return;
		}
		
		// The flag is set before the async load, so a repeat event during loading creates no
		// second instance.
		isInit = true;
		var parentTrans = GameEntity.UICtrl.UICanvas.transform;
		LoadUISucai().Coroutine();
		 async ETTask LoadUISucai()
		{
			var obj = await GameEntity.LoaderCtrl.InstantiateGameObject("Assets/ResBundles/Prefabs/UI/UISucai.prefab", parentTrans);
			obj.transform.localPosition = Vector3.zero;
			obj.transform.name = "UISucai";
			parentTrans.Find("UISucai").GetComponent<UISucai>()?.ShowOrHiddenUI();
		}
	}
}
