/*
 * Wraps the persisted BattleData message with typed accessors for explore progress: defeated boss
 * ids, the current and last challenged chapter-and-level pairs, the pending chapter chest flag and
 * the last battle time.
 */
using System;
using Dortario.PB;

namespace dortario.game
{
    public class BattleDataService
    {
        private BattleData data;

        public BattleDataService(BattleData d)
        {
            data = d;
        }

        public bool IsChapterChallengeChestNotReceive => data.IsChapterChallengeChestNotReceive;

        public void AddBossIdToDefeatedSet(int bossId)
        {
            data.DefeatedBossIds.Add(bossId);
        }

        public bool IsBossDefeated(int bossId)
        {
            return data.DefeatedBossIds.Contains(bossId);
        }
        
        /// <summary>
        /// Returned as a named tuple so callers can deconstruct chapterId and lv.
        /// </summary>
        public (int chapterId,int lv) GetChallengingChapterAndLv()
        {
            return data.ChallengingChapterIdAndLv.ToTuple();
        }

        public void SetChallengingChapterAndLv(int chapterId,int lv)
        {
            data.ChallengingChapterIdAndLv = new IntIntPair(chapterId,lv);
        }
        
        public (int chapterId,int lv) GetLastChallengingChapterAndLv()
        {
            return data.LastChallengeChapterIdAndLv.ToTuple();
        }

        public void SetLastChallengingChapterAndLv(int chapterId,int lv)
        {
            data.LastChallengeChapterIdAndLv = new IntIntPair(chapterId,lv);
        }

        /// <summary>
        /// The stored flag is the inverse: passing true clears IsChapterChallengeChestNotReceive,
        /// and passing false sets it.
        /// </summary>
        public void SetChallengeChestReceiveState(bool isReceived)
        {
            data.IsChapterChallengeChestNotReceive = !isReceived;
        }
        
        public void ClearBattleData()
        {
            data.DefeatedBossIds.Clear();
            data.OnCreate();
        }

        public DateTime GetLastBattleTime()
        {
            return data.LastBattleTime.ToLocalDateTime();
        }

        public void SetLastBattleTime(DateTime dateTime)
        {
            // Stored as a timestamp and turned back into local time by GetLastBattleTime.
            data.LastBattleTime = dateTime.ToTimeStramp();
        }
    }
}
