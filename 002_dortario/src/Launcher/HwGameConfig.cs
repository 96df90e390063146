/// <summary>
/// Launcher settings read at start. The host may replace Instance or change its values before
/// the game starts.
/// </summary>
public class HwGameConfig
{
    public static HwGameConfig Instance { get; set; } = new HwGameConfig();

    /// <summary>Which server environment the game runs against.</summary>
    public ServerType Server = ServerType.Local;

    /// <summary>Base URL of the game server, whatever the Server type; this machine by default.</summary>
    public string ServerUrl = "http://127.0.0.1:8200";

    /// <summary>Offline play: no request leaves the game.</summary>
    public bool IsStandAlone = true;

    /// <summary>Config tables are stored encrypted (unsupported here: tables ship as plain text).</summary>
    public bool isEncryptExcelData = false;
}
