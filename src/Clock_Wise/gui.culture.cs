/*
 * Gives gui day names for calendar dates from one fixed culture, independent of the current
 * thread's culture.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Clock_Wise
{
    static partial class gui
    {
        /// <summary>
        /// Rebuilt from the invariant culture's identifier with user overrides off, so names read
        /// like "Monday".
        /// </summary>
        static CultureInfo culture = new CultureInfo(new CultureInfo("").LCID, false);

        static public string dow(int year, int month, int day)
        {
            return culture.DateTimeFormat.GetDayName(new System.DateTime(year, month, day).DayOfWeek);
        }
    }
}
