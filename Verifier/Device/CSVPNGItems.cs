/*
 * Loads rows from a semicolon-separated UTF-8 text file into CSVPNGItem records keyed by the
 * integer in each row's first column, and looks them up by that number. CreatTableFromFile reads
 * the header to find the "Overall", "Code Type" and "1D Code" columns, then builds one item per
 * non-empty data line in a shared Hashtable. GetItemPerJobNr reads from that table, so it finds
 * only rows loaded by an earlier call.
 */
using System;
using System.Text;
using System.Collections;
using System.IO;

namespace Verifier.Device
{
    public class CSVPNGItem
    {
        
        /// <summary>
        /// Starts at -1, so an item built with the parameterless constructor has no job number
        /// until one is assigned.
        /// </summary>
        private int _jobNr = -1;
        public int JobNr
        {                
           get{return _jobNr;}
           set { _jobNr = value ;}
        }
        private string _codeContent;
        public string CodeContent
        {
            get { return _codeContent; }
            set { _codeContent = value; }
        }
        private int _codeType;
        public int CodeType
        {
            get { return _codeType; }
            set {  _codeType = value ;}
        }
        private bool _is1D;
        public bool Is1D
        {
            get { return _is1D; }
            set { _is1D = value; }
        }
        /// <summary>
        /// The loader sets this to the header line and the item's own data line, joined by a
        /// newline.
        /// </summary>
        private string _content;
        public string Content
        {
            get { return _content; }
            set
            {
                _content = value;
            
            }
        }
        public CSVPNGItem()
        {
            _jobNr = -1;
        }

        public CSVPNGItem(int jobnr, string codecontent, int codetype, bool is1DCode, string contentstr)
        {
            _jobNr = jobnr;
            _codeContent = codecontent;
            _codeType = codetype;
            _is1D  = is1DCode;
            _content = contentstr;
        }

    }

    public class CSVPNGItems
    {
               
        /// <summary>
        /// Maps the boxed int job number to its CSVPNGItem. Repeated loads add to the same table
        /// without clearing it.
        /// </summary>
        private Hashtable _myTable;
        public CSVPNGItems()
        {
            _myTable = new Hashtable();
        }

        public void CreatTableFromFile(string filename)
        {
            StreamReader stream = null;
            try
            {
                stream = new StreamReader(File.Open(filename, FileMode.Open, FileAccess.Read
                                                    , FileShare.Read)
                                          , System.Text.Encoding.UTF8);

                char columnsplitter = ';';

                // The first line is the header. If the file is empty it is null, Split throws, and
                // the outer catch leaves the table unchanged.
                string content = stream.ReadLine();
                string[] columnStrings = content.Split(columnsplitter);
                int identificationnumIndex = -1;
                int codeTypeIndex = -1;
                int is1DCodeIndex = -1;
                // Matching is exact and case-sensitive. A column missing from the header keeps
                // index -1, and its property stays at its default.
                for (int i = 0; i < columnStrings.Length; i++)
                {
                    if (columnStrings[i].CompareTo("Overall") == 0)
                    {
                        identificationnumIndex = i;
                    }
                    else if (columnStrings[i].CompareTo("Code Type") == 0)
                    {
                        codeTypeIndex = i;
                    }
                    else if (columnStrings[i].CompareTo("1D Code") == 0)
                    {
                        is1DCodeIndex = i;
                    }
                 }
                String dataline = null;
                CSVPNGItem onFaceData = null;

                int identificationnumber = -1;

                // Loops until ReadLine returns null at end of file. Blank lines are read but
                // produce no item.
                do
                {
                    try
                    {
                        dataline = stream.ReadLine();
                        if (!string.IsNullOrEmpty(dataline))
                        {
                            columnStrings = dataline.Split(columnsplitter);
                             onFaceData = new CSVPNGItem();
                             onFaceData.Content = content + "\n" + dataline;
                             // The > 0 test also passes over a matching header in column 0, so
                             // only later columns fill these properties.
                             if (identificationnumIndex > 0 && columnStrings.Length > identificationnumIndex)
                             {
                                 onFaceData.CodeContent = columnStrings[identificationnumIndex];
                             }
                             if (codeTypeIndex > 0 && columnStrings.Length > codeTypeIndex)
                             {
                                 onFaceData.CodeType = int.Parse(columnStrings[codeTypeIndex]);
                             }
                             if (is1DCodeIndex > 0 && columnStrings.Length > is1DCodeIndex)
                             {
                                 var iss1d = int.Parse(columnStrings[is1DCodeIndex]);
                                 // Any positive value, for example 2, gives true; 0 or a negative
                                 // value gives false.
                                 onFaceData.Is1D=(iss1d>0);
                             }
                            // A first column that is not an integer throws here, and the inner
                            // catch drops only that row. A non-integer Code Type or 1D Code value
                            // drops the row the same way.
                            identificationnumber = int.Parse(columnStrings[0]);
                            onFaceData.JobNr = identificationnumber ;
                            // For a repeated job number, the first row read is kept and later ones
                            // are ignored.
                            if (!_myTable.Contains(identificationnumber))
                            {
                                
                                _myTable.Add(identificationnumber, onFaceData );
                                
                            }
                        }

                    }
                    catch
                    {
                    }

                } while (dataline != null);

            }
            catch
            {
            }
            finally
            {
                // Runs even when the header read fails, so the file handle is released on every
                // path.
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }
        /// <summary>
        /// Returns the item stored for that job number, or null when none was loaded.
        /// </summary>
        public  CSVPNGItem GetItemPerJobNr(int jobnumber)
        {
            try
            {
                if (_myTable != null && _myTable.ContainsKey(jobnumber))
                {
                    return  _myTable[jobnumber] as CSVPNGItem;
                }
            }
            catch
            {
            }
            return null;
        }
    }
}
