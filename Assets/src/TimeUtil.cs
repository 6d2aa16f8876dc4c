/*
 * Returns the fractional seconds between the parsed date string and local now, e.g. 1500 ms gives
 * 1.5.
 */
using UnityEngine;
using System;

public class TimeUtil
{
    public static double nowTimeFrom1970InSeconds()
    {
        TimeSpan ts = DateTime.Now - DateTime.Parse("1970-1-1");
        double result = ts.TotalMilliseconds;
        result /= 1000;

        return result;
    }
}
