/*
 * Shows a price on a button and greys out the button and its outlined cost text when the player's
 * balance of the chosen currency is below that price. The display refreshes whenever Cost is set
 * and whenever the currency-change event fires. The listener is added in Awake and removed in
 * OnDestroy.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 消耗按钮
/// </summary>
[RequireComponent(typeof(Button))]
public class CostButton : MonoBehaviour
{
    [SerializeField] private Image m_CurrencyIcon;   //货币图标
    [SerializeField] private Text m_Cost_text;       //消耗文本
    private Text2DOutline costText2DOutLine;
    [SerializeField] private CurrencyEnum m_CurrencyType;     //当前按钮所代表的货币种类

    public int DeviceId { get; set; }  //记录物品id
    public Button Btn { get; private set; }

    private double m_Cost;      //消耗数量

    public double Cost
    {
        get { return m_Cost; }

        set
        {
            m_Cost = value;
            UpdateDisplay(null);
        }
    }

    private void Awake()
    {
        Btn = GetComponent<Button>();
        // m_Cost_text must be assigned before Awake, because its outline component is fetched here
        // once.
        costText2DOutLine = m_Cost_text.GetComponent<Text2DOutline>();
        GameEntity.EventCtrl.AddListener("Event_Currency_Change", UpdateDisplay);
    }


    void OnDestroy()
    {
        GameEntity.EventCtrl.RemoveListener("Event_Currency_Change", UpdateDisplay);
    }

    void UpdateDisplay(Dortario.Framework.BaseEventArgs baseEventArgs)
    {
        bool isMeets;
        switch (m_CurrencyType)
        {
            // A currency type of None, or any value other than Coin or Diamond, throws, so
            // m_CurrencyType must be set to one of those two.
            case CurrencyEnum.None:
            default:
                throw new ArgumentOutOfRangeException();
            case CurrencyEnum.Coin:
                isMeets = 
                    GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Coin, true) >= m_Cost;
                break;
            case CurrencyEnum.Diamond:
                isMeets =
                    GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Diamond, true) >= m_Cost;
                break;
        }

        if (!isMeets)
        {
            UIHelper.SetBtnToColor(Btn, ButtonColor.Gray);
            UIHelper.SetText2DOutlineColorGray(costText2DOutLine);
        }
        else
        {
            UIHelper.ResetBtnColor(Btn);
            UIHelper.ResetText2DOutlineColor(costText2DOutLine);
        }
        m_Cost_text.SetCurrencyCountText(m_Cost);
        // Forces the parent layout to rebuild now, so a change in the text's width shows up in the
        // same frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(m_Cost_text.transform.parent as RectTransform);
    }
}
