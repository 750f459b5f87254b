using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Clock_Wise;
using Xunit;

// The tests change the working directory, where month keeps its files.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Clock_Wise.Tests
{
    /// <summary>
    /// Drives month as main and report do, in a fresh folder with a 24-hour culture unless a case
    /// needs a 12-hour one. Under Mono, month cannot read its file back (that reaches gui.no0 and
    /// so main, a WPF type), so what is written is checked in the file itself.
    /// </summary>
    public class MonthTests : IDisposable
    {
        readonly string oldDir = Directory.GetCurrentDirectory();
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
        readonly Properties.Settings set = Properties.Settings.Default;
        readonly DateTime today = DateTime.Today;

        public MonthTests()
        {
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            set.Reload();
        }

        public void Dispose()
        {
            set.Reload();
            Thread.CurrentThread.CurrentCulture = oldCulture;
            Directory.SetCurrentDirectory(oldDir);
            Directory.Delete(dir, true);
        }

        month thisMonth()
        {
            return new month(today.Year, today.Month, set.cGoHomeTimeHours, set.cGoHomeTimeMinutes);
        }

        string[] fileLines(int year, int mon)
        {
            return File.ReadAllLines("TIME" + year + "." + mon.ToString("00"));
        }

        [Fact]
        public void CheckInOpensTheDayAndRefusesASecondCheckIn()
        {
            // An offset of a whole day clamps the start at 0:00, whatever the time.
            set.cCheckInOffset = 24 * 60;
            month m = thisMonth();

            Assert.True(m.checkIn());
            Assert.Equal(new[] { today.Day.ToString("00") + " 0000" }, fileLines(today.Year, today.Month));
            Assert.False(m.checkIn());
            Assert.Equal(1, m.periodCount(0));
        }

        [Fact]
        public void CheckOutClosesTheOpenPeriod()
        {
            // The file keeps 24-hour times under a 12-hour clock culture too.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);
            set.cCheckInOffset = 24 * 60;
            month m = thisMonth();
            m.checkIn();

            m.checkOut(today.AddHours(23).AddMinutes(59));

            Assert.Equal(new[] { today.Day.ToString("00") + " 0000 2359" }, fileLines(today.Year, today.Month));
            Assert.Equal("0:00 - 23:59", m.periodGet(0, 0));

            // main then plays the check-out sound; a box ticked with no file chosen plays nothing.
            gui.playFile(true, set.cCheckOutDir, set.cCheckOutFile, true);

            // Checking in and out once more the same day, as around a break, keeps both periods.
            m.checkIn();
            m.checkOut(today.AddHours(23).AddMinutes(59));

            Assert.Equal(2, m.periodCount(0));
        }

        [Fact]
        public void ReportFiguresSumTheMonth()
        {
            month m = new month(2020, 1, 8, 0);
            m.dayAdd(2, "8:00 - 12:00");
            m.periodAdd(2, -1, "13:00 - 17:30");
            m.dayAdd(3, "9:00 - 15:00");
            m.calcTotals();

            month.Day over = m.data[2], under = m.data[3];
            Assert.Equal(new object[] { "8:30", "0:30", false }, new object[] { over.TimeTot, over.TimeRel, over.TimeOver });
            Assert.Equal(new object[] { "6:00", "-2:00", true }, new object[] { under.TimeTot, under.TimeRel, under.TimeOver });
            Assert.Equal("14:30", m.dataTotalMonthAbs);
            Assert.Equal("-1:30", m.dataTotalMonthRel);
            Assert.Equal(29, m.dataDaysMissing.Count);
            Assert.DoesNotContain(2, m.dataDaysMissing);
            Assert.Equal("7:15", m.dataDayAverage);
            Assert.Equal(2, m.dataDayPeriods);

            // In the current month, today is left out of the average only once it has an entry.
            m = thisMonth();
            m.dayAdd(today.Day == 1 ? 2 : 1, "8:00 - 16:00");
            m.calcTotals();

            Assert.Equal("8:00", m.dataDayAverage);
        }

        [Fact]
        public void ReportEditsReplaceOrAddPeriodsAndStarOnlyChangedExpectedTimes()
        {
            month m = new month(2020, 1, 8, 0);
            m.dayAdd(2, "8:00 - 12:00");
            m.dayAdd(3, "0:00 - 6:00");

            m.periodSet(0, 0, "7:00 - 12:00");
            m.periodSet(0, 1, "13:00 - 14:00");
            m.periodSet(1, 1, "22:00 - 23:00");
            m.expectedSet(0, "6:00");
            m.expectedSet(1, "8:00");
            m.write();

            Assert.Equal(2, m.periodCount(0));
            Assert.Equal(new[] { "02 *0600 0700 1200 1300 1400", "03 0000 0600 2200 2300" }, fileLines(2020, 1));
        }

        [Fact]
        public void DeletingTheLastPeriodMakesTheDayMissingAgain()
        {
            month m = new month(2020, 1, 8, 0);
            m.dayAdd(2, "8:00 - 12:00");

            m.delete(0, 0);
            m.calcTotals();

            Assert.Equal(0, m.dataDays);
            Assert.Contains(2, m.dataDaysMissing);
        }

        [Fact]
        public void DeletingTheOpenPeriodReopensTheOneBeforeButNeverTheFirst()
        {
            month m = thisMonth();
            m.checkIn();
            Assert.Throws<Exception>(() => m.delete(0, 0));

            m.periodAdd(today.Day, -1, "0:00 - 0:01");
            m.delete(0, 1);
            m.write();

            Assert.Equal(1, m.periodCount(0));
            Assert.Equal(new[] { today.Day.ToString("00") + " 0000" }, fileLines(today.Year, today.Month));
        }

        [Fact]
        public void DayAddFillsAMissingDay()
        {
            month m = new month(2020, 1, 8, 0);

            m.dayAdd(6, "8:00 - 16:00");
            m.calcTotals();

            Assert.DoesNotContain(6, m.dataDaysMissing);
            Assert.Equal(new object[] { "8:00 - 16:00", "8:00", "Monday" },
                         new object[] { m.periodGet(0, 0), m.data[6].TimeTot, m.data[6].DOW });
        }

        [Fact]
        public void GoHomeTimeFollowsTodaysShortfallUntilItIsMet()
        {
            month m = thisMonth();
            m.dayAdd(today.Day, "8:00 - 10:00");
            m.calcTotals();

            Assert.Equal("-6:00", m.dataTotalDayRel);
            Assert.Equal("16:30", m.dataGoHome(today.AddHours(10).AddMinutes(30), "H:mm"));
            // A 12-hour clock culture reads the same time of day.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);
            Assert.Equal("19:30", m.dataGoHome(today.AddHours(13).AddMinutes(30), "H:mm"));

            m.periodAdd(today.Day, -1, "11:00 - 18:00");
            m.calcTotals();

            Assert.Equal("", m.dataGoHome(today.AddHours(18), "H:mm"));
        }

        [Fact]
        public void WeekdayOverrideFromTheSettingsSetsThatDaysExpectedTime()
        {
            // 1 January 2020 is a Wednesday; the invariant culture's week starts on Sunday.
            set.cGoHomeTimeDOW1 = 3;
            set.cGoHomeTimeHours1 = 6;
            set.cGoHomeTimeMinutes1 = 30;
            month m = new month(2020, 1, 8, 0);
            m.dayAdd(1, "8:00 - 12:00");
            m.dayAdd(2, "8:00 - 12:00");

            Assert.Equal("6:30", m.expectedGet(0));
            Assert.Equal("8:00", m.expectedGet(1));

            // The stored day is a position in the settings list, which starts at the culture's
            // first day: with Monday first, position 3 is Thursday the 2nd.
            CultureInfo mondayFirst = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            mondayFirst.DateTimeFormat.FirstDayOfWeek = DayOfWeek.Monday;
            Thread.CurrentThread.CurrentCulture = mondayFirst;
            m = new month(2020, 1, 8, 0);
            m.dayAdd(1, "8:00 - 12:00");
            m.dayAdd(2, "8:00 - 12:00");

            Assert.Equal("8:00", m.expectedGet(0));
            Assert.Equal("6:30", m.expectedGet(1));
        }
    }
}
