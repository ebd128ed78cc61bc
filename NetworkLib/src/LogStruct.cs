/*
 * Holds one log entry as time, log text and comment strings, plus a color for the log, a color for
 * the comment and a font style for the comment, all set by one constructor.
 */
using OfficeOpenXml;
using System.Drawing;

namespace NetworkLib
{
    class LogStruct
    {
        public string Log = "", Comment = "", Time = "";
        public Color LogColor, CommentColor;
        public FontStyle CommentFont;
        /// <summary>
        /// Assigns each argument as given, with no checks, so null strings stay null.
        /// </summary>
        public LogStruct(string time, string log, string comment, Color logColor, Color commentColor, FontStyle commentFont)
        {
            Time = time;
            Comment = comment;
            Log = log;
            LogColor = logColor;
            CommentColor = commentColor;
            CommentFont = commentFont;
        }
    }
}
