/*
 * Keeps one month of working time. The constructor reads a text file with one line per day of
 * start and end times, builds a Day for each date with an expected time from GoHomeAfter, and
 * calcTotals derives day and month totals in minutes. Check-in opens a period for today under the
 * activePeriod key and check-out closes it, and both save with write. The index-based editing
 * methods change only data, so totals and the file follow only after calcTotals and write run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Clock_Wise
{
    public class month
    {
        #region class Day
        /// <summary>
        /// One day's record: Date is the day of the month, TimeExp the expected work time as
        /// "H:MM", and the total, relative and over fields are filled in by calcTotals.
        /// </summary>
        public class Day
        {
            public int Date { get; set; }
            public string DOW { get; set; }
            public string TimeExp { get; set; }
            public string TimeExpDefault { get; set; }
            public string TimeTot { get; set; }
            public string TimeRel { get; set; }
            public int TimeTotInt { get; set; }
            public bool TimeOver { get; set; }
            /// <summary>
            /// Keyed by start minute of the day, or by activePeriod for the open check-in; values
            /// read "8:00 - 12:00", and an open period has an empty end or, right after check-in,
            /// only its start.
            /// </summary>
            public SortedList<int, string> Periods { get; set; }
        }
        #endregion

        /// <summary>
        /// Day numbers of the month with no entry, rebuilt by calcTotals.
        /// </summary>
        private List<int> DaysMissing;
        private int totalMonth;
        private int totalMonthNotToday;
        private int expMonth;
        private int maxDayPeriods;
        private int curYear;
        private int curMonth;
        private string fileName;

        public int dataDayPeriods
        {
            get { return maxDayPeriods; }
        }
        public string dataTotalMonthAbs
        {
            get { return int2timeStr(totalMonth); }
        }
        public string dataTotalMonthExp
        {
            get { return int2timeStr(expMonth); }
        }
        public string dataTotalMonthRel
        {
            get { return int2timeStrRel(totalMonth - expMonth); }
        }
        /// <summary>
        /// These getters read today's Day through find, which returns null when today has no entry,
        /// so they throw until today has been checked in or loaded.
        /// </summary>
        public string dataTotalDayExp
        {
            get { return find(System.DateTime.Now.Day).TimeExp; }
        }
        public string dataTotalDayAbs
        {
            get { return find(System.DateTime.Now.Day).TimeTot; }
        }
        public int dataTotalDayAbsInt
        {
            get { return find(System.DateTime.Now.Day).TimeTotInt; }
        }
        public string dataTotalDayRel
        {
            get { return int2timeStrRel(intDataTotalDayRel()); }
        }
        /// <summary>
        /// Returns the clock time at which today's total reaches the expected time: at 14:00 with
        /// 6:00 worked of 8:00, minutesRel is -120 and homeEarly 960, giving 16:00.
        /// </summary>
        public string dataGoHome(DateTime dt, string timeFormat)
        {
            int minutes = hourMinute2minutes(dt.Hour, dt.Minute);
            int minutesRel = intDataTotalDayRel();
            int homeEarly = minutes - minutesRel;
            // Once the expected time is exceeded, or the result would pass midnight, an empty
            // string is returned.
            if ((minutesRel <= 0) && (homeEarly < 1440))
                return new DateTime(2000, 1, 1,
                                    homeEarly / 60,
                                    homeEarly % 60,
                                    0).
                                        ToString(timeFormat);
            return "";
        }
        private int intDataTotalDayRel()
        {
            return
                timeStr2int(find(System.DateTime.Now.Day).TimeTot) -
                timeStr2int(find(System.DateTime.Now.Day).TimeExp);
        }
        public int dataDays
        {
            get { return data.Count; }
        }
        public string dataDayAverage
        {
            get
            {
                int days = dataDays;
                // Today, once it has an entry, is excluded from the average because its total is
                // still growing; totalMonthNotToday leaves it out as well.
                if (isThisMonth() && find(System.DateTime.Now.Day) != null) days--;
                if (days == 0) return "";
                // Integer division of minutes: 480, 450 and 495 over three days give 475, shown as
                // "7:55".
                return int2timeStr(totalMonthNotToday / days);
            }
        }
        public List<int> dataDaysMissing
        {
            get { return DaysMissing; }
        }
        public SortedList<int, Day> data { get; } = new SortedList<int, Day>();

        /// <summary>
        /// The invariant time separator, a colon, used in every time string and removed for the
        /// file format.
        /// </summary>
        public static char sepTime = DateTimeFormatInfo.InvariantInfo.TimeSeparator[0];

        public month(int curYear, int curMonth, int expHours, int expMinutes)
        {
            this.curYear = curYear;
            this.curMonth = curMonth;
            // Must be set before any line is read, because dateDOW asks it for each weekday's
            // expected time.
            goHomeAfter = new GoHomeAfter(this);
            fileName = "TIME" + curYear.ToString() + "." + curMonth.ToString("00");
            try
            {
                // A missing or unreadable file lands in the outer catch and leaves an empty month.
                using (StreamReader sr = new StreamReader(fileName))
                {
                    // A line that cannot be read is skipped, so the days after it still load.
                    while (!sr.EndOfStream) try
                    {
                        string text = sr.ReadLine();
                        // A line is the date, an optional "*HHMM" expected time, then four-digit
                        // times, for example "05 *0600 0800 1200".
                        string[] values = text.Split(' ');
                        int periodOffset = 0;
                        int date = Convert.ToInt32(values[0]);
                        string dateDOWstr = dateDOW(date);
                        string timeExp = dateDOWstr;
                        if ((values.Length > 1) && (values[1] != "") && (values[1][0] == '*'))
                        {
                            periodOffset = 1;
                            timeExp = fileFormat2timeStr(values[1].Remove(0, 1));
                        }

                        // Tokens after the date pair up as start and end. An odd token count leaves
                        // the last start as an open period. For example, "05 0800 1200 1230" has 3
                        // tokens and gives 2 periods, the second open.
                        int numberOfPeriods = (values.Length - periodOffset) / 2;
                        if (numberOfPeriods > 0)
                        {
                            // A second line for an already loaded date makes Add throw, so the
                            // inner catch skips it.
                            data.Add(date,
                              new Day
                              {
                                  Date = date,
                                  DOW = gui.dow(curYear, curMonth, date, 10),
                                  TimeExpDefault = dateDOWstr,
                                  TimeExp = timeExp,
                                  Periods = new SortedList<int, string>(0)
                              });
                            for (int j = 0; j < numberOfPeriods; j++)
                            {
                                string periodstart = fileFormat2timeStr(values[j * 2 + periodOffset + 1]);
                                string periodend = "";
                                // A start with no end token leaves periodend empty instead of
                                // failing.
                                try { periodend = fileFormat2timeStr(values[j * 2 + periodOffset + 2]); } catch { }
                                string periodstr = periodstart + " - " + periodend;
                                // Only today's open period goes under activePeriod so it keeps
                                // running; an open period on another day is keyed by its start and
                                // counts zero minutes.
                                if ((isToday(date)) && (periodend == ""))
                                    periodAdd(date, activePeriod, periodstr);
                                else
                                    periodAdd(date, -1, periodstr);
                            }
                        }
                    }
                    catch { }
                } // using
            }
            catch 
            {
            }
            calcTotals();
        }

        private bool isToday(int date)
        {
            if ((System.DateTime.Now.Year == curYear) &&
                (System.DateTime.Now.Month == curMonth) &&
                (System.DateTime.Now.Day == date))
                return true;
            return false;
        }

        public bool isThisMonth()
        {
            if ((System.DateTime.Now.Year == curYear) &&
                (System.DateTime.Now.Month == curMonth))
                return true;
            return false;
        }

        /// <summary>
        /// Turns "0830" into "08:30" before gui.no0; the token needs at least four characters.
        /// </summary>
        private string fileFormat2timeStr(string s)
        {
            return gui.no0(s.Substring(0, 2) + sepTime + s.Substring(2, 2));
        }
        public static string timeStr2fileFormat(string s)
        {
            return s.Replace(sepTime.ToString(), "").Trim().PadLeft(4, '0');
        }
        /// <summary>
        /// Hours are neither padded nor wrapped: 125 gives "2:05", -75 gives "-1:15", 1500 gives
        /// "25:00".
        /// </summary>
        public string int2timeStr(int interval)
        {
            int a = Math.Abs(interval);
            string time = (a / 60).ToString() + sepTime + (a % 60).ToString("00");
            if (interval < 0) time = "-" + time;
            return time;
        }
        private string int2timeStrRel(int interval)
        {
            string i = int2timeStr(interval);
            if (i[0] != '-') i = "+" + i;
            return i;
        }
        public int hourMinute2minutes(int hours, int minutes)
        {
            return (hours * 60) + minutes;
        }
        /// <summary>
        /// Reads the first two digits as hours and the next two as minutes: "8:30" becomes "0830"
        /// and then 510.
        /// </summary>
        private int timeStr2int(string s)
        {
            string new_s = timeStr2fileFormat(s);
            return Convert.ToInt32(new_s.Substring(0, 2)) * 60 + Convert.ToInt32(new_s.Substring(2, 2));
        }
        private string periodStart(string period)
        {
            // Text before the first dash: "8:00 - 12:00" gives "8:00", and a bare start returns
            // itself.
            return period.Split('-')[0].Trim();
        }
        /// <summary>
        /// Converting DayOfWeek gives 0 for Sunday up to 6 for Saturday, the index getDowGoHome
        /// reads.
        /// </summary>
        private string dateDOW(int day)
        {
            System.DateTime dt = new System.DateTime(curYear, curMonth, day);
            return goHomeAfter.getDowGoHome(Convert.ToInt32(dt.DayOfWeek));
        }
        private int timeInterval(SortedList<int, string> periods)
        {
            int result = 0;
            foreach (string s in periods.Values) result += timeInterval(s);
            return result;
        }
        /// <summary>
        /// An empty end counts 0 and an end before the start is clamped to 0; "8:00 - 12:30" gives
        /// 750 - 480 = 270.
        /// </summary>
        private int timeInterval(string period)
        {
            string[] s = period.Split('-');
            if (s[1].Trim() == "") return 0;
            return (Math.Max(timeStr2int(s[1]) - timeStr2int(s[0]), 0));
        }
        /// <summary>
        /// Minute of the day plus offset, never below 0: 8:05 with -10 gives "7:55", 0:05 with -10
        /// gives "0:00".
        /// </summary>
        private string timeNow(int offset, DateTime dt)
        {
            
            int i = Math.Max(hourMinute2minutes(dt.Hour, dt.Minute) + offset, 0);
            return int2timeStr(i);
        }

        /// <summary>
        /// Larger than any minute of the day (at most 1439), so the open period always sorts last
        /// among a day's periods.
        /// </summary>
        const int activePeriod = 9999;
        /// <summary>
        /// With final false the end is only provisional: the period goes back under activePeriod,
        /// so calcTotals counts it up to now while write still saves it as open.
        /// </summary>
        private void addActiveEnd(Day day, bool final, DateTime dt)
        {
            // if active period, add end
            int p = day.Periods.IndexOfKey(activePeriod);
            if (p > -1)
            {
                // get old start period
                string actualStart = periodStart(day.Periods.Values[p]);
                day.Periods.Remove(activePeriod);
                int point = activePeriod;
                // A final check-out stores the period by its start minute, as the reader does. That
                // closes it for good, so it is no longer found as active.
                if (final) point = -1;
                periodAdd(day.Date, point, actualStart + " - " + timeNow(Properties.Settings.Default.cCheckOutOffset, dt));
            }
        }

        private GoHomeAfter goHomeAfter;

        /// <summary>
        /// Rebuilds every derived value from data and changes no period except the provisional end
        /// of an open one.
        /// </summary>
        public void calcTotals()
        {
            expMonth = totalMonth = totalMonthNotToday = maxDayPeriods = 0;
            DaysMissing = new List<int>();
            for (int i = 1; i <= DateTime.DaysInMonth(curYear, curMonth); i++)
                DaysMissing.Add(i);
            foreach (Day day in data.Values)
            {
                DaysMissing.Remove(day.Date);
                // Must come before timeInterval: a period just opened by checkIn holds only its
                // start, with no dash to split on.
                addActiveEnd(day, false, DateTime.Now);

                day.TimeTotInt = timeInterval(day.Periods);
                day.TimeTot = int2timeStr(day.TimeTotInt);
                int exp = timeStr2int(day.TimeExp);
                day.TimeRel = int2timeStr(day.TimeTotInt - exp);
                // True when the day falls short of its expected time.
                day.TimeOver = (exp > day.TimeTotInt);

                totalMonth += day.TimeTotInt;
                if (!isToday(day.Date))
                    totalMonthNotToday += day.TimeTotInt;
                expMonth += exp;
                if (maxDayPeriods < day.Periods.Count) maxDayPeriods = day.Periods.Count;
            }
        }

        /// <summary>
        /// Returns false when a period is already open. The first check-in of a day creates its Day
        /// with the weekday's expected time.
        /// </summary>
        public bool checkIn()
        {
            int d = System.DateTime.Now.Day;
            int offset = 0;

            Day day = find(d);
            if (day == null)
            {
                data.Add(d,
                  new Day
                  {
                      Date = d,
                      DOW = gui.dow(curYear, curMonth, d, 10),
                      TimeExp = dateDOW(d),
                      Periods = new SortedList<int, string>()
                  });
                // Only that first check-in is moved back by cCheckInOffset minutes; 8:03 with a
                // setting of 5 becomes 7:58.
                offset = -Properties.Settings.Default.cCheckInOffset;
            }

            if (find(d).Periods.IndexOfKey(activePeriod) == -1)
            {
                // The period holds just its start; write saves it so, and calcTotals then adds a
                // provisional end.
                periodAdd(d, activePeriod, timeNow(offset, DateTime.Now));
                write();
                calcTotals();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Needs an entry for dt.Day, since addActiveEnd reads its periods; totals are not
        /// recalculated here.
        /// </summary>
        public void checkOut(DateTime dt)
        {
            Day day = find(dt.Day);
            addActiveEnd(day, true, dt);
            write();
        }

        /// <summary>
        /// dateIndex is a position in data, which is sorted by date, not the day of the month.
        /// </summary>
        public int periodCount(int dateIndex)
        {
            return data.Values[dateIndex].Periods.Count;
        }
        public string periodGet(int dateIndex, int periodIndex)
        {
            Day day = data.Values[dateIndex];
            if (day.Periods.Count <= periodIndex) return null;
            return day.Periods.Values[periodIndex];
        }
        /// <summary>
        /// The new value keeps the replaced period's key, so an open period stays open and the
        /// order follows the old start.
        /// </summary>
        public void periodSet(int dateIndex, int periodIndex, string value)
        {
            Day day = data.Values[dateIndex];
            // An index past the end adds the value as a new period, keyed by its start.
            int oldIndex = -1;
            if (day.Periods.Count > periodIndex)
            {
                oldIndex = day.Periods.Keys[periodIndex];
                day.Periods.RemoveAt(periodIndex);
            }
            periodAdd(day.Date, oldIndex, value);
        }

        public string expectedGet(int dateIndex)
        {
            Day day = data.Values[dateIndex];
            return day.TimeExp;
        }
        /// <summary>
        /// Neither saved nor totalled until write and calcTotals run.
        /// </summary>
        public void expectedSet(int dateIndex, string value)
        {
            Day day = data.Values[dateIndex];
            day.TimeExp = value;
        }

        /// <summary>
        /// A date that already has an entry makes SortedList.Add throw.
        /// </summary>
        public void dayAdd(int date, string firstPeriod)
        {
            data.Add(date,
              new Day
              {
                  Date = date,
                  DOW = gui.dow(curYear, curMonth, date, 10),
                  TimeExp = dateDOW(date),
                  Periods = new SortedList<int, string>(0)
              });
            periodAdd(date, -1, firstPeriod);
        }

        private Day find(int date)
        {
            foreach (Day d in data.Values)
                if (d.Date == date) return d;
            return null;
        }

        /// <summary>
        /// Key -1 means the period is keyed by the start minute of periodValue; nothing happens
        /// when the date has no Day.
        /// </summary>
        public void periodAdd(int date, int periodKey, string periodValue)
        {
            if (periodKey == -1)
                periodKey = timeStr2int(periodStart(periodValue));
            Day day = find(date);
            if (day != null)
            {
                // A key already in use makes Add throw; the catch keeps the existing period and
                // drops the new one.
                try { day.Periods.Add(periodKey, periodValue); }
                catch { }
            }
        }

        public void delete(int dateIndex, int periodIndex)
        {
            // Deleting the open period reopens the one before it: that period's text moves to the
            // activePeriod key, and its end is replaced at the next calcTotals.
            if (data.Values[dateIndex].Periods.IndexOfKey(activePeriod) == periodIndex)
            {
                if (periodIndex == 0)
                    throw new Exception("Can't delete 1st period when active");
                string start = periodGet(dateIndex, periodIndex - 1);
                data.Values[dateIndex].Periods.RemoveAt(periodIndex);
                data.Values[dateIndex].Periods.RemoveAt(periodIndex - 1);
                data.Values[dateIndex].Periods.Add(activePeriod, start);
            }
            else
            {
                data.Values[dateIndex].Periods.RemoveAt(periodIndex);
                if (data.Values[dateIndex].Periods.Count == 0)
                    data.RemoveAt(dateIndex);
            }
        }

        /// <summary>
        /// Overwrites the whole file in the format the constructor reads, for example "05 0800 1200
        /// 1230" for a closed morning and an open afternoon.
        /// </summary>
        public void write()
        {
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                foreach (Day day in data.Values)
                {
                    string line = day.Date.ToString("00") + " ";
                    // Only an expected time that differs from the weekday default is written, as
                    // "*HHMM".
                    if (day.TimeExp != dateDOW(day.Date))
                        line += "*" + timeStr2fileFormat(day.TimeExp) + " ";
                    foreach (KeyValuePair<int, string> kvp in day.Periods)
                    {
                        string[] period = kvp.Value.Split('-');
                        line += timeStr2fileFormat(period[0]) + " ";
                        // The open period is written with its start only, even when it has a
                        // provisional end, so it reloads as open.
                        if ((kvp.Key != activePeriod) && (period[1].Trim() != ""))
                            line += timeStr2fileFormat(period[1]) + " ";
                    }
                    sw.WriteLine(line.Trim());
                }
            }

        }

    }
}
