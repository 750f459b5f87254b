using System.Globalization;

namespace Clock_Wise
{
    /// <summary>
    /// Holds the expected working time per weekday, indexed by DayOfWeek with Sunday as 0.
    /// </summary>
    public class GoHomeAfter
    {
        private month m;
        private Properties.Settings set = Properties.Settings.Default;
        private string[] goHomes = new string[7];

        public GoHomeAfter(month mCur)
        {
            m = mCur;
            // Every weekday starts from the general setting. Up to three settings then override
            // single weekdays.
            for (int i = 0; i < 7; i++)
                goHomes[i] = m.int2timeStr(m.hourMinute2minutes(set.cGoHomeTimeHours, set.cGoHomeTimeMinutes));

            setDowTime(set.cGoHomeTimeDOW1, set.cGoHomeTimeHours1, set.cGoHomeTimeMinutes1);
            setDowTime(set.cGoHomeTimeDOW2, set.cGoHomeTimeHours2, set.cGoHomeTimeMinutes2);
            setDowTime(set.cGoHomeTimeDOW3, set.cGoHomeTimeHours3, set.cGoHomeTimeMinutes3);
        }

        /// <summary>
        /// dow is the position settings stores, counted from the culture's first day of the week.
        /// A negative dow leaves that override unused.
        /// </summary>
        private void setDowTime(int dow, int hour, int minute)
        {
            if (dow >= 0) goHomes[(dow + (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek) % 7] = m.int2timeStr(m.hourMinute2minutes(hour, minute));
        }

        public string getDowGoHome(int dow)
        {
            return goHomes[dow];
        }
    }
}
