/*
 * Resolves the leaderboard tab button's widgets by fixed paths under Btn when Awake runs,
 * including the lock node, unlock text and rank text. UIActMainLeaderboardItem reads them
 * afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIActMainLeaderboardItem : MonoBehaviour
{
    public Button Btn;
    public RectTransform CloseNode;
    public Image imgMain;
    public RectTransform LockNode;
    public MyText txtUnlock;
    public Image rankNode;
    public MyText txtRank;
    public Image imgRedDot;
    public RectTransform OpenNode;

    private void Awake()
    {
        Btn = transform.Find("Btn").GetComponent<Button>();
        CloseNode = transform.Find("Btn/CloseNode").GetComponent<RectTransform>();
        imgMain = transform.Find("Btn/CloseNode/imgMain").GetComponent<Image>();
        LockNode = transform.Find("Btn/CloseNode/imgMain/LockNode").GetComponent<RectTransform>();
        txtUnlock = transform.Find("Btn/CloseNode/imgMain/LockNode/txtUnlock").GetComponent<MyText>();
        rankNode = transform.Find("Btn/CloseNode/imgMain/rankNode").GetComponent<Image>();
        // The rank text sits under a child named "#" inside rankNode, and this path must match the
        // hierarchy exactly.
        txtRank = transform.Find("Btn/CloseNode/imgMain/rankNode/#/txtRank").GetComponent<MyText>();
        imgRedDot = transform.Find("Btn/CloseNode/imgRedDot").GetComponent<Image>();
        OpenNode = transform.Find("Btn/OpenNode").GetComponent<RectTransform>();
    }
}
