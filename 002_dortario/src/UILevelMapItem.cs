/*
 * Fills the current chapter's map icons from terrain config and refreshes whenever a terrain
 * finishes loading.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UILevelMapItem : UIElement
{
    [UIViewBinding]
    private uiUILevelMapItem ui;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void RefreshUI()
    {
        var terrainData = GameEntity.DataCtrl.TerrainData;
        var currChapter = terrainData.CurrChapter;
        var currTerrainIds = TerrainCfgHelper.GetTerrainsByChapter(currChapter);
        int currScene = terrainData.CurrentScene;

        // The i-th terrain id of the chapter drives the i-th child of MapIconGroup, so the group
        // needs at least as many children as the chapter has terrains; null configs leave their
        // child untouched.
        for (int i = 0; i < currTerrainIds.Count; i++)
        {
            var child = ui.MapIconGroup.GetChild(i);
            var terrainCfg = TerrainCfgHelper.GetTerrainCfg(currTerrainIds[i]);
            if (terrainCfg != null)
            {
                var mapImage = child.GetComponent<Image>();
                var mapName = child.Find("NameBg/Name").GetComponent<Text>();
                // The mask is shown on every terrain whose id is at or below the current scene:
                // with ids 101, 102, 103 and scene 102, the first two are masked, and the Tip
                // moves to the second child's TipNode.
                child.Find("Mask").gameObject.SetActive(currTerrainIds[i] <= currScene);

                mapImage.SetSpritePath(terrainCfg.MapIconPath);
                // The label is chapter, dash, 1-based index, followed directly by the localized
                // name, such as "3-1" and then the name for chapter 3's first terrain.
                mapName.SetText($"{currChapter}-{i + 1}{GameEntity.LanguageCtrl.GetById(terrainCfg.Name)}");
                if (currTerrainIds[i] == currScene)
                {
                    var tipNode = child.Find("TipNode");
                    ui.Tip.transform.position = tipNode.position;
                }
            }
        }
    }

    [EventBinding(GameEventDefines.LoadTerrain_OnLoadDone)]
    private void OnTerrainLoadDone(BaseEventArgs args)
    {
        RefreshUI();
    }
}
