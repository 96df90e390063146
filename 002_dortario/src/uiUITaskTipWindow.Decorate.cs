/*
 * Caches the task tip's description, icon and progress widgets in Awake. The progress bar and
 * progress text are children of progressNode.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class uiUITaskTipWindow : MonoBehaviour
{
    /// <summary>
    /// A plain Unity Text, unlike the MyText used for the progress label.
    /// </summary>
    public Text taskDesc;
    public Image taskIcon;
    public Image progressNode;
    public Image progressBar;
    public MyText progressText;
    private void Awake()
    {
        taskDesc = transform.Find("taskDesc").GetComponent<Text>();
        taskIcon = transform.Find("taskIcon").GetComponent<Image>();
        progressNode = transform.Find("progressNode").GetComponent<Image>();
        progressBar = transform.Find("progressNode/progressBar").GetComponent<Image>();
        progressText = transform.Find("progressNode/progressText").GetComponent<MyText>();
    }
}
