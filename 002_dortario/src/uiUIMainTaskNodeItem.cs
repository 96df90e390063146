/*
 * Looks up the done and reward images of a task node by name when the object awakes.
 */
using UnityEngine;

public class uiUIMainTaskNodeItem : MonoBehaviour
{
    public UnityEngine.UI.Image imgDone;
    public UnityEngine.UI.Image imgReward;

    private void Awake()
    {
        // Both are direct children; a missing name makes GetComponent throw on a null transform.
        imgDone = transform.Find("imgDone").GetComponent<UnityEngine.UI.Image>();
        imgReward = transform.Find("imgReward").GetComponent<UnityEngine.UI.Image>();
    }
}
