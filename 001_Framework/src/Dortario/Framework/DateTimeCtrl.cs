/*
 * Gives the current time from UnbiasedTime when its instance exists, otherwise the system's local
 * DateTime.Now.
 */
using System;
using Dortario.Framework;
using UnityEngine;

namespace Dortario.Framework
{
    public class DateTimeCtrl : BaseCtrl
    {
        public DateTime Now => UnbiasedTime.Ins?.Now() ?? DateTime.Now;

        public void UpdateUnbiasedTime()
        {
            UnbiasedTime.Ins.UpdateTimeOffset();
        }
    }
}
