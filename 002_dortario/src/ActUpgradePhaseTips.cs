/*
 * Shows the phase-upgrade tip. Awake fills nothing in, so the text stays as authored until a
 * caller invokes UpdataUpgradePhaseTips.
 */
using Dortario.Framework;
using Dortario.PB;


public class ActUpgradePhaseTips : UIElement
{
    [UIViewBinding]
    private uiActUpgradePhaseTips ui;
   
    protected override async ET.ETTask OnAwake()
    {
        
        
    }

  

    protected override void OnDestroy()
    {
    }

    public void UpdataUpgradePhaseTips()
    {
        int curPhase = GameEntity.ActivityTerrain.GetCurPhase();
        Data_ActivityTerrain data = ActivityTerrainCfgHelper.GetActivityTerrainCfg(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
        // The terrain config supplies the text key, and the current phase number is its argument.
        ui.txtUpgradePhaseTips.SetTextID(data.UpgradePhaseTips,curPhase);
    }
    
}
