/*
 * Holds a top-three rank entry's Spine character, rank image, name text and score text, each found
 * by child name in Awake. A missing child makes its lookup throw.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class uiSprintActTop3RankItem : MonoBehaviour
{
    public SkeletonGraphic spine_role;
    public Image rankImg;
    public MyText nameText;
    public MyText scoreText;

    private void Awake()
    {
        spine_role = transform.Find("spine_role").GetComponent<SkeletonGraphic>();
        rankImg = transform.Find("rankImg").GetComponent<Image>();
        nameText = transform.Find("nameText").GetComponent<MyText>();
        scoreText = transform.Find("scoreText").GetComponent<MyText>();
    }
}
