using System;

namespace TalreTo.util
{
    /// <summary>
    /// The formats put the largest unit first and use a 24-hour clock; "zz" appends the signed hour
    /// offset from UTC.
    /// </summary>
    internal static class Constants
    {
        /// <summary>date/time format, used to display both date and time values of LDDocuments, in UI and Excel</summary>
        public const String COLUMN_DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";
        /// <summary>used in UI only</summary>
        public const String COLUMN_DATE_FORMAT_WITH_TZONE = "yyyy-MM-dd HH:mm:ss zz";

        /// <summary>used in UI only</summary>
        public const String COLUMN_DATE_FORMAT_SHORT = "yyyy-MM-dd";
    }
}
