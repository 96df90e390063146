/*
 * Keeps a Spine fish cycling through randomly chosen idle animations: Awake plays one at random,
 * and each animation-complete event on the skeleton picks another name and starts it only when it
 * differs from the one playing.
 */
using Spine.Unity;
using UnityEngine;

public class Act4Fish : MonoBehaviour
{
    [SerializeField] private SkeletonAnimation m_fishSpine;

    private string[] m_animNames = new string[]
    {
         "idle_01",
         "idle_02",
    };

    private string m_curAnimName;
    

    private void Awake()
    {
        m_fishSpine.state.Complete += onAnimComplete;
        m_curAnimName = getRandomAnim();
        m_fishSpine.Play(m_curAnimName);
    }

    private void onAnimComplete(Spine.TrackEntry trackEntry)
    {
        randomFishAnim();
    }

    private void randomFishAnim()
    {
        var ani = m_fishSpine.AnimationState.GetCurrent(0);
        // Only acts once track 0 has an entry that has finished; if the random pick repeats the
        // current name, the current animation is left as it is.
        if (ani != null && ani.IsComplete)
        {
            string newAnim = getRandomAnim();
            if (newAnim != m_curAnimName)
            {
                m_curAnimName = newAnim;
                m_fishSpine.Play(m_curAnimName);
            }
        }
    }

    private string getRandomAnim()
    {
        return m_animNames[Random.Range(0, m_animNames.Length)];
    }
}
