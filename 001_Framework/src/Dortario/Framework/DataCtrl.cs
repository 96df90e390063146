/*
 * Returns the current UTC time in milliseconds since the Unix epoch. Ticks are 100 ns each, so
 * dividing the tick difference by 10000 gives milliseconds.
 */
using System;
using UnityEngine;

namespace Dortario.Framework
{
    public partial class DataCtrl
    {
        private static DateTime WSTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);

        public static long GetTimeStamp()
        {
            return (DateTime.UtcNow.Ticks - WSTime.Ticks) / 10000;
        }



}
}
