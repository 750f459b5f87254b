/*
 * Static helpers for the windows: short weekday names, removing leading zeros from date and time
 * strings, picking a combo box item from a value that may be zero-padded, and playing a wave file.
 */
using System;
using System.Windows.Controls;
using System.Media;

namespace Clock_Wise
{
    static public partial class gui
    {
        public const string periodSep = " - ";
        static public string dow(int year, int month, int date, int length)
        {
            DateTime thatDay = new DateTime(year, month, date);
            return dow(thatDay, length);
        }

        /// <summary>
        /// DayOfWeek.ToString gives the English enum name, not a localized one, cut to at most
        /// length characters; length 3 turns Wednesday into "Wed", and 10 keeps every name whole.
        /// </summary>
        static public string dow(DateTime dt, int length)
        {
            string dow = dt.DayOfWeek.ToString();
            if (dow.Length > length) { dow = dow.Substring(0, length); }
            return dow;
        }

        /// <summary>
        /// A string containing main.sepDate has every part stripped of all its leading zeros;
        /// otherwise one leading zero is dropped unless the time separator follows it, so "08:30"
        /// becomes "8:30" while "0:30" stays. Needs at least two characters.
        /// </summary>
        static public string no0(string s)
        {
            if (s.IndexOf(main.sepDate) > -1)
            {
                string fixedDate = "";
                string[] splitDate = s.Split(main.sepDate);
                foreach (string part in splitDate) { fixedDate = fixedDate + part.TrimStart(new char[] { '0' }) + main.sepDate; }
                return fixedDate.Remove(fixedDate.Length - 1);
            }
            else
            {
                if (s[0] == '0' && s[1] != month.sepTime) { s = s.Substring(1); }
                return s;
            }
        }

        /// <summary>
        /// Tries the value without leading zeros first, then padded to two digits, so "07" finds
        /// "7" in the unpadded hour list or "07" in the padded minute list; with neither, the
        /// selection is cleared.
        /// </summary>
        static public void setComboIndex(ComboBox cb, string value)
        {
            value = value.TrimStart(new char[] { '0' });
            if (value == "") { value = "0"; }
            cb.SelectedIndex = cb.Items.IndexOf(value);
            if (cb.SelectedIndex == -1) { cb.SelectedIndex = cb.Items.IndexOf(value.PadLeft(2,'0')); }
        }

        static public void playFile(bool play, string dir, string file, bool sync)
        {
            if (!play) { return; }
            SoundPlayer audio = new SoundPlayer(dir + "\\" + file);
            // When sync is true, the calling thread waits until the sound has finished. A sound file
            // that is missing or not a wave file is skipped, so the caller goes on.
            try { if (sync) { audio.PlaySync(); } else { audio.Play(); } }
            catch { }
        }

    }
}
