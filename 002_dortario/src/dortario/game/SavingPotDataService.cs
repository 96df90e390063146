/*
 * Holds the saving pot's saved record and derives the pot's state from its stored open time. The
 * pot is open for the configured duration after that time and then counts down for the configured
 * countdown, both compared in seconds against the current game time. The adders clamp counts to
 * configured caps. A second pot for the activity keeps its own level and count, and changing that
 * count fires Event_ActSavingPot_NumChange.
 */
using Dortario.PB;

namespace Dortario.Game
{
    public class SavingPotDataService
    {
        private SavingPotData data;

        public SavingPotDataService(SavingPotData data)
        {
            // The record is kept by reference, so every setter writes into that same object.
            this.data = data;
        }

        public void ResetAccumulateDiamondCount()
        {
            data.AccumulateDiamondCount = 0;
        }

        public int GetAccumulateDiamondCount()
        {
            return data.AccumulateDiamondCount;
        }

        public void AddDiamondCount(int count)
        {
            data.AccumulateDiamondCount += count;
            Data_SavingPot cfg = SavingPotCfgHelper.GetSavingPotCfg();
            // Clamped to the configured reward count: with a cap of 100, a count of 95 plus 10
            // becomes 100.
            if (data.AccumulateDiamondCount > cfg.PropCount)
            {
                data.AccumulateDiamondCount = cfg.PropCount;
            }
        }

        public void SetOpenTime(long time)
        {
            data.OpenTime = time;
        }

        public long GetOpenTime()
        {
            return data.OpenTime;
        }
 
        public bool IsOpen()
        {
            // End of the open period in seconds: the open time plus the duration minutes times 60.
            long openEnbdTime = data.OpenTime + SavingPotCfgHelper.GetSavingPotDurationMinutes() * 60;
            return GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.SavingPot)
                   && TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now) < openEnbdTime;
        }

        public bool IsDiamondFull()
        {
            Data_SavingPot cfg = SavingPotCfgHelper.GetSavingPotCfg();
            return data.AccumulateDiamondCount >= cfg.PropCount;
        }

        public long GetSavingPotOpenDuration()
        {
            long openEndTime = data.OpenTime + SavingPotCfgHelper.GetSavingPotDurationMinutes() * 60;
            // Returns the seconds left and never a negative value; it is 0 once the end time is
            // reached.
            if (openEndTime > TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now))
            {
                return (long)(openEndTime - TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now));
            }

            return 0;
        }

        public long GetSavingPotOpenCountDown()
        {
            long lastSecond = GetSavingPotOpenDuration();
            long durationTime = SavingPotCfgHelper.GetSavingPotDurationMinutes() * 60; 
            long countDownTime = SavingPotCfgHelper.GetSavingPotCountDownMinute() * 60; 
            long allCountDownTime = data.OpenTime + durationTime + countDownTime;
            // Nonzero only while the pot is closed: with duration 60 and countdown 30 minutes, 70
            // minutes after opening this returns 20 minutes, which is 1200 seconds.
            if (lastSecond == 0 && allCountDownTime > TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now))
            {
                return (long)(allCountDownTime - TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now));
            }

            return 0;
        }

        public bool ThisRoundIsPurchase()
        {
            return data.ThisRoundIsPurchase;
        }

        public void ResetPurchaseState()
        {
            data.ThisRoundIsPurchase = false;
        }

        public void Purchase()
        {
            data.ThisRoundIsPurchase = true;
        }

        public int GetCurActSavingPotLv()
        {
            // A stored 0, as left by ResetActSavingPotLv, reads as level 1, and this getter writes
            // the 1 back into the record.
            if (data.ActCurLevel == 0)
            {
                data.ActCurLevel = 1;
            }
            return data.ActCurLevel;
        }

        public int GetActAccumulateCount()
        {
            return data.ActAccumulateCount;
        }

        public bool IsActSavingPotOpen()
        {
            return GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ActSavingPot);
        }

        public bool IsActSavingPotFull()
        {
            var currentUpLimit = SavingPotCfgHelper.GetActSavingUplimit(GetCurActSavingPotLv());
            return data.ActAccumulateCount >= currentUpLimit;
        }
        
        public bool IsActSavingCanBuy()
        {
            var currentUpLimit = SavingPotCfgHelper.GetActSavingUplimit(GetCurActSavingPotLv());
            return data.ActAccumulateCount >= currentUpLimit;
        }

        public void AddActSavingPotNum(int deltaNum)
        {
            double actSavingPotMaxNum = SavingPotCfgHelper.GetActSavingUplimit(GetCurActSavingPotLv());
            double needNum = data.ActAccumulateCount + deltaNum;
            // Clamped to the upper limit of the current level; a negative delta is not floored at
            // zero.
            if (needNum > actSavingPotMaxNum)
            {
                data.ActAccumulateCount = (int) actSavingPotMaxNum;
            }
            else
            {
                data.ActAccumulateCount = (int) needNum;
            }
            
            GameEntity.EventCtrl.TriggerEvent("Event_ActSavingPot_NumChange");
        }

        public void ResetActSavingPotNum()
        {
            data.ActAccumulateCount = 0;
            GameEntity.EventCtrl.TriggerEvent("Event_ActSavingPot_NumChange");
        }

        public void AddActSavingPotLv(int delatLv = 1)
        {
            int actSavingPotTotalLv = SavingPotCfgHelper.GetActSavingPotTotalLv();
            // Reads the stored level rather than GetCurActSavingPotLv, so a stored 0 plus 1 gives
            // 1; the result is capped at the total, so with a total of 5, level 4 plus 3 gives 5.
            int needLv = data.ActCurLevel + delatLv;
            if (actSavingPotTotalLv > needLv)
            {
                data.ActCurLevel = needLv;
            }
            else
            {
                data.ActCurLevel = actSavingPotTotalLv;
            }
        }

        public void ResetActSavingPotLv()
        {
            // Stored as 0, which GetCurActSavingPotLv later reports as 1.
            data.ActCurLevel = 0;
        }

        public void ResetActSavingPotData()
        {
            ResetActSavingPotLv();
            // The count reset also fires Event_ActSavingPot_NumChange.
            ResetActSavingPotNum();
        }
    }
}
