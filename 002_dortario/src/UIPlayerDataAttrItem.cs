/*
 * One attribute row in the player data window. Init stores which attribute the row shows. The
 * btnDes press opens the description bubble for that attribute and passes this row's transform,
 * which the bubble uses for placement.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

   public class UIPlayerDataAttrItem : UIElement
   {
       [UIViewBinding] private uiUIPlayerDataAttrItem ui;
       private BattleAttributeEnum attributeEnum;
       protected override async  ETTask OnAwake()
       {
            ui.btnDes.AddListener(ShowAttributeDes);
       }
        
       protected override void OnDestroy()
       {
            
       }

    public void Init(BattleAttributeEnum newenum)
    {
        attributeEnum = newenum;
    }
    private void ShowAttributeDes()
    {
        // transform must be a RectTransform, because the bubble window casts it to one to read its
        // height.
        GameEntity.TipCtrl.ShowPlayerAttrInfoBubbleWindow(attributeEnum, transform);
    }
}
