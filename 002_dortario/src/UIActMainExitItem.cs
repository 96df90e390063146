/*
 * A button item that only opens the activity terrain entry window when clicked; it wires its
 * listener in OnAwake and keeps no state.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Spine;
using Spine.Unity;
using ET;
using DG.Tweening;

//Auto Generate
public class UIActMainExitItem : UIElement
{
	[UIViewBinding]
	private uiUIActMainExitItem ui;
	
	protected override async ETTask OnAwake()
	{
		ui.Btn.AddListener(OnClick);
    }

    protected override void OnDestroy()
	{
    }
    
    private void OnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIActivityTerrainEntryWindow>();
    }
}
