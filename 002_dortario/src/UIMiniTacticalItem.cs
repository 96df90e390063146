/*
 * Shows one equipped-tactical slot. InitView stores the slot index, and UpdateUI asks the tactical
 * data whether anything is dressed at that index. A filled slot shows its quality background and
 * icon at full colour and normal scale. An empty slot shows fixed placeholder sprites with
 * brownish tints and a 0.8 scale. Each path sets colour and scale itself, so redrawing a slot that
 * changes between filled and empty leaves no leftover tint or scale.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class UIMiniTacticalItem : UIElement
{
    [UIViewBinding]
    uiUIMiniTacticalItem ui;
    public int Index { get; private set; }
    private TacticalInfo tacInfo;
    protected override async ETTask OnAwake()
    {
    }
    protected override void OnDestroy()
    {
    }
    public void InitView(int index)
    {
        this.Index = index;
    }

    public void UpdateUI()
    {
        if (GameEntity.DataCtrl.Tactical.TryGetDressedTacticalByIndex(Index, out int tacId))
        {
            this.tacInfo = GameEntity.DataCtrl.Tactical.GetTacticalInfoById(tacId);
            DrawHasTacUI();
        }
        else
        {
            DrawNoTacUI();
        }
    }

    void DrawHasTacUI()
    {
        // An unknown tactical ID returns here, leaving whatever sprites the slot showed before.
        Data_Tactical cfg = TacticalCfgHelper.GetTacticalCfg(this.tacInfo.TacticalId);
        if (cfg == null)
        {
            return;
        }
        string bgPath = EquipQualityCfgHelper.GetQualityTacBgPath(cfg.Quality);
        ImageExtention.SetSpritePath(this.ui.imgBg, bgPath);
        // Plain white removes the tint the empty state may have left on the same image.
        this.ui.imgBg.SetColor(new Color(1f, 1f, 1f, 1f));
        ImageExtention.SetSpritePath(this.ui.imgTactical, cfg.IconPath);
        this.ui.imgTactical.SetColor(new Color(1f, 1f, 1f, 1f));
        // Resets the 0.8 scale the empty state sets.
        this.ui.imgTactical.transform.localScale = new Vector2(1, 1);
    }
    void DrawNoTacUI()
    {
        string bgPath = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Explore/Common/Img_ItemBox0_2.png";
        ImageExtention.SetSpritePath(this.ui.imgBg, bgPath);
        // Tint from 0–255 RGB (189, 171, 136) divided by 255 into Unity's 0–1 colour range.
        this.ui.imgBg.SetColor(new Color(189f / 255f, 171f / 255f, 136f / 255f, 1f));

        string tacPath = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Explore/Common/Icon_Equip8.png";
        ImageExtention.SetSpritePath(this.ui.imgTactical, tacPath);
        this.ui.imgTactical.SetColor(new Color(164f / 255f, 146f / 255f, 113f / 255f, 1f));
        ImageExtension.ResetSize(this.ui.imgTactical, new Vector2(0.8f, 0.8f));
        this.ui.imgTactical.transform.localScale = new Vector2(0.8f, 0.8f);
    }
}
