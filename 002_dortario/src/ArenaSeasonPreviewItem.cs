/*
 * Shows one arena season preview card with its localized name and background, marking it as
 * current when its season id equals Arena.ArenaSeasonId.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.ArenaSeasonPreviewItem)]
public class ArenaSeasonPreviewItem : UIWindow{
    [UIViewBinding]
    uiArenaSeasonPreviewItem ui;

    private Image _img_bg;
    
    protected override async ETTask OnAwake(){
        // The background Image sits on the root object itself.
        _img_bg = transform.GetComponent<Image>();
    }

    protected override void OnDestroy(){
    }

    public void UpdateInfo(Data_Arena data) {
        ui.txt_name.SetTextID(data.Name);
        _img_bg.SetSpritePath(data.PreviewBgPath);

        ui.obj_cur.SetActive(data.SeasonId == GameEntity.Arena.ArenaSeasonId);
    }
}
