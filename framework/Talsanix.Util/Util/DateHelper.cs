/*
 * Gives today's weekday as a Chinese name from the local clock; the array starts with Sunday
 * because DayOfWeek.Sunday is 0.
 */
using System;

namespace Talsanix.Util
{
    public static class DateHelper
    {
        private static readonly string[] WeekNames = { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };

        /// <summary>
        /// 今天是星期几（中文）
        /// </summary>
        public static string GetDayOfWeek()
        {
            return WeekNames[(int)DateTime.Now.DayOfWeek];
        }
    }
}
