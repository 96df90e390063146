/*
 * Caches the level marker's three connector bars, background and level text from fixed child paths
 * in Awake. UIMothersDayPassItemProgress shows one bar at a time and restyles the background and
 * text.
 */
using Dortario;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

public class uiUIMothersDayPassItemProgress : MonoBehaviour
{
    public Image UpBar;
    public Image MidBar;
    public Image DownBar;
    public Image LevelBackground;
    public MyText Level;

    private void Awake()
    {
        UpBar = this.transform.Find("UpBar").GetComponent<Image>();
        MidBar = this.transform.Find("MidBar").GetComponent<Image>();
        DownBar = this.transform.Find("DownBar").GetComponent<Image>();
        LevelBackground = this.transform.Find("LevelBackground").GetComponent<Image>();
        Level = this.transform.Find("LevelBackground/Level").GetComponent<MyText>();
    }
}
