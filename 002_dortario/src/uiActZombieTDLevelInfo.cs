/*
 * Caches the level label and three components of the reward text. All three live on one child
 * under #zombieReward, so the same path lookup is repeated for each.
 */
using UnityEngine;

public class uiActZombieTDLevelInfo:MonoBehaviour
{
    public MyText txtLevel;
    public MyText txtZombieReward_MyText;
    public UnityEngine.UI.ContentSizeFitter txtZombieReward_ContentSizeFitter;
    public TextSetMaxWidth txtZombieReward_TextSetMaxWidth;
    private void Awake()
    {
        txtLevel = transform.Find("txtLevel").GetComponent<MyText>();
        txtZombieReward_MyText = transform.Find("#zombieReward/txtZombieReward").GetComponent<MyText>();
        txtZombieReward_ContentSizeFitter = transform.Find("#zombieReward/txtZombieReward").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        // This is the third component read from the same child as the two lines above.
        txtZombieReward_TextSetMaxWidth = transform.Find("#zombieReward/txtZombieReward").GetComponent<TextSetMaxWidth>();
    }
}
