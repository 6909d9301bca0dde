/*
 * Builds uniform file-and-folder entries, either from the local disk or from XML entry nodes
 * returned by the data server, and then filters and sorts them for display. SvnListItem reduces
 * each source to the same fields: a Type of 4096 for folders or 8192 for files, a relative Name
 * that starts with "*" for folders, an extension-based FileType code, size, author, revision and
 * date. SvnListItemList has one constructor per source and keeps the accepted entries in
 * FileFolderList in input order. filterFileList copies a subset out by extension. The static
 * sortBy methods order such a list with an in-place quicksort on one key, and for descending order
 * they reverse it into a new list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Security.Principal;

namespace Ixberel.VrfDataServerClient
{
    /// <summary>
    /// One listed entry. The constructor used decides whether the fields come from the file system
    /// or from an XML node, and a value not read from the source keeps its default; for example,
    /// Size stays 0 for local folders.
    /// </summary>
    public class SvnListItem
    {
        /// <summary>
        /// 7300 days that are subtracted from folder dates only. In date order this moves a folder
        /// 7300 days ahead of a file with the same time stamp.
        /// </summary>
        public static TimeSpan FolderDTSpan = new TimeSpan(20*365,0,0,0);

        private string _name;
        /// <summary>
        /// 4096 marks a folder and 8192 a file. Both are single bits, so SvnListItemList tests them
        /// with a bitwise AND, and 0 means the kind could not be read.
        /// </summary>
        private int _type;
        /// <summary>
        /// One power-of-two code per known extension and 2048 for any other file. Local folders
        /// keep 0, and server items keep -1 until a file name is parsed.
        /// </summary>
        private int _fileType;
        /// <summary>
        /// The upper-case extension without its dot, such as "TXT", or "" for folders and
        /// extensionless names. The file-type sort compares this text, not FileType.
        /// </summary>
        private string _fileTypeString;
        private long _size;
        private string _author;
        /// <summary>
        /// -1 for local items, the parsed commit revision for server items, and 0 when the server
        /// entry has none.
        /// </summary>
        private int _revisionNumber;
        private DateTime _commitDateTime;
        /// <summary>
        /// Only the local constructor sets this false, for a path ending in ':' and the separator
        /// whose listing failed with an IOException. The list constructors skip such items.
        /// </summary>
        private bool _isValid;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int Type
        {
            get { return _type; }
            set {_type=value; }
        }

        public int FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }

        public string FileTypeString
        {
            get { return _fileTypeString; }
            set { _fileTypeString = value; }
        }

        public long Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public int RevisionNumber
        {
            get { return _revisionNumber; }
            set { _revisionNumber = value; }
        }

        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }

        public DateTime CommitDateTime
        {
            get{return _commitDateTime;}
            set{_commitDateTime=value;}
        }

        public bool IsValid
        {
            get { return _isValid;}
            set { _isValid = value; }
        }

        /// <summary>
        /// An entry with no source: numeric fields are 0, IsValid is false, the date is
        /// DateTime.MinValue and the strings other than Name are null.
        /// </summary>
        public SvnListItem()
        {
            _name = "";
            _type = 0;
        }
        /// <summary>
        /// 对local 文件或目录 Item 初始化 
        /// 注：传入的是为目录或文件项赋的绝对路径
        /// 得到的相对路径为从当前Revision的根目录开始的相对路径
        /// </summary>
        /// <param name="paraentString">是本fileInfoString的父级目录为所属Revision路径的绝对路径</param>
        public SvnListItem(string fileInfoString, string paraentString)
        {
            // A local item starts out valid, and only the drive-root case below clears the flag.
            _isValid = true;
            _name = fileInfoString;
            _type = 0;

            // ss is the platform separator and subS is ":" followed by it, which is how a
            // drive-root path such as "C:\" ends.
            string ss = Path.DirectorySeparatorChar.ToString();
            string subS = ":" + ss;
            _name = fileInfoString;
            _revisionNumber = -1;
            
            bool bIsDiretory=false;
            // Listing subdirectories serves as the directory test: success means a folder, an
            // IOException means a file, and any other exception type leaves the constructor and
            // reaches the caller.
            try
            {
                Directory.GetDirectories(fileInfoString);
                bIsDiretory = true;
            }
            catch(IOException ee)
            {
                // A drive root whose listing fails is marked invalid, but bIsDiretory stays false,
                // so it still goes through the file branch below.
                string strError = ee.ToString();
                //当为驱动器目录时 GetDirectories 方法取不到值，出错信息为不是一个目录，所以判断下
                if (fileInfoString.EndsWith(subS))
                    _isValid = false;
                else
                    bIsDiretory = false;

            }

            _type = bIsDiretory ? 4096 : 8192;

            if (bIsDiretory)
            {

                // DirectoryInfo is read only for the folder's write time; folders get no size,
                // type code or author.
                DirectoryInfo info = new DirectoryInfo(_name);
                string sString = _name;


                // The relative name is cut from the absolute path by the parent's length alone, so
                // paraentString must be a true prefix. For example, "D:\rev\sub" with parent
                // "D:\rev" leaves "\sub", and dropping the leading separator gives "sub".
                if (paraentString.Length > 0)
                {
                    _name = sString.Substring(paraentString.Length);
                    if (_name.StartsWith(ss))//remove "/"
                        _name = _name.Substring(1);
                }
                // Folders get a "*" prefix here and in the XML constructor, so the name alone
                // shows the kind, and a folder never equals a file of the same name.
                _name = "*" + _name;

                
                _fileType = 0;
                _fileTypeString = "";
                
                // LastWriteTime is local time. The 1980 check keeps the 7300-day subtraction well
                // above DateTime.MinValue, below which Add would throw.
                _commitDateTime = info.LastWriteTime;
                if (_commitDateTime.Year > 1980)
                    _commitDateTime = _commitDateTime.Add(-FolderDTSpan);
                
                _author = "";

            }
            else
            {
                try
                {
                    // The type codes come from the extension of _name, which still holds the full
                    // path at this point. A failure leaves whatever codes were already set.
                    getFileTypeFromFileName(_name, ref _fileType, ref _fileTypeString);
                }
                catch
                {
                }

                // Length and LastWriteTime are read straight from disk, so a file that disappeared
                // after listing throws out of the constructor.
                FileInfo info = new FileInfo(_name);
                _size = info.Length;
                _commitDateTime = info.LastWriteTime;
                try
                {
                    // The author is the Windows account that owns the file, read from its access
                    // control list; if the owner can't be read or translated, the author is left
                    // empty.
                    _author = System.IO.File.GetAccessControl(fileInfoString).GetOwner(typeof(NTAccount)).ToString();
                }
                catch
                {
                    _author = "";
                }
                string sString = _name;
                // The same prefix cut as for folders applies here, so "D:\rev\a.txt" with parent
                // "D:\rev" gives "a.txt"; files get no "*".
                if (paraentString.Length > 0)
                {
                    _name = sString.Substring(paraentString.Length);
                    if (_name.StartsWith(ss))//remove "/"
                        _name = _name.Substring(1);
                }


            }


        }

        /// <summary>
        /// 对服务器上的文件或目录 Item 初始化
        /// </summary>
        public SvnListItem(XmlNode node)
        {
            // For a server item, each field is read in its own try block, so a missing or
            // malformed element only leaves that field at its fallback while the rest are still
            // filled.
            _isValid = true;


            _name = "";
            _type = 0;
            // -1 stands until a file name is parsed below, so server folders keep it.
            _fileType = -1;

            //type
            int iType = 0;
            string ssType = "";
            try
            {
                // Only the exact kind "file" makes a file, and any other kind value becomes a
                // folder. A missing attribute leaves Type at 0, which SvnListItemList then skips.
                ssType = node.Attributes["kind"].Value;
                iType = (ssType.CompareTo("file") == 0) ? 8192 : 4096;
                _type = iType;
            }
            catch
            {
            }

            //name
            try
            {
                _name = node["name"].FirstChild.Value;
                // The raw name goes through CheckBase64EncodeOnDataServer by reference before the
                // folder prefix is added or the extension is read, so both work on its result.
                VrfDataServerDllClient.CheckBase64EncodeOnDataServer(ref _name);
                // An item whose kind could not be read gets neither the prefix nor a file type,
                // and its FileTypeString stays null.
                if (_type == 4096)
                {
                    _name = "*" + _name;
                    _fileTypeString = "";
                }
                else if (_type == 8192)
                {
                    getFileTypeFromFileName(_name, ref _fileType, ref _fileTypeString);
                }
                
            }
            catch
            {

            }

            //size
            try
            {

                // A missing or non-numeric size gives 0, the same value a local folder has.
                _size = Int64.Parse(node["size"].FirstChild.Value);
            }
            catch
            {
                _size = 0;
            }

            //commit
            try
            {
                // A missing commit element or revision attribute gives 0, unlike the -1 of local
                // items.
                _revisionNumber = int.Parse(node["commit"].Attributes["revision"].Value);
            }
            catch
            {
                _revisionNumber = 0;
            }
            try
            {
                
                _author = node["commit"]["author"].FirstChild.Value;
            }
            catch
            {
                _author = "";
            }
            try
            {
                //date
                string ssDT = node["commit"]["date"].FirstChild.Value;
                // The date must have exactly six fractional digits and a trailing 'Z'; it is
                // parsed as UTC and kept in UTC, while local items carry local LastWriteTime
                // values. A date that does not match leaves DateTime.MinValue.
                _commitDateTime = DateTime.ParseExact(ssDT, "yyyy-MM-dd'T'HH:mm:ss.ffffff'Z'", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal|System.Globalization.DateTimeStyles.AdjustToUniversal);
                // This is the same folder shift as for local folders, applied only when Type is
                // the folder value.
                if (_type == 4096 && _commitDateTime.Year > 1980)
                    _commitDateTime = _commitDateTime.Add(-FolderDTSpan);

            }
            catch
            {

            }
        }


        /// <summary>
        /// Sets both codes from the extension of the _name field, so it must run after _name is
        /// assigned. It starts from 2048 and "", and an extensionless name keeps those values
        /// because Substring(1) on "" throws and the exception is caught.
        /// </summary>
        private void getFileTypeFromFileName(string fileName, ref int fileType, ref string fileTypeString)
        {

            fileType = 2048;
            fileTypeString = "";
            string fileExt = "";
            try
            {
                fileExt = Path.GetExtension(_name);
                fileExt = fileExt.ToUpper();
                // For example, "report.pdf" gives ".PDF" in fileExt and "PDF" in the string, and
                // the switch below then sets 256.
                fileTypeString = fileExt.Substring(1);
            }
            catch
            {
            }

            try
            {
                // Each known extension maps to one power-of-two code. The four image extensions
                // share 64, .ZIP and .VRFDEVDATA share 1024, and unknown extensions keep 2048.
                switch (fileExt)
                {
                    case ".TWS":
                        fileType = 1;
                        break;
                    case ".TWJ":
                        fileType = 8;
                        break;
                    case ".TWP":
                        fileType = 2;
                        break;
                    case ".XML":
                        fileType = 4;
                        break;
                    case ".CSV":
                        fileType = 128;
                        break;
                    case ".BMP":
                        fileType = 16;
                        break;
                    case ".PNG":
                        fileType = 32;
                        break;
                    case ".TIF":
                    case ".TIFF":
                    case ".JPG":
                    case ".JPEG":
                        fileType = 64;
                        break;
                    case ".PDF":
                        fileType = 256;
                        break;
                    case ".TXT":
                        fileType = 512;
                        break;
                    case ".ZIP":
                    case ".VRFDEVDATA":
                        fileType = 1024;
                        break;
                    default:
                        break;
                }
            }
            catch
            {
            }

        }
    }
    /// <summary>
    /// Holds the entries of one listing in FileFolderList, built from an XML list node or from
    /// local paths, and offers filtering and static sorting of such lists.
    /// </summary>
    public class SvnListItemList
    {
        private List<SvnListItem> _folderList;
        private List<SvnListItem> _fileList;
        private List<SvnListItem> _fileFolderList;
        public List<SvnListItem> FolderList
        {  get{return _folderList;}
        }

        public List<SvnListItem> FileList
        {
            get { return _fileList; }
        }

        public List<SvnListItem> FileFolderList
        {
            get { return _fileFolderList; }
        }

        public SvnListItemList(XmlNode node)
        {
            if(_folderList==null)
                _folderList =new List<SvnListItem>();
            if(_fileList==null)
                _fileList =new List<SvnListItem>();
            if(_fileFolderList==null)
                _fileFolderList =new List<SvnListItem>();
            _fileList.Clear();
            _folderList.Clear();
            _fileFolderList.Clear();

            // A null node, or a node not named "list", gives an empty list rather than an error.
            if (node == null)
                return;

            if (node.Name.CompareTo("list") == 0)
            {
                // Only direct "entry" children are read, in document order.
                XmlNodeList fileOrFolderList = node.SelectNodes("entry");
                SvnListItem item;
                foreach (XmlNode entry in fileOrFolderList)
                {
                    item = new SvnListItem(entry);
                    // Items with Type 0, whose kind attribute could not be read, match neither bit
                    // and are dropped; folders and files go into the same list.
                    if ((item.Type & 4096) != 0)
                    {
                        _fileFolderList.Add(item);
                    }
                    else if ((item.Type & 8192) != 0)
                    {
                        _fileFolderList.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// 对local目录初始化
        /// </summary>
        /// <param name="fileInfos">目录中的项，为绝对路径</param>
        /// <param name="parentStr">此目录的上级目录为所属Revision路径的绝对路径</param>
        public SvnListItemList(string[] fileInfos, string parentStr)
        {
            if (_folderList == null)
                _folderList = new List<SvnListItem>();
            if (_fileList == null)
                _fileList = new List<SvnListItem>();
            if (_fileFolderList == null)
                _fileFolderList = new List<SvnListItem>();
            _fileList.Clear();
            _folderList.Clear();
            _fileFolderList.Clear();

            // A null array gives an empty list. parentStr must not be null, or every item throws
            // inside the loop and is skipped.
            if (fileInfos == null)
                return;

            SvnListItem item = null;
            string itemStr="";
            foreach (string fString in fileInfos)
            {
                try
                {
                    itemStr = fString;
                    // With no parent, a trailing separator is trimmed, so "C:\" becomes "C:" and
                    // no longer matches the drive-root ending that SvnListItem marks invalid.
                    if (parentStr.Length == 0)
                    {

                        if (itemStr.EndsWith(Path.DirectorySeparatorChar.ToString()))
                            itemStr = itemStr.Substring(0, fString.Length - 1);

                    }

                    // An exception from one path is swallowed so the remaining paths are still
                    // listed, and only valid items are kept.
                    item = new SvnListItem(itemStr, parentStr);
                    if (item.IsValid)
                    {
                        _fileFolderList.Add(item);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Runs the same steps as the array overload, for a List of absolute paths.
        /// </summary>
        public SvnListItemList(List<string> fileInfos, string parentStr)
        {
            if (_folderList == null)
                _folderList = new List<SvnListItem>();
            if (_fileList == null)
                _fileList = new List<SvnListItem>();
            if (_fileFolderList == null)
                _fileFolderList = new List<SvnListItem>();
            _fileList.Clear();
            _folderList.Clear();
            _fileFolderList.Clear();

            if (fileInfos == null)
                return;

            SvnListItem item=null;
            string itemStr="";
            foreach (string fString in fileInfos)
            {
                try
                {
                    itemStr = fString;
                    if (parentStr.Length == 0)
                    {
                        
                        if (itemStr.EndsWith(Path.DirectorySeparatorChar.ToString()))
                            itemStr = itemStr.Substring(0, fString.Length - 1);
                            
                    }

                    item = new SvnListItem(itemStr, parentStr);
                    if (item.IsValid)
                    {
                        _fileFolderList.Add(item);
                    }
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// 生成符合要求的文件列表
        /// </summary>
        /// <param name="onlyDirectory">只列出目录</param>

        public void filterFileList(out List<SvnListItem> filteredList, string filter, bool onlyDirectory)
        {
            // filteredList is always a new list; it shares the items with FileFolderList but not
            // the list itself.
            filteredList = new List<SvnListItem>();

            string fileExt;
            // A null filter throws here, before any filtering. Patterns are lower-cased, split on
            // ';', stripped of one leading '*', and empty ones are skipped: "*.txt;*.CSV;" gives
            // ".txt" and ".csv", while "*" alone gives nothing.
            string ssFilter = filter.ToLower();
            List<string> filterExts =new List<string>();
            try
            {
                string[] ssFs = ssFilter.Split(';');

                string ss = "";
                for (int i = 0; i < ssFs.Length; i++)
                {
                    if (ssFs[i].Length == 0) continue;
                    if (ssFs[i].StartsWith("*"))//check both file filter .txt or just .txt
                        ss = ssFs[i].Substring(1);
                    else
                        ss = ssFs[i];

                    if (ss.Length > 0)
                        filterExts.Add(ss);
                }
            }
            catch
            {
                filterExts.Add(ssFilter);
            }

            for (int i = 0; i < _fileFolderList.Count; i++)
            {
                // Folders pass every filter, onlyDirectory included. The exact comparisons with
                // 4096 and 8192 mean entries of any other Type are never copied.
                if (_fileFolderList[i].Type == 4096)
                {
                        filteredList.Add(_fileFolderList[i]);
                }
                else if (_fileFolderList[i].Type == 8192)
                {
                    if (onlyDirectory)
                        continue;
                    // "*.*" anywhere in the filter admits every file, whatever the other patterns
                    // say.
                    if (filter.Contains("*.*"))
                    {
                        filteredList.Add(_fileFolderList[i]);
                        continue;
                    }

                    try
                    {
                        // Files without an extension are excluded. Otherwise the lower-cased
                        // extension must equal a pattern exactly, so a pattern such as "a*.txt"
                        // matches nothing.
                        fileExt = Path.GetExtension(_fileFolderList[i].Name);
                        if (fileExt.Length == 0)
                            continue;//no extend
                        fileExt = fileExt.ToLower();
                        if (filterExts.Contains(fileExt))
                            filteredList.Add(_fileFolderList[i]);

                    }
                    catch
                    { 
                    }
                }

            }

        }

        //true 正常；false倒排
        public static void sortByName(ref List<SvnListItem> sortedList, bool ascending)
        {
            // The given list object is sorted ascending in place. For descending order a new
            // reversed list is assigned to the ref argument, so other references to the original
            // list still see ascending order.
            if (sortedList.Count == 0)
                return;
            // Names are compared with string.CompareTo, which is culture-sensitive, and folder
            // names carry their "*" prefix into the comparison.
            quick_sort_name(sortedList, 0, sortedList.Count - 1);
            if (!ascending)
            {
                List<SvnListItem> ss = new List<SvnListItem>();
                for (int i = sortedList.Count-1; i >= 0; i--)
                {
                    ss.Add(sortedList[i]);
                }
                sortedList = ss;
            }

        }

        //true 正常；false倒排
        public static void sortByDateTime(ref List<SvnListItem> sortedList, bool ascending)
        {
            // The same pattern, by date. DateTime.Compare looks only at ticks, so UTC server dates
            // and local file dates are compared as raw values.
            if (sortedList.Count == 0)
                return;
            quick_sort_datetime(sortedList, 0, sortedList.Count - 1);
            if (!ascending)
            {
                List<SvnListItem> ss = new List<SvnListItem>();
                for (int i = sortedList.Count-1; i >= 0; i--)
                {
                    ss.Add(sortedList[i]);
                }
                sortedList = ss;
            }

        }

        //true 正常；false倒排
        public static void sortByFileSize(ref List<SvnListItem> sortedList, bool ascending)
        {
            if (sortedList.Count == 0)
                return;
            // Sizes compare as longs; local folders and server items without a size count as 0.
            quick_sort_FileSize(sortedList, 0, sortedList.Count - 1);
            if (!ascending)
            {
                List<SvnListItem> ss = new List<SvnListItem>();
                for (int i = sortedList.Count-1; i >= 0; i--)
                {
                    ss.Add(sortedList[i]);
                }
                sortedList = ss;
            }
        }

        //true 正常；false倒排
        public static void sortByFileType(ref List<SvnListItem> sortedList, bool ascending)
        {
            if (sortedList.Count == 0)
                return;
            // Sorts by FileTypeString, so files with the same extension end up next to each other,
            // and folders, all with "", form their own group.
            quick_sort_FileType(sortedList, 0, sortedList.Count - 1);
            if (!ascending)
            {
                List<SvnListItem> ss = new List<SvnListItem>();
                for (int i = sortedList.Count-1; i >= 0; i--)
                {
                    ss.Add(sortedList[i]);
                }
                sortedList = ss;
            }
        }

        /// <summary>
        /// A Hoare-style quicksort on Name over left to right inclusive, using the middle element's
        /// value as the pivot. Equal keys stop both scans and get swapped, which keeps the parts
        /// balanced when many keys are equal, and the order of equal items is not kept.
        /// </summary>
        private static void quick_sort_name(List<SvnListItem> a, int left, int right)
        {
            if (a.Count == 0)
                return;
            int i, j;
            i = left; /* index of leftmost element */
            j = right; /* index of rightmost element */
            // The pivot item is held by reference; swaps may move it, but its key does not change,
            // so each scan finds a stopping element inside the range.
            SvnListItem tmp,name = a[(left + right) / 2];
            do
            {
            /* find the first element that is greater than or equal to 
             * the partition element starting from the left index. */
                while (a[i].Name.CompareTo(name.Name) < 0 ) ++i;
            /* find an element that is smaller than or equal to 
             * the partition element starting from the right index. */

                while (a[j].Name.CompareTo(name.Name) > 0) --j;
            // When the indexes cross, a[left..j] hold keys no greater than the pivot and
            // a[i..right] keys no smaller, and each part is then sorted recursively.
            if (i <= j) /* if the indexes have not crossed, swap */
            {
                tmp = a[i];
                a[i] = a[j];
                a[j] = tmp;
                i++; j--;
            }
            } while (i <= j);
            /* the procedure is finished when the indexes cross */
            if (left < j)
                quick_sort_name(a, left, j);
            /* the lower part */
            if (i < right)
                quick_sort_name(a, i, right);
            /* the upper part */
        }

        /// <summary>
        /// The same partition scheme, on Size. Trace for sizes 5,1,3 with pivot 1: i stops at 5, j
        /// moves down to the 1, the swap gives 1,5,3 and the indexes cross. Only the right part 5,3
        /// recurses, with pivot 5, and its swap gives 1,3,5.
        /// </summary>
        private static void quick_sort_FileSize(List<SvnListItem> a, int left, int right)
        {
            if (a.Count == 0)
                return;

            int i, j;
            i = left; /* index of leftmost element */
            j = right; /* index of rightmost element */
            SvnListItem tmp,name = a[(left + right) / 2];
            do
            {
                /* find the first element that is greater than or equal to 
                 * the partition element starting from the left index. */
                while (a[i].Size < name.Size) ++i;
                /* find an element that is smaller than or equal to 
                 * the partition element starting from the right index. */
                while (a[j].Size > name.Size) --j;
                if (i <= j) /* if the indexes have not crossed, swap */
                {
                    tmp = a[i];
                    a[i] = a[j];
                    a[j] = tmp;
                    i++; j--;
                }
            } while (i <= j);
            /* the procedure is finished when the indexes cross */
            if (left < j)
                quick_sort_FileSize(a, left, j);
            /* the lower part */
            if (i < right)
                quick_sort_FileSize(a, i, right);
            /* the upper part */
        }

        /// <summary>
        /// The same scheme on FileTypeString, compared with culture-sensitive string.CompareTo.
        /// </summary>
        private static void quick_sort_FileType(List<SvnListItem> a, int left, int right)
        {
            if (a.Count == 0)
                return;
            int i, j;
            i = left; /* index of leftmost element */
            j = right; /* index of rightmost element */
            SvnListItem tmp, name = a[(left + right) / 2];
            do
            {
                /* find the first element that is greater than or equal to 
                 * the partition element starting from the left index. */
                while (a[i].FileTypeString.CompareTo(name.FileTypeString) < 0) ++i;
                /* find an element that is smaller than or equal to 
                 * the partition element starting from the right index. */
                while (a[j].FileTypeString.CompareTo(name.FileTypeString) > 0) --j;
                if (i <= j) /* if the indexes have not crossed, swap */
                {
                    tmp = a[i];
                    a[i] = a[j];
                    a[j] = tmp;
                    i++; j--;
                }
            } while (i <= j);
            /* the procedure is finished when the indexes cross */
            if (left < j)
                quick_sort_FileType(a, left, j);
            /* the lower part */
            if (i < right)
                quick_sort_FileType(a, i, right);
            /* the upper part */
        }

        /// <summary>
        /// The same scheme on CommitDateTime through DateTime.Compare. Uneven splits deepen the
        /// recursion, up to one level per item in the worst case.
        /// </summary>
        private static void quick_sort_datetime(List<SvnListItem> a, int left, int right)
        {
            if (a.Count == 0)
                return;

            int i, j;
            i = left; /* index of leftmost element */
            j = right; /* index of rightmost element */
            SvnListItem tmp,name = a[(left + right) / 2];
            do
            {
                /* find the first element that is greater than or equal to 
                 * the partition element starting from the left index. */
                while (DateTime.Compare(a[i].CommitDateTime, name.CommitDateTime) < 0) ++i;
                /* find an element that is smaller than or equal to 
                 * the partition element starting from the right index. */
                while (DateTime.Compare(a[j].CommitDateTime, name.CommitDateTime) > 0) --j;
                if (i <= j) /* if the indexes have not crossed, swap */
                {
                    tmp = a[i];
                    a[i] = a[j];
                    a[j] = tmp;
                    i++; j--;
                }
            } while (i <= j);
            /* the procedure is finished when the indexes cross */
            if (left < j)
                quick_sort_datetime(a, left, j);
            /* the lower part */
            if (i < right)
                quick_sort_datetime(a, i, right);
            /* the upper part */
        }

    }
}
