/*
 * One player row on the arena battle result screen, holding the avatar, the name, the score with
 * its change and a win or loss label.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class ArenaBattleResultPlayerItem : UIElement
{
     [UIViewBinding]
     private uiArenaBattleResultPlayerItem ui;
     private ActivityRankData _rankData;
     private CommonPlayerItem _player = new CommonPlayerItem();
     protected override async ET.ETTask OnAwake()
     {
          _player.Awake(transform.Find("#bg/#CommonPlayerItem#").gameObject).Coroutine();
          ui.img_score_Image.SetSpritePath(ArenaCfgHelper.Const.ArenaScoreIconPath);
     }

     protected override void OnDestroy()
     {
          _player.Destroy();
     }

     public void UpdateInfo(ActivityRankData data,double scoreChange ,bool isAdd)
     {
          _rankData = data;
          _player.UpdateInfo(_rankData);
          ui.txt_name.text = _rankData.Name;
          string operatorStr = isAdd == true ? "+" : "-";
          // The score is truncated and the change rounded, with the sign taken from isAdd rather
          // than from scoreChange; score 1520.7, change 12.6 and isAdd true give 1520(+13).
          ui.txt_score_MyText.text = $"{(int)data.Score}({operatorStr}{Mathf.RoundToInt((float)scoreChange)})";
          ui.txt_result.SetTextID(isAdd?"UIArenaBattleVictoryWindow_1":"UIArenaBattleVictoryWindow_2");
     }
}
