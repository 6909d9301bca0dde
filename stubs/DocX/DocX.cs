// Stand-in for the DocX library (namespace Novacode): a Word document (.docx) loaded from a file,
// with text replaced in its body, headers and footers, and saved back over the file. A .docx is
// a zip archive of XML parts; the text lies in the w:t elements of each paragraph (w:p), where
// one word may be split over several runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Novacode
{
    public class DocX : IDisposable
    {
        private const string WordNamespace = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        private readonly string _fileName;
        private readonly List<KeyValuePair<string, byte[]>> _entries = new List<KeyValuePair<string, byte[]>>();
        private readonly Dictionary<string, XmlDocument> _textParts = new Dictionary<string, XmlDocument>();

        private DocX(string fileName)
        {
            _fileName = fileName;
            using (ZipArchive archive = ZipFile.OpenRead(fileName))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    using (Stream stream = entry.Open())
                    using (MemoryStream memory = new MemoryStream())
                    {
                        stream.CopyTo(memory);
                        _entries.Add(new KeyValuePair<string, byte[]>(entry.FullName, memory.ToArray()));
                    }
                }
            }
            foreach (KeyValuePair<string, byte[]> entry in _entries)
            {
                if (IsTextPart(entry.Key))
                {
                    XmlDocument xml = new XmlDocument();
                    xml.PreserveWhitespace = true;
                    xml.XmlResolver = null;
                    using (MemoryStream memory = new MemoryStream(entry.Value))
                    {
                        xml.Load(memory);
                    }
                    _textParts[entry.Key] = xml;
                }
            }
            if (_textParts.Count == 0)
            {
                throw new InvalidDataException("Not a Word document: " + fileName);
            }
        }

        /// <summary> Opens the .docx file; Save writes it back to the same file. </summary>
        public static DocX Load(string filename)
        {
            return new DocX(filename);
        }

        /// <summary>
        /// Replaces each occurrence of searchValue in the paragraphs' text by newValue. With
        /// escapeRegEx, searchValue is literal text, otherwise a regular expression; with
        /// useRegExSubstitutions, "$1" and the like in newValue take the matched groups. The
        /// replacement keeps the formatting of the run where the match begins. Changes are not
        /// tracked and formatting is not compared (the formatting arguments are not used).
        /// </summary>
        public void ReplaceText(string searchValue, string newValue, bool trackChanges, RegexOptions options, object newFormatting, object matchFormatting, MatchFormattingOptions fo, bool escapeRegEx, bool useRegExSubstitutions)
        {
            if (string.IsNullOrEmpty(searchValue))
            {
                throw new ArgumentException("searchValue cannot be empty", "searchValue");
            }
            Regex regex = new Regex(escapeRegEx ? Regex.Escape(searchValue) : searchValue, options);
            foreach (XmlDocument xml in _textParts.Values)
            {
                List<XmlElement> paragraphs = new List<XmlElement>();
                foreach (XmlNode node in xml.GetElementsByTagName("p", WordNamespace))
                {
                    paragraphs.Add((XmlElement)node);
                }
                foreach (XmlElement paragraph in paragraphs)
                {
                    ReplaceInParagraph(paragraph, regex, newValue ?? "", useRegExSubstitutions);
                }
            }
        }

        /// <summary> Writes the document back to the file it was loaded from. </summary>
        public void Save()
        {
            using (FileStream file = new FileStream(_fileName, FileMode.Create, FileAccess.Write))
            using (ZipArchive archive = new ZipArchive(file, ZipArchiveMode.Create))
            {
                foreach (KeyValuePair<string, byte[]> entry in _entries)
                {
                    ZipArchiveEntry zipEntry = archive.CreateEntry(entry.Key);
                    using (Stream stream = zipEntry.Open())
                    {
                        XmlDocument xml;
                        if (_textParts.TryGetValue(entry.Key, out xml))
                        {
                            XmlWriterSettings settings = new XmlWriterSettings();
                            settings.Encoding = new UTF8Encoding(false);
                            using (XmlWriter writer = XmlWriter.Create(stream, settings))
                            {
                                xml.Save(writer);
                            }
                        }
                        else
                        {
                            stream.Write(entry.Value, 0, entry.Value.Length);
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            _entries.Clear();
            _textParts.Clear();
        }

        private static bool IsTextPart(string name)
        {
            if (!name.StartsWith("word/", StringComparison.OrdinalIgnoreCase) || !name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            string file = name.Substring(5);
            return file.Equals("document.xml", StringComparison.OrdinalIgnoreCase)
                || file.StartsWith("header", StringComparison.OrdinalIgnoreCase)
                || file.StartsWith("footer", StringComparison.OrdinalIgnoreCase);
        }

        private static void ReplaceInParagraph(XmlElement paragraph, Regex regex, string newValue, bool useRegExSubstitutions)
        {
            // The text elements of this paragraph, not those of paragraphs nested in it.
            List<XmlElement> texts = new List<XmlElement>();
            foreach (XmlNode node in paragraph.GetElementsByTagName("t", WordNamespace))
            {
                XmlNode owner = node.ParentNode;
                while (owner != null && !(owner.LocalName == "p" && owner.NamespaceURI == WordNamespace))
                {
                    owner = owner.ParentNode;
                }
                if (owner == paragraph)
                {
                    texts.Add((XmlElement)node);
                }
            }
            if (texts.Count == 0)
            {
                return;
            }
            StringBuilder full = new StringBuilder();
            foreach (XmlElement text in texts)
            {
                full.Append(text.InnerText);
            }
            MatchCollection matches = regex.Matches(full.ToString());
            // From the last match to the first, so the positions of the earlier ones stay valid.
            for (int m = matches.Count - 1; m >= 0; m--)
            {
                Match match = matches[m];
                if (match.Length == 0)
                {
                    continue;
                }
                string replacement = useRegExSubstitutions ? match.Result(newValue) : newValue;
                int start = match.Index;
                int end = match.Index + match.Length;
                int offset = 0;
                bool inserted = false;
                foreach (XmlElement text in texts)
                {
                    string value = text.InnerText;
                    int runStart = offset;
                    int runEnd = offset + value.Length;
                    offset = runEnd;
                    if (runEnd <= start || runStart >= end)
                    {
                        continue;
                    }
                    int cutFrom = Math.Max(start, runStart) - runStart;
                    int cutTo = Math.Min(end, runEnd) - runStart;
                    string newText = value.Substring(0, cutFrom) + (inserted ? "" : replacement) + value.Substring(cutTo);
                    inserted = true;
                    text.InnerText = newText;
                    text.SetAttribute("space", "http://www.w3.org/XML/1998/namespace", "preserve");
                }
            }
        }
    }
}
