/*
 * Editor cloud save helper named "Editor" in which every override is empty, so login, save,
 * recovery and temporary-data calls have no effect and no callback does anything.
 */
using Dortario.Framework;
public class CloudSaveEditorHelper : BaseCloudSave
{
    public override string Name => "Editor";

    public override void Awake() { }
    public override void Login() { }
    public override void OnLoginSuccess(string id) { }

    public override void OnLoginFail() { }

    public override void LoginOut() { }

    public override void OnLoginOutSuccess() { }

    /// <summary>
    /// JSON passed in is discarded, so a recovery stores nothing here.
    /// </summary>
    public override void WriteTemporaryData(string json) { }

    public override void ClearTemporaryData() { }

    public override void CloudSave() { }

    public override void CloudRecovery() { }

    public override void OnCloudRecoverySuccess(string json) { }

    public override void OnCloudRecoveryIsEmpty() { }

    public override void OnCloudRecoveryFail() { }

    public override void ClearCloudSave() { }

    public override void OnLoginOutFail() { }

    public override void OnCloudSaveSuccess() { }

    public override void OnCloudSaveFail() { }
}
