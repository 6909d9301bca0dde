/*
 * Formats dates, times and combined date-times according to the user configuration attribute
 * CULTURE/DATETIMEFORMAT. "LANG" is also the default when the setting can't be read, and it uses
 * the culture from BasicFunctions.GetCurrentCultureInfo. "SYSTEM" uses the Windows user default
 * locale, and any other value gives fixed ISO-style patterns with the invariant culture.
 * FormatDate, FormatTime and GetDateAndTimeFormat each repeat this three-way choice, and their
 * SYSTEM branches share a cached CultureInfo held in static fields. FormatDateAndTime relies on
 * GetDateAndTimeFormat and uses the pattern and culture it returns as a pair.
 */
using System;
using System.Globalization;

namespace Verifier.Device
{
    public class DateTimeFormatHelper
    {
        /// <summary>
        /// Cached culture for the SYSTEM branch, rebuilt whenever the current user locale ID
        /// differs from lastUserLCID.
        /// </summary>
        static CultureInfo SystemCultureInfo = new CultureInfo("en-us");
        /// <summary>
        /// Starts at 0, so the first SYSTEM lookup that returns a nonzero locale ID creates the
        /// cached culture.
        /// </summary>
        static int lastUserLCID = 0;

        public static string FormatDate(DateTime datetime)
        {
            string datestr = "";
            CultureInfo usedCulture = CultureInfo.InvariantCulture;
            try
            {
                string datetimeformattype = "LANG";
                try
                {
                    // A missing CULTURE element or attribute throws here, and the exception is
                    // swallowed, leaving the "LANG" default.
                    datetimeformattype = Ixberel.IO.Configuration.Configuration.User.Xml["CULTURE"].Attributes["DATETIMEFORMAT"].Value;
                }
                catch { }
                string dateformat = "";
                if (datetimeformattype.CompareTo("LANG") == 0)
                {
                    usedCulture = BasicFunctions.GetCurrentCultureInfo();
                    dateformat = usedCulture.DateTimeFormat.ShortDatePattern;
                }
                else if (datetimeformattype.CompareTo("SYSTEM") == 0)
                {
                    // The locale ID is read on every call, so a change of the Windows user locale
                    // is picked up at the next call. The cache means a new CultureInfo is built
                    // only when that ID changes.
                    int userlcid = (int)Ixberel.IO.Configuration.NativeMethods.GetUserDefaultLCID();
                    if (DateTimeFormatHelper.lastUserLCID != userlcid)
                    {
                        DateTimeFormatHelper.lastUserLCID = userlcid;
                        DateTimeFormatHelper.SystemCultureInfo = new CultureInfo(userlcid);
                    }
                    usedCulture = DateTimeFormatHelper.SystemCultureInfo;
                    dateformat = DateTimeFormatHelper.SystemCultureInfo.DateTimeFormat.ShortDatePattern;
                }
                else
                {
                    dateformat = "yyyy-MM-dd";
                }
                datestr = datetime.ToString(dateformat, usedCulture);
            }
            catch
            {
                // The fallback pattern is used with whatever culture was chosen before the
                // failure. That is still the invariant culture unless the LANG or SYSTEM lookup
                // had already succeeded.
                datestr = datetime.ToString("yyyy-MM-dd", usedCulture);
            }
            return datestr;
        }

        public static string FormatTime(DateTime datetime)
        {
            string datestr = "";
            CultureInfo usedCulture = CultureInfo.InvariantCulture;
            try
            {
                string datetimeformattype = "LANG";
                try
                {
                    datetimeformattype = Ixberel.IO.Configuration.Configuration.User.Xml["CULTURE"].Attributes["DATETIMEFORMAT"].Value;
                }
                catch { }
                string timeformat = "";
                if (datetimeformattype.CompareTo("LANG") == 0)
                {
                    usedCulture = BasicFunctions.GetCurrentCultureInfo();
                    timeformat = usedCulture.DateTimeFormat.LongTimePattern;
                }
                else if (datetimeformattype.CompareTo("SYSTEM") == 0)
                {
                    int userlcid = (int)Ixberel.IO.Configuration.NativeMethods.GetUserDefaultLCID();
                    if (DateTimeFormatHelper.lastUserLCID != userlcid)
                    {
                        DateTimeFormatHelper.lastUserLCID = userlcid;
                        DateTimeFormatHelper.SystemCultureInfo = new CultureInfo(userlcid);
                    }
                    usedCulture = DateTimeFormatHelper.SystemCultureInfo;
                    timeformat = DateTimeFormatHelper.SystemCultureInfo.DateTimeFormat.LongTimePattern;
                }
                else
                {
                    // The colons are quoted so they stay literal; an unquoted ':' would be
                    // replaced by the culture's time separator.
                    timeformat = "HH':'mm':'ss";
                }
                datestr = datetime.ToString(timeformat, usedCulture);
            }
            catch
            {
                datestr = datetime.ToString("HH':'mm':'ss", usedCulture);
            }
            return datestr;
        }


        /// <summary>
        /// Returns one pattern for date and time and sets usedCulture to the culture it must be
        /// formatted with; the caller's incoming culture is always overwritten.
        /// </summary>
        public static string GetDateAndTimeFormat(ref System.Globalization.CultureInfo usedCulture)
        {
            string format = "";
            usedCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                string datetimeformattype = "LANG";
                try
                {
                    datetimeformattype = Ixberel.IO.Configuration.Configuration.User.Xml["CULTURE"].Attributes["DATETIMEFORMAT"].Value;
                }
                catch { }
                string dateformat = "";
                string timeformat = "";
                if (datetimeformattype.CompareTo("LANG") == 0)
                {
                    usedCulture = BasicFunctions.GetCurrentCultureInfo();
                    dateformat = usedCulture.DateTimeFormat.ShortDatePattern;
                    // The leading space separates the short date from the long time in the
                    // combined pattern.
                    timeformat = " " + usedCulture.DateTimeFormat.LongTimePattern;

                }
                else if (datetimeformattype.CompareTo("SYSTEM") == 0)
                {
                    int userlcid = (int)Ixberel.IO.Configuration.NativeMethods.GetUserDefaultLCID();
                    if (DateTimeFormatHelper.lastUserLCID != userlcid)
                    {
                        DateTimeFormatHelper.lastUserLCID = userlcid;
                        DateTimeFormatHelper.SystemCultureInfo = new CultureInfo(userlcid);
                    }
                    usedCulture = DateTimeFormatHelper.SystemCultureInfo;
                    dateformat = DateTimeFormatHelper.SystemCultureInfo.DateTimeFormat.ShortDatePattern;
                    timeformat = " " + DateTimeFormatHelper.SystemCultureInfo.DateTimeFormat.LongTimePattern;
                }
                else
                {
                    dateformat = "yyyy-MM-dd";
                    // Together with the date part this gives yyyy-MM-ddTHH:mm:ss. 'T' is not a
                    // format specifier, so it is copied literally, and the unquoted colons print
                    // as ':' because the invariant culture's time separator is ':'.
                    timeformat = "THH:mm:ss";
                }
                format = dateformat + timeformat;
            }
            catch
            {
                // On failure the pattern falls back to a space-separated form and the culture is
                // reset with it, so the pattern and culture stay consistent.
                format = "yyyy-MM-dd HH:mm:ss";
                usedCulture = System.Globalization.CultureInfo.InvariantCulture;
            }
            return format;
        }



        /// <summary>
        /// Returns an empty string if building the pattern or formatting the value throws.
        /// </summary>
        public static string FormatDateAndTime(DateTime datetime)
        {
            string datestr = "";
            try
            {
                System.Globalization.CultureInfo usedCulture = System.Globalization.CultureInfo.InvariantCulture;
                string format = GetDateAndTimeFormat(ref usedCulture);
                datestr = datetime.ToString(format, usedCulture);
            }
            catch
            {
            }
            return datestr;
        }

    }
}
