/*
 * View holder for the arena victory window; Awake caches the next button and the spine graphic by
 * path.
 */
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;
using Spine.Unity;

public class uiUIArenaBattleVictoryWindow : MonoBehaviour
{
    public Button btn_next;
    public SkeletonGraphic spine;
    private void Awake()
    {
        this.btn_next = this.transform.Find("#content/btn_next").GetComponent<Button>();
        this.spine = this.transform.Find("spine").GetComponent<SkeletonGraphic>();
    }
}
