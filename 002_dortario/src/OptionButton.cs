/*
 * Wraps a button transform as one option: a click passes its fixed option type to the callback,
 * and SetSelect turns on exactly one of the selected and unselected children.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

internal class OptionButton
{
    private GameObject _obj_select;
    private GameObject _obj_unselect;

    private Transform _tf;
    private Button _btn;
    
    private int _optionType;
    
    private Action<int> _clickAction;
    
    /// <summary>
    /// Both obj_select and obj_unselect must exist as direct children; if either is missing, Find
    /// returns null and the constructor throws.
    /// </summary>
    public OptionButton(Transform tf, int optionType, Action<int> clickAction)
    {
        _tf = tf;
        _optionType = optionType;
        _clickAction = clickAction;
        _btn = _tf.GetComponent<Button>();
        _obj_select = _tf.Find("obj_select").gameObject;
        _obj_unselect = _tf.Find("obj_unselect").gameObject;
        _btn.onClick.AddListener(OnClick);
    }

    public void SetSelect(bool select)
    {
        _obj_select.SetActive(select);
        _obj_unselect.SetActive(!select);
    }
    
    private void OnClick()
    {
        _clickAction?.Invoke(_optionType);
    }
}
