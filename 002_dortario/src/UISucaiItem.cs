/*
 * Displays one customer row: its ID, its weight as text, a slider scaled to 0..1 against a given
 * maximum, and an enable toggle. User edits go back to the owner through callbacks tagged with
 * this row's id. SetData must run before InitView, because InitView divides by the maximum that
 * SetData stores.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UISucaiItem : MonoBehaviour
{
    public Image bg;
    public Text idText;
    public Image icon;
    public Text text;
    public Slider slider;
    public Toggle enableToggle;

    public int id { get; private set; }
    int sliderMaxVal;
    Action<int, int> OnSliderChange;
    Action<int, bool> OnToggleChange;
    private void Awake()
    {
        slider.onValueChanged.AddListener(OnSlider);
        enableToggle.onValueChanged.AddListener(OnToggle);
    }

    public void SetData(int id, int sliderMaxVal, Action<int, int> sliderChange, Action<int, bool> toggleChange)
    {
        this.id = id;
        this.sliderMaxVal = sliderMaxVal;
        OnSliderChange += sliderChange;
        OnToggleChange = toggleChange;
        idText.text = string.Format("id:{0}", id);
        slider.minValue = 0;
        slider.maxValue = 1;
    }
    public void InitView(int privorty, bool enable)
    {
        text.text = privorty.ToString();
        // Weight is turned into a slider fraction; for example, 30 with a maximum of 60 gives 0.5.
        slider.value = privorty * 1f / sliderMaxVal;
        enableToggle.isOn = enable;
        bg.color = new Color(1, 1, 1, enable ? 1 : 0.6f);
    }

    public void OnToggle(bool b)
    {
        OnToggleChange?.Invoke(id, enableToggle.isOn);
    }

    public void OnSlider(float f)
    {
        // Converts the fraction back to a weight and truncates it. For example, 0.5 × 60 gives 30,
        // while 0.99 × 10 gives 9.
        OnSliderChange?.Invoke(id, (int)(slider.value * sliderMaxVal));
    }
}
