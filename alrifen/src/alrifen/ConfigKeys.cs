/*
 * Holds the configuration key names used to look up the accepted-MIME regular expressions for each
 * office format and two timeout values.
 */
using System;

namespace alrifen
{
    [Serializable()]
    public class ConfigKeys
    {
        //supported_formats_keys
        public static String WordSupportedMimeRegex = "wordAcceptedMimesRegex";
        public static String ExcelSupportedMimeRegex = "excelAcceptedMimesRegex";
        public static String PowerpointSupportedMimeRegex = "powerpointAcceptedMimesRegex";
        public static String VisioSupportedMimeRegex = "visioAcceptedMimesRegex";
        public static String MSProjectSupportedMimeRegex = "msprojectAcceptedMimesRegex";
        //timeout_keys
        public static String WaitingProgramTimeout = "waitingProgramTimeout";
        /// <summary>
        /// Both timeout keys sit in the same store as the MIME-regex keys, so each name must be
        /// unique across all of them.
        /// </summary>
        public static String StillActiveCheckTimeout = "stillActiveCheckTimeout";
   }
}
