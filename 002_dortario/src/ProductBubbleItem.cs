/*
 * Drives a product order bubble that switches back and forth between an order view and an anger
 * emoji while it is shown. OnShow fills in the icon, count and bubble style, marks the item active
 * and resets it to the order state. The owner must call OnUpdate every frame for the timer to
 * advance. Setting State swaps which child image is visible, and UpdateRemainingAmount restarts
 * the cycle. Bubbles of the Usage device type never leave the order view.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class ProductBubbleItem : UIElement
{
    [UIViewBinding]
    private uiProductBubbleItem ui;

    /// <summary>
    /// Stored by OnShow; when it is Usage, OnUpdate returns before touching the timer.
    /// </summary>
    private DeviceType type;

    private bool isActive;

    /// <summary>
    /// Seconds spent in the current state; it is cleared on each timed state change and by
    /// ResetData.
    /// </summary>
    private float timer = 0;

    private const float orderDuration = 30f;
    
    private const float angerDuration = 3f;

    public enum OrderStateEnum
    {
        ShowOrder,
        ShowAnger,
    }
    
    private OrderStateEnum state;

    public OrderStateEnum State
    {
        get
        {
            return state;
        }
        set
        {
            // Assigning the current value does nothing, so child visibility and the anger sprite
            // are only touched on a real transition.
            if (value == state)
            {
                return;
            }
            state = value;
            if (state == OrderStateEnum.ShowOrder)
            {
                ShowOrderBubble();
                return;
            }   
            ShowAnger();
        }
    }

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void OnShow(DeviceType type, string iconPath, int rndNum, bool isOrderBubble)
    {
        this.type = type;
        ui.ProductIcon.SetSpritePath(iconPath);
        // On activity terrain the count is hidden, but its text is still written below.
        ui.Num.SetActive(!GameEntity.Terrain.IsActivityTerrain);
        ui.Num.text = rndNum.ToString();
        ui.Order.SetSpritePath(isOrderBubble? "Assets/GameMain/ArmyRes/UISpritesInAtlas/MainWindow/Img_Main_Bubble02.png":"Assets/GameMain/ArmyRes/UISpritesInAtlas/MainWindow/Img_Main_Bubble.png");
        ui.OrderTag.SetActive(isOrderBubble);
        isActive = true;
        // Starts the bubble over from the order state with a zero timer.
        ResetData();
    }

    private void ResetData()
    {
        timer = 0;
        State = OrderStateEnum.ShowOrder;
    }

    public void OnUpdate()
    {
        if (!isActive)
        {
            return;
        }
        if (type == DeviceType.Usage)
        {
            return;
        }
        // Example: after 30 s in ShowOrder the bubble shows anger for 3 s, then returns to the
        // order view, which gives a 33 s loop.
        timer += Time.deltaTime;
        if (State == OrderStateEnum.ShowOrder)
        {
            if (timer > orderDuration)
            {
                State = OrderStateEnum.ShowAnger;
                timer = 0;
            }
            return;
        }
        if (timer > angerDuration)
        {
            State = OrderStateEnum.ShowOrder;
            timer = 0;
        }
    }

    public void OnHide()
    {
        isActive = false;
    }
    
    private void ShowOrderBubble()
    {
        ui.Order.gameObject.SetActive(true);
        ui.Anger.gameObject.SetActive(false);
    }

    private void ShowAnger()
    {
        // Picks one of two mood sprites by whether a random integer is even or odd.
        var path = RandomUtils.GetRandomInt() % 2 == 0 ? "Assets/ResBundles/UITextures/Emoji/Icon_Main_Mood1.png" : "Assets/ResBundles/UITextures/Emoji/Icon_Main_Mood2.png";
        ui.Anger.SetSpritePath(path);
        ui.Order.gameObject.SetActive(false);
        ui.Anger.gameObject.SetActive(true);
    }

    public void UpdateRemainingAmount(int count)
    {
        ui.Num.text = count.ToString();
        ResetData();
    }

    public void UpdateIcon(string iconPath)
    {
        ui.ProductIcon.SetSpritePath(iconPath);
    }
}
