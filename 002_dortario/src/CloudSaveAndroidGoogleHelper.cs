/*
 * Android cloud save helper that sends login, logout, save and load requests to the native side
 * through GameEntity.BridgeCtrl.Call and handles the results in the On… callbacks. The id from a
 * successful login is kept in PlayerPrefs under "CloudSaveKey", and "Test" is the value used when
 * there is none. Recovered JSON is stored in PlayerPrefs together with a flag, and then
 * DataSaveCtrl.SaveAllDatas writes everything out.
 */
using Dortario.Framework;
using UnityEngine;

public class CloudSaveAndroidGoogleHelper : BaseCloudSave
{
    public override string Name => "AndroidGoogle";

    public override void Awake()
    {

    }
    public override void Login()
    {
        if (IsLogin())
        {
            return;
        }
        GameEntity.BridgeCtrl.Call("Login");
    }

    public override void OnLoginSuccess(string id)
    {
        PlayerPrefs.SetString("CloudSaveKey", id);
    }

    public override void OnLoginFail()
    {

    }

    public override void LoginOut()
    {
        //回归试玩不操作退游任何操作
        if (PlayerPrefs.GetString("CloudSaveKey", "Test") == "Test")
        {
            return;
        }
        GameEntity.BridgeCtrl.Call("LoginOut");
    }

    public override void OnLoginOutSuccess()
    {
        // With the key set back to "Test", a later LoginOut returns early, and CloudSave and
        // CloudRecovery send "Test" as the user key.
        PlayerPrefs.SetString("CloudSaveKey", "Test");
    }

    public override void OnLoginOutFail()
    {

    }

    public override void WriteTemporaryData(string json)
    {
        // Null or empty JSON is ignored, so the flag and any earlier stored value stay as they
        // are.
        if (!string.IsNullOrEmpty(json))
        {
            PlayerPrefs.SetInt("TempDataKey", 1);
            PlayerPrefs.SetString("TempDataJsonValue", json);
            GameEntity.DataSaveCtrl.SaveAllDatas();
        }
    }

    public override void ClearTemporaryData()
    {
        // The flag is set to 0 and the stored JSON key is deleted before saving.
        PlayerPrefs.SetInt("TempDataKey", 0);
        PlayerPrefs.DeleteKey("TempDataJsonValue");
        GameEntity.DataSaveCtrl.SaveAllDatas();
    }

    public override void CloudSave()
    {
        // If no login has stored an id, the key is "Test".
        string userKey = PlayerPrefs.GetString("CloudSaveKey", "Test");
        string saveData = DataSaveTestHelper.GetArchiveDataString();
        GameEntity.BridgeCtrl.Call("SaveCloud", userKey, saveData);
    }

    public override void OnCloudSaveSuccess()
    {

    }

    public override void OnCloudSaveFail()
    {

    }

    public override void CloudRecovery()
    {
        string userKey = PlayerPrefs.GetString("CloudSaveKey", "Test");
        GameEntity.BridgeCtrl.Call("LoadCloud", userKey);
    }

    public override void OnCloudRecoverySuccess(string json)
    {
        // A successful recovery is stored through WriteTemporaryData, which also saves all data.
        WriteTemporaryData(json);
    }

    public override void OnCloudRecoveryIsEmpty()
    {

    }

    public override void OnCloudRecoveryFail()
    {

    }

    public override void ClearCloudSave()
    {

    }
}
