/*
 * Holds one audit record: user id, full name and role, the time, the action, a reason, a detail
 * object and the XML message. The detail is either plain content or a nested Table, whose
 * PrintedIndex counters the panel resets and reads while painting. GetFormatedString turns a
 * string marked with <B>…</B> and <D>…</D> into a list of segments tagged Bold, StrikeOut or None,
 * in text order. The nested List, Row and format types are containers with public fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Audit_Trail_Viewer
{
    /// <summary>
    /// Every field is set by the full constructor and exposed through a getter/setter pair; Source
    /// alone is private.
    /// </summary>
    [Serializable]
    public class LogEntry
    {
        private int _revision;
        private string _author;
        private LogSource _source;
        private string _userid;
        private string _userfullname;
        private string _role;
        private DateTime _date;
        private string _action;
        private string _reason;
        /// <summary>
        /// Typed as object. The panel checks at paint time whether it is a LogEntry.Table and draws
        /// it row by row; anything else is passed to the renderer as a whole.
        /// </summary>
        private object _details; //LogEntry.Table
        private XmlDocument _xmlMsg;
        public int Revision
        {
            get { return _revision; }
            set { _revision = value; }
        }
        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }
        private LogSource Source
        {
            get { return _source; }
            set { _source = value; }
        }
        public string UserId
        {
            get { return _userid; }
            set { _userid = value; }
        }
        public string UserFullName
        {
            get { return _userfullname; }
            set { _userfullname = value; }
        }
        public string Role
        {
            get { return _role; }
            set { _role = value; }
        }
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }
        public string Action
        {
            get { return _action; }
            set { _action = value; }
        }
        public string Reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
        public object Detail
        {
            get { return _details; }
            set { _details = value; }
        }
        public XmlDocument XmlMsg
        {
            get { return _xmlMsg; }
            set { _xmlMsg = value; }
        }
        /// <summary>
        /// Requires XmlMsg to be set; with a null document, reading Msg throws
        /// NullReferenceException.
        /// </summary>
        public string Msg
        {
            get { return _xmlMsg.OuterXml; }
        }

        /// <summary>
        /// Private, so callers must supply the fields through one of the public constructors.
        /// </summary>
        private LogEntry() { } //not used
        /// <summary>
        /// Shorter form that records the source as LogSource.Unknown and forwards everything else
        /// to the full constructor.
        /// </summary>
        public LogEntry(int revision, string author, 
                        string userid, string userfullname, string role, DateTime date,
                        string action, string reason,
                        object details, XmlDocument xmlMsg)
            : this(revision, author,
                        LogSource.Unknown,
                        userid, userfullname, role, date,
                        action, reason,
                        details, xmlMsg) { }
        /// <summary>
        /// Stores each argument as given, with no checks, so null strings or a null detail reach
        /// the panel unchanged.
        /// </summary>
        public LogEntry(int revision, string author, LogSource source, 
                        string userid, string userfullname, string role, DateTime date,
                        string action, string reason,
                        object details, XmlDocument xmlMsg)
        {
            _revision = revision;
            _author = author;
            _source = source;

            _userid = userid;
            _userfullname = userfullname;
            _role = role;

            _date = date;
            _action = action;
            _reason = reason;

            _details = details;
            _xmlMsg = xmlMsg;
        }
        /// <summary>
        /// Dictionary keyed by string whose values are key/value Rows, plus a PrintedIndex counter
        /// like Table's.
        /// </summary>
        public class List : Dictionary<string, List.Row> //only strings
        {
            public int PrintedIndex;
            public class Row
            {
                public string _key;
                public string _value;
                public Row(string key, string value) { _key = key; _value = value; }
            }
        }
        public enum LogSource
        {
            /// <summary>
            /// Unknown is 999, apart from the numbered sources; the shorter constructor uses it as
            /// the default.
            /// </summary>
            Unknown = 999,
            Transwin32 = 1,
            LogTrail = 2,
            Morpheus = 3
        }
        /// <summary>
        /// A header Row plus data Rows of strings. The panel sets PrintedIndex and
        /// PrintedIndexDryMode to 0 before measuring and drawing, then reads them while the table
        /// is drawn row by row.
        /// </summary>
        public class Table
        {
            public Row _header;
            public List<Row> _rows;
            private int _numColumns;
            public int PrintedIndex;
            public int PrintedIndexDryMode;
            public class Row : List<string>
            {
                public bool IsSpecialForamt;
                public Row() { }
            }
            /// <summary>
            /// _numColumns is -1 without a header, and the header's cell count otherwise.
            /// </summary>
            public Table()
            {
                _header = new Row();
                _rows = new List<Row>();
                _numColumns = -1;
            }
            public Table(Row header)
            {
                _header = header;
                _rows = new List<Row>();
                _numColumns = _header.Count;
            }
        }

        
            /// <summary>
            /// The values are powers of two so they can be combined; GetFormatedString produces
            /// only None, Bold and StrikeOut.
            /// </summary>
            [Flags]
            public enum SpecialStringFormats : int
            {
                None = 0,
                Bold = 1,
                Underline = 2,
                StrikeOut = 4
            }
            /// <summary>
            /// One segment of text and its format; GetFormatedString returns these in the order
            /// they appear in the source string.
            /// </summary>
            public class StringWithFormat
            {
                public string myString = "";
                public SpecialStringFormats myFormat;
                public StringWithFormat(string str,
                        LogEntry.SpecialStringFormats formating)
                {
                    myString = str;
                    myFormat = formating;
                }
            }
            /// <summary>
            /// Markers searched by GetFormatedString: &lt;B&gt;…&lt;/B&gt; yields Bold and
            /// &lt;D&gt;…&lt;/D&gt; yields StrikeOut.
            /// </summary>
            private static string BoldBegin = "<B>";
            private static string BoldEnd = "</B>";
            private static string DeleteBegin = "<D>";
            private static string DeleteEnd = "</D>";
        
        /// <summary>
        /// Walks the string from index. Each step finds the nearer opening tag, emits any plain
        /// text before it, emits the tagged text up to its closing tag, and moves index past that
        /// closing tag. Example: "ab&lt;B&gt;cd&lt;/B&gt;ef" gives "ab" None, "cd" Bold, "ef" None.
        /// An empty string gives an empty list; a null string throws on Length.
        /// </summary>
        public static List<StringWithFormat> GetFormatedString(string originalString)
        {
            List<StringWithFormat> formatedStringsList = new List<StringWithFormat>();
            int index = 0;
            string str = "";
            
            while (index < originalString.Length)
            {
                int boldStartIndex = originalString.IndexOf(BoldBegin, index);
                int deleteStartIndex = originalString.IndexOf(DeleteBegin, index);
                if ( boldStartIndex >= 0 | deleteStartIndex >= 0) // any special sequences ?
                {
                    bool isFirstFormat = false;
                    bool isLastFormat = false;
                    if (deleteStartIndex < 0) // none of Delete ?
                    {
                        isFirstFormat = true; //use bold
                    }
                    else if (boldStartIndex < 0) // none of Bold ? 
                    {
                        isLastFormat = true; //use Delete
                    }
                    else // both kind of formats found ?
                    {
                        // The two tags differ in their second character, so they never start at
                        // the same index and exactly one of the flags is set.
                        isFirstFormat = boldStartIndex < deleteStartIndex; //closer
                        isLastFormat = boldStartIndex >= deleteStartIndex; //farther
                    }

                    if (isFirstFormat)
                    {
                        if (boldStartIndex >= index) //no problems with previous formating, 
                        { //doesnt work backwards into a previous occurance
                            if (boldStartIndex > index) // add previous non formated characters
                            {
                                formatedStringsList.Add(new StringWithFormat
                                                        (originalString.Substring(index, boldStartIndex - index),
                                                         LogEntry.SpecialStringFormats.None));
                            }
                            // The closing tag is searched from boldStartIndex, so a stray "</B>"
                            // before the opening tag, as in "</B>x<B>y</B>", is not matched.
                            int formatEndIndex = originalString.IndexOf(BoldEnd, boldStartIndex);
                            if (formatEndIndex > 0)
                            {
                                // The slice runs from the opening tag to the closing one, and
                                // Replace strips every <B> inside it, so "<B>a<B>b</B>" gives
                                // "ab". A <D> pair inside stays as literal text.
                                str = originalString.Substring(boldStartIndex, formatEndIndex - boldStartIndex);
                                str = str.Replace(BoldBegin, "");
                                formatedStringsList.Add(new StringWithFormat(str, LogEntry.SpecialStringFormats.Bold));
                                index = formatEndIndex + BoldEnd.Length; //advance index
                            }
                            else // no end sequence, keep the rest as it is
                            {
                                // The kept remainder includes the opening tag's text itself, and
                                // setting index to the length ends the loop.
                                formatedStringsList.Add(new StringWithFormat(originalString.Substring(boldStartIndex),
                                                                             LogEntry.SpecialStringFormats.None));
                                index = originalString.Length;
                            }
                        }
                    }
                    else if (isLastFormat)
                    {
                        if (deleteStartIndex >= index)
                        {
                            if (deleteStartIndex > index) // add previous non formated characters
                            {
                                formatedStringsList.Add(new StringWithFormat
                                                        (originalString.Substring(index, deleteStartIndex - index),
                                                         LogEntry.SpecialStringFormats.None));

                            }
                            // Searching from deleteStartIndex skips stray closing tags, as in the
                            // bold branch.
                            int formatEndIndex = originalString.IndexOf(DeleteEnd, deleteStartIndex);
                            if (formatEndIndex > 0)
                            {
                                // Same slicing as the bold branch; only <D> markers are stripped,
                                // so any <B> pair inside stays literal.
                                str = originalString.Substring(deleteStartIndex, formatEndIndex - deleteStartIndex);
                                str = str.Replace(DeleteBegin, "");
                                formatedStringsList.Add(new StringWithFormat
                                                        (str, LogEntry.SpecialStringFormats.StrikeOut));
                                index = formatEndIndex + DeleteEnd.Length; //advance index
                            }
                            else // no end sequence, keep the rest as it is
                            {
                                formatedStringsList.Add(new StringWithFormat(originalString.Substring(deleteStartIndex),
                                                                             LogEntry.SpecialStringFormats.None));
                                index = originalString.Length;
                            }
                        }
                    }
                    else
                    {
                        break; // something is wrog, stop
                    }

                }
                else //no special formats after before end
                {
                    if (index >= originalString.Length) 
                    {
                        break; //stop
                    }
                    // No tag remains, so the tail becomes one plain segment and the loop ends.
                    formatedStringsList.Add(new StringWithFormat(originalString.Substring(index),
                                                                 LogEntry.SpecialStringFormats.None));
                    index = originalString.Length;
                }
            }//while
            return formatedStringsList;
        } //GetformaedString
    }
}
