/*
 * Shows the milestone name of the current activity terrain. On awake it looks up that terrain's
 * config and sets the text key the config names, and it does not refresh after that.
 */
using Dortario.Framework;
using Dortario.PB;

public class ActMilestoneName:UIElement
{
    [UIViewBinding]
    uiActMilestoneName ui;
    protected override async ET.ETTask OnAwake()
    {
        updateMilestoneName();

    }

    protected override void OnDestroy()
    {
    }

    void updateMilestoneName()
    {
        Data_ActivityTerrain data = ActivityTerrainCfgHelper.GetActivityTerrainCfg(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
        ui.txtMilestoneName.SetTextID(data.MilestoneName);
    }


}
