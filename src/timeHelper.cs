/*
 * Converts DateTime ticks to whole seconds for the save timers, and formats a duration in seconds
 * as a short count in its largest whole unit.
 */
using System;
using UnityEngine;

public class TimeHelper : ScriptableObject
{
    public static long TickSec()
    {
        // Whole seconds of local time.
        return DateTime.Now.Ticks/TimeSpan.TicksPerSecond;
    }
    public static long TickSec(DateTime time)
    {
        return time.Ticks / TimeSpan.TicksPerSecond;
    }

    public static string ShortTime(long time)//単位はs
    {
        // Integer division already truncates: 150 s gives 2m, 7200 s gives 2h, and 90000 s gives
        // 1d.
        if (time < 60)
        {
            return "<1m";
        }
        else if (time < 3600)
        {
            var M = Mathf.FloorToInt(time / 60);
            return M + "m";
        }
        else if (time < 86400)
        {
            var H = Mathf.FloorToInt(time / 3600);
            return H + "h";
        }
        else
        {
            var D = Mathf.FloorToInt(time / 86400);
            return D + "d";
        }
    }
}
