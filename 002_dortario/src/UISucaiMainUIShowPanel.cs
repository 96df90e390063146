/*
 * Panel with seven screen-position toggles, an all-toggle and a close button. It starts hidden
 * and, like the customer view, hides by moving to x = 2000. Every position toggle shares one
 * handler, which calls UpdateView and looks up the open MainWindow through GameEntity.UICtrl.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISucaiMainUIShowPanel : MonoBehaviour
{
    public Toggle allToggle;
    public Button closeBtn;
    public Toggle topMidToggle;
    //上左
    public Toggle topLeftToggle;
    //上右
    public Toggle topRightToggle;
    //中左
    public Toggle midLeftToggle;
    //中右
    public Toggle midRightToggle;
    //下左
    public Toggle btmLeftToggle;
    //下右
    public Toggle btmRightToggle;
    void Awake()
    {
        // The seven position toggles share OnToggle, so the handler cannot tell which of them
        // changed.
        foreach (var item in new Toggle[] { 
            topMidToggle, 
            topLeftToggle, 
            topRightToggle, 
            midLeftToggle, 
            midRightToggle, 
            btmLeftToggle, 
            btmRightToggle })
        {
            item.onValueChanged.AddListener(OnToggle);
        }
        allToggle.onValueChanged.AddListener(OnToggleAll);

        closeBtn.onClick.AddListener(() =>
        {
            Show(false);
        });
        Show(false);
    }

    public void Show(bool isshow)
    {
       // Show(true) puts the panel at x = 0, and Show(false) moves it off to x = 2000.
       transform.SetLocalPositionX(isshow == true ? 0 : 2000);
    }

    void OnToggleAll(bool b)
    {
        bool isOn = allToggle.isOn;
        var view = GameEntity.UICtrl.GetOpenWindow<MainWindow>();
    }

    void OnToggle(bool b)
    {
        // type is always 0 here, whichever toggle fired.
        int type = 0;
        UpdateView(type);

        var view = GameEntity.UICtrl.GetOpenWindow<MainWindow>();
    }

    void UpdateView(int type) 
    {
    }
}
