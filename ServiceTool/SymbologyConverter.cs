/*
 * Converts symbology names to numeric codes and defines the row type that links a digit table, a
 * value table and a barcode code. GenerateCodeList fills a static name-to-code table once from the
 * ListCodeTypes resource, and Parse looks names up in it. IndexTableRow calls Parse in its
 * constructor, so the list must be generated before rows are built; otherwise only the fixed and
 * numeric fallbacks apply. TermEncoding.Base64 is a process-wide switch that the row constructors
 * read.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using Verifier.UpdateServer.Properties;

namespace Verifier.UpdateServer
{
    public class TermEncoding
    {
        public static bool Base64 = true;
    }

    public class SymbologyParser
    {
        private static Hashtable _codeListTable;

        public static void GenerateCodeList()
        {
            try
            {
                // The table is built only while it is null. Once created it is kept even if
                // reading stops part way, so a later call does not retry.
                if (_codeListTable == null)
                {
                    _codeListTable = new Hashtable();
                    StringReader sr = new StringReader(Resources.ListCodeTypes);

                    String line;
                    do
                    {
                        line = sr.ReadLine();
                        if (!String.IsNullOrEmpty(line))
                        {
                            String[] fields = line.Split(';');
                            // Skips lines with fewer than two ';'-separated fields and the header
                            // line whose first field is "Code Name". A repeated name makes Add
                            // throw; the empty catch swallows it, and loading ends there.
                            if (fields.Length > 1 && fields[0].CompareTo("Code Name") != 0)
                                _codeListTable.Add(fields[0], fields[1]);
                        }
                    } while (line != null);
                }
            }
            catch { }
        }

        /// <summary>
        /// Resolves a name in three steps: a table entry whose code parses as an int, then the
        /// fixed "Interleaved 2 of 5" mapping, then text that is itself a number. Anything else
        /// gives 0. For example, "42" with no table entry yields 42, and "abc" yields 0.
        /// </summary>
        public static int Parse(String text)
        {
            int value;
            bool isNumeric;

            if ((_codeListTable != null) && (_codeListTable.ContainsKey(text)))
            {
                isNumeric = int.TryParse((String)_codeListTable[text], out value);
                if (isNumeric)
                    return value;
            }

            if (text.CompareTo("Interleaved 2 of 5") == 0)
                return 122;

            isNumeric = int.TryParse(text, out value);
            if (isNumeric)
                return value;

            return 0;
        }
    }

    public class IndexTableRow
    {
        private String _digitTableID;
        private String _valueTableID;
        private String _barcode;
        private String _analyseType;

        public String DigitTableID
        {
            get { return _digitTableID;}
            set { _digitTableID = value; }
        }

        public String DigitTableFileName
        {
            get { return "AI_" + _digitTableID.Replace(' ', '-'); }
        }

        public String ValueTableID
        {
            get { return _valueTableID; }
            set { _valueTableID = value; }
        }

        public String ValueTableFileName
        {
            get { return "LUT_" + _valueTableID.Replace(' ', '-'); }
        }

        public String Barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }

        public String AnalyseType
        {
            get { return _analyseType; }
            set { _analyseType = value; }
        }

        public IndexTableRow()
        {
        }

        public IndexTableRow(String digitTableID, String valueTableID, String barcode, String analyseType)
        {
            _digitTableID = digitTableID;
            _valueTableID = valueTableID;
            int barcodeValue = SymbologyParser.Parse(barcode);
            // The barcode is stored as the parsed number's text, so an unknown name is kept as
            // "0".
            _barcode = barcodeValue.ToString();
            if (TermEncoding.Base64)
            {
                _analyseType = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(analyseType));
            }
            else
            {
                _analyseType = analyseType;
            }
        }
    }
}
