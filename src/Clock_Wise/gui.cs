using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Clock_Wise
{
    static class gui
    {
        /// <summary>
        /// Selects the item equal to text after one leading zero is removed, so "08" selects "8".
        /// With no match the selection is cleared.
        /// </summary>
        static public void setComboIndex(System.Windows.Controls.ComboBox combo, string text)
        {
            if (text.StartsWith("0"))
                text = text.Remove(0, 1);
            foreach (string s in combo.Items)
                if (s.Equals(text))
                {
                    combo.SelectedItem = s;
                    return;
                }
            combo.SelectedIndex = -1;
        }

        /// <summary>
        /// Built from the invariant culture's LCID with user overrides off, so day names do not
        /// follow the machine's regional settings.
        /// </summary>
        static CultureInfo culture = new CultureInfo(new CultureInfo("").LCID, false);

        /// <summary>
        /// len must not exceed the day name's length, or Substring throws.
        /// </summary>
        static public string dow(int year, int month, int day, int len)
        {
            return culture.DateTimeFormat.GetDayName(new System.DateTime(year, month, day).DayOfWeek).Substring(0, len);
        }

        static public string dow(int year, int month, int day)
        {
            return culture.DateTimeFormat.GetDayName(new System.DateTime(year, month, day).DayOfWeek);
        }

        /// <summary>
        /// Removes only one leading zero. For example, "08:30" becomes "8:30" and "00:15" becomes
        /// "0:15".
        /// </summary>
        static public string no0(string s)
        {
            if (s.StartsWith("0")) return s.Remove(0, 1);
            return s;
        }

    }
}
