/*
 * One selectable save-slot entry. It labels itself by type, shows a save time and a nested
 * AccountArchiveItem summary, and reports its type through a click callback so the owner can tell
 * the slots apart and mark one with SetSetSelect.
 */
using Dortario.Framework;
using Dortario.PB;
using System;
using ET;
using UnityEngine;
using UnityEngine.UI;

public class ArchiveSelectItem : UIElement
{
    [UIViewBinding]
    private uiArchiveSelectItem ui;
    private Button _btn = null;
    private Action<int> _clickAction;
    private int _type;
    private AccountArchiveItem _archiveItem = new AccountArchiveItem();

    public ArchiveSelectItem(GameObject go,int type,Action<int> clickAction)
    {
        _type = type;
        // Both fields are set before Awake runs, so OnAwake can already read _type for the label.
        _clickAction = clickAction;
        Awake(go).Coroutine();
    }
    
    protected override async ETTask OnAwake()
    {
        _btn = transform.GetComponent<Button>();
        _btn.onClick.AddListener(OnClickSelf);
        _archiveItem.Awake(transform.Find("#AccountArchiveItem#").gameObject).Coroutine();
        // Type 1 uses Account_4, and every other type uses Account_5.
        ui.txt_archive.SetTextID(_type==1?"Account_4":"Account_5");
    }
    protected override void OnDestroy()
    {
    }

    //保存的时间前缀文本 和时间
    public void UpdateInfo(UserUpdateData data, ulong saveTime)
    {
        // Prefix is fetched with Language.Default and wrapped in a rich-text colour tag, so the text
        // component needs rich text enabled.
        string localStr = "<color=#DCD5BC>" + GameEntity.LanguageCtrl.GetById("Account_10", Language.Default) + "</color>";
        ui.txt_saveTime.text = localStr + "   " + TimeFormatUtils.ToStringFullDate(saveTime);
        // Type 0 shows the passed data; any other type ignores data and calls UpdateCurInfo
        // instead.
        if (_type==0)
        {
            _archiveItem.UpdateInfoByUserUpdateData(data);
        }
        else
        {
            _archiveItem.UpdateCurInfo();
        }
    }

    public void SetSetSelect(bool select)
    {
        ui.obj_select.SetActive(select);
    }
    
    private void OnClickSelf()
    {
        _clickAction?.Invoke(_type);
    }
}
