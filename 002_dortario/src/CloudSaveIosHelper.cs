/*
 * iOS cloud save helper named "IOS" in which every override has an empty body, so login, logout,
 * save, recovery and clearing calls, and all the callbacks, do nothing.
 */
using Dortario.Framework;
public class CloudSaveIosHelper : BaseCloudSave
{
    public override string Name => "IOS";

    public override void Awake() {}
    public override void Login() { }
    public override void OnLoginSuccess(string id) { }

    public override void OnLoginFail() { }

    public override void LoginOut() { }

    public override void OnLoginOutSuccess() { }

    public override void OnLoginOutFail() { }

    public override void ClearTemporaryData() { }

    public override void ClearCloudSave() { }

    public override void CloudSave() { }

    public override void CloudRecovery() { }

    public override void OnCloudRecoverySuccess(string json) { }

    public override void OnCloudRecoveryIsEmpty() { }

    public override void OnCloudRecoveryFail() { }

    public override void OnCloudSaveFail() {}
    public override void OnCloudSaveSuccess() { }

    /// <summary>
    /// JSON passed in is discarded, so a recovery result is not stored.
    /// </summary>
    public override void WriteTemporaryData(string json) { }
}
