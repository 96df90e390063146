/*
 * Drives a fishing machine's Spine animation for one production cycle lasting duration seconds, on
 * top of the shared wood stack behaviour. OnShow reads the natural lengths of the start and end
 * clips, shows idle, puts the fish sprite into the reward attachment and hooks the skeleton's
 * events. Play then runs start, a middle loop and end to fill the given time. After each wait it
 * checks that the terrain and game object are unchanged. At the end it returns to idle and puts
 * the product back at its start position.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using ET;

public class CatchFishMachine : WoodStackBase
    {
        [SerializeField] private SkeletonAnimation m_machine;
        [SerializeField] private Sprite m_fishSprite;
        private float m_startDuration;
        private float m_endDuration;
        /// <summary>
        /// Share of a short duration given to each of start and end when the natural clips do not
        /// fit; the middle gets the remaining 20%.
        /// </summary>
        private const float m_startAndEndRatio = 0.4f;

        public override void OnShow()
        {
            base.OnShow();
            
            m_startDuration = m_machine.GetDuration("start");
            m_endDuration = m_machine.GetDuration("end");
            m_machine.Play("idle_01");
            
            m_machine.ChangeSkinAttachment("Tex_Reward", "Tex_Reward", m_fishSprite);
            m_machine.state.Event += onMachineEvent;
        }
        
        public override async ETTask Play(float duration, AutonomyModule autonomyModule)
        {
            var curTerrainId = GameEntity.Terrain.CurrentTerrainId;
            // Long enough for both natural clips: e.g. duration 5 with start 1 and end 1 plays
            // start for 1s, idle_03 for 3s, then end for 1s.
            if (duration > m_startDuration + m_endDuration)
            {
                m_machine.Play("start", 0, false);
                await new WaitForSeconds(m_startDuration);
                if (filter(curTerrainId))
                {
                    return;
                }

                m_machine.Play("idle_03");
                await new WaitForSeconds(duration - m_startDuration - m_endDuration);
                if (filter(curTerrainId))
                {
                    return;
                }

                m_machine.Play("end", 0, false);
                await new WaitForSeconds(m_endDuration);
                if (filter(curTerrainId))
                {
                    return;
                }
            }
            else if(Mathf.Approximately(duration, m_startDuration+m_endDuration))
            {
                m_machine.Play("start", 0, false);
                await new WaitForSeconds(m_startDuration);
                if (filter(curTerrainId))
                {
                    return;
                }

                m_machine.Play("end", 0, false);
                await new WaitForSeconds(m_endDuration);
                if (filter(curTerrainId))
                {
                    return;
                }
            }
            else
            {
                // Too short for the natural clips: e.g. duration 1.5 gives 0.6s of start, 0.3s of
                // idle_03 and 0.6s of end, with start and end fitted to their time through
                // PlayInSec.
                var startDuration = duration * m_startAndEndRatio;
                var endDuration = duration * m_startAndEndRatio;
                var centerDuration = duration - startDuration - endDuration;
                m_machine.PlayInSec("start", startDuration);
                await new WaitForSeconds(startDuration);
                if (filter(curTerrainId))
                {
                    return;
                }
                 
                m_machine.Play("idle_03");
                await new WaitForSeconds(centerDuration);
                if (filter(curTerrainId))
                {
                    return;
                }
            
                m_machine.PlayInSec("end", endDuration);
                await new WaitForSeconds(endDuration);
                if (filter(curTerrainId))
                {
                    return;
                }
            }
             
            m_machine.Play("idle_02");

            if (filter(curTerrainId))
            {
                return;
            }
   
            m_Product.transform.position = m_StartPos;
        }

        private void onMachineEvent(TrackEntry trackentry, Spine.Event e)
        {
            switch (e.Data.Name)
            {
                case "hit":
                    // The hit clip goes on track 1, so it plays over the track 0 machine animation
                    // instead of replacing it.
                    m_machine.state.SetAnimation(1, "hit", false);
                    break;
            }
        }

        /// <summary>
        /// Returns true, after calling Clear, when the terrain id captured at the start of Play no
        /// longer matches or the game object is gone; Play stops at that point.
        /// </summary>
        private bool filter(int curTerrainId)
        {
            if (curTerrainId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
            {
                Clear();
                return true;
            }

            return false;

        }
}
