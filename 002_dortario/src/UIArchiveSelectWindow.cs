/*
 * Lets the player choose between the data on this device and an older save passed in as args[0] (a
 * UserChooseData), then reports the choice to the server. Key 1 maps to the current data in item1
 * and key 0 to the old save in item2. _selectType holds the chosen key and is reset to 1 on every
 * show. Confirming sends RequestChooseUser. Picking the old save restarts the app; keeping the
 * current one shows a tip, sets the account's Google binding to true and closes the window.
 */
using ET;
using Dortario;
using Dortario.Framework;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Dortario.PB;

[UIWindowConfigBinding(88)]
public class UIArchiveSelectWindow:UIWindow
{
    #region Generated Code

    [UIViewBinding]
    private uiUIArchiveSelectWindow ui;

    #endregion

    private Dictionary<int, ArchiveSelectItem> _archiveSelectItemMap = new Dictionary<int, ArchiveSelectItem>();
    /// <summary>
    /// -1 means nothing is chosen, and OnClickConfirm ignores clicks in that state.
    /// </summary>
    private int _selectType = -1;
    private UserChooseData _oldUserData;

    protected override async ETTask OnAwake()
    {
        _archiveSelectItemMap[1] = new ArchiveSelectItem(transform.Find("#bg/#item1#").gameObject,1,OnSelectArchiveItem);
        _archiveSelectItemMap[0] = new ArchiveSelectItem(transform.Find("#bg/#item2#").gameObject,0,OnSelectArchiveItem);
        
        ui.btn_confirm.onClick.AddListener(OnClickConfirm);
    }

    protected override void OnDestroy()
    {
        // 销毁 UI 上图片
        foreach (var kvp in _archiveSelectItemMap)
        {
            kvp.Value.Destroy();
        }
    }

    protected override ETTask OnBeforeShow(params object[] args)
    {
        // Cast without any check, so args[0] must be a UserChooseData; ShowArchiveInfo reads the
        // old save from it.
        _oldUserData = (UserChooseData)args[0];
        
        DefaultSelect();
        
        ShowArchiveInfo();
        return base.OnBeforeShow(args);
    }

    private void ShowArchiveInfo()
    {
        _archiveSelectItemMap[1].UpdateInfo(GameEntity.DataCtrl.UserData,GameEntity.DataCtrl.PlayerData.LastArchiveSaveTime);
        _archiveSelectItemMap[0].UpdateInfo(_oldUserData.UserInfo,_oldUserData.LastUpdateTime);
    }

    private void OnSelectArchiveItem(int type)
    {
        // 判断重复选择 不刷新
        if (type == _selectType) return;
        _selectType = type;
        
        foreach (var kvp in _archiveSelectItemMap)
        {
            if (kvp.Key == type)
            {
                kvp.Value.SetSetSelect(true);
            }
            else
            {
                kvp.Value.SetSetSelect(false);
            }
        }
    }

    private void OnClickConfirm()
    {
        if (_selectType == -1) return; // 没有选择

        var isOld = _selectType == 0;
        // Fire-and-forget: the click handler returns before the request completes.
        RequestChooseUser().Coroutine();

        async ETTask RequestChooseUser()
        {
            var (success,info,error) = await GameEntity.WebRequest.RequestChooseUser(isOld,_oldUserData.InviteCode);
            // On failure nothing happens and the window stays open for another try.
            if (!success) return;
            if (isOld)
            {
                // 选择旧存档 重管
                GameEntity.NativeCtrl.RestartOrKillApp();
            }
            else
            {
                // 继续当前 tip 提示 
                GameEntity.TipCtrl.Tip("Account_19");
                GameEntity.Account.SetGoogleBind(true);
                ToCloseWindow();
            }
        }
    }

    private void DefaultSelect()
    {
        
        _archiveSelectItemMap[1].SetSetSelect(true);
        _archiveSelectItemMap[0].SetSetSelect(false);
        _selectType = 1;
    }
}
