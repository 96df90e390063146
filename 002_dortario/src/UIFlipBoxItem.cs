/*
 * Drives one flip-box card. Its owner gives it a position index and a click callback, sets the
 * reward it hides, and plays its open or close animation. Clicking a closed card reports its index
 * to the callback. Opening marks the card open, so further clicks are ignored until ShowClose. A
 * prop id of 0 marks an empty card with no icon or text.
 */
using System;
using ET;
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;

/// <summary>
/// 	<para> 卡牌脚本</para>
/// </summary>
public class UIFlipBoxItem : UIElement
{
    //Just for code gen,Don't Change This!
    [UIViewBinding]
    uiUIFlipBoxItem ui;
    int index;
    Action<int> clickAction;
    bool IsOpen;
    public int propsId;
    public double awardCount;
    
    Image bg;
    protected override async ETTask OnAwake()
    {
        ui.GetComponent<Button>().onClick.AddListener(OnClick);
        bg = transform.GetComponent<Image>();
    }
    
    protected override void OnDestroy()
    {
        
    }

    public void InitData(int index,Action<int> clickAct)
    {
        this.index = index;
        this.clickAction = clickAct;
    }

    public void SetRewardData(int propId,double count)
    {
        // Zero means an empty card. Any other id goes through BasePropDetail.Create, and the id
        // and count it returns are kept instead of the raw arguments.
        if (propId == 0)
        {
            this.propsId = 0;
            awardCount = 0;
        }
        else
        {
            var data = BasePropDetail.Create(propId, count);
            this.propsId = data.AwardPropID;
            awardCount = data.AwardPropCount;
        }
        ui.rewardIcon.SetSpritePath(GetSpritePath());
        ui.awardText.text = propsId == 0 ? "" : "x"+UnitUtils.ConvertCurrencyFormat(awardCount,2,false);
        // Empty cards hide the icon through alpha instead of deactivating it.
        ui.rewardIcon.SetAlpha(propId == 0 ? 0 : 1);
    }
    
    public Vector3 GetStartPos()
    {
        return ui.transform.position;
    }
    public void ShowClose()
    {
        IsOpen = false;
        ui.cardSpine.Play("close",0);
    }
    public void ShowOpenAnim(bool isSelect)
    {
        IsOpen = true;
        // This local picks the animation suffix and shadows the card's position index: 01 for a
        // reward, 03 for an empty card.
        int index = 1;
        if (propsId == 0)
        {
            index = 3;
        }
        var track = ui.cardSpine.Play($"open_0{index}",0,false);
        // After the open animation finishes, the matching idle animation replaces it on the same
        // track.
        track.OnComplete((trackEntry )=>
        {
            ui.cardSpine.Play($"idle_0{index}",0);
        });
    }

    string GetSpritePath()
    {
        if (propsId == 0)
        {
            return "";
        }
        // Props without a currency type use their configured icon. Coin, diamond and shovel map to
        // fixed store sprites, and any other currency logs an error and gets no sprite.
        var currency = GamePropCfgHelper.GetPropCurrencyEnum(propsId);
        if(currency == CurrencyEnum.None)
        {
            return GamePropCfgHelper.GetPropsIconPath(propsId);
        }

        switch (currency)
        {
            case CurrencyEnum.Coin:
                return "Assets/GameMain/ArmyRes/UISpritesInAtlas/Store/Consumables/Img_Store_Coin1.png";
            case CurrencyEnum.Diamond:
                return "Assets/GameMain/ArmyRes/UISpritesInAtlas/Store/Consumables/Img_Store_Dimand2.png";
            case CurrencyEnum.Shovel:
                return "Assets/GameMain/ArmyRes/UISpritesInAtlas/Store/Consumables/Img_Store_Vigor.png";
        }
        
        Debug.LogError($"need  add  propId:{propsId}");
        return "";
    }
    
    /// <summary>
    /// 点击翻牌
    /// </summary>
    void OnClick()
    {
        if(IsOpen)
        {
            return;
        }
        clickAction?.Invoke(index);
    }
}
