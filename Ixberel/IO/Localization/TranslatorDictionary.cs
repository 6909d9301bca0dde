/*
 * Loads translated strings from XML language files into a key-to-text dictionary and swaps them
 * when the active culture changes. A language index is loaded from an index file or built by
 * scanning a directory of language files, and it lists each language's LCID, name and file;
 * RefreshLanguageIndex must therefore succeed before any language can be loaded. Setting
 * CurrentLanguage to a listed culture reloads the entries, resolves LINK chains, fills missing
 * keys from the fallback language and then raises CultureChanged. Translate and GetIDFromDictionay
 * read the loaded entries, and GetFlag maps cultures to flag images from the resources.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Drawing;
using System.IO;

using System.Text.RegularExpressions; 
using System.Windows.Forms;
using Ixberel.IO.Localization.Properties;

namespace Ixberel.IO.Localization
{
    /// <summary>
    /// Delegate CultureEventHandler, used to implement custom cultrueevents handler
    /// </summary>
    /// <param name="e">CultureEventArgs</param>
    public delegate void CultureEventHandler(CultureEventArgs e);
    
    /// <summary>
    /// Main class for localization 
    /// </summary>
    public class TranslatorDictionary : Dictionary<string, string>
    {
        
		/// <summary>
		/// Event: CultureChanged. This event is raised when the current language
		/// is changing.
		/// </summary>        
		public event CultureEventHandler CultureChanged;
	
		/// <summary>
		/// Raises the <see cref="CultureChanged "/> event.
		/// </summary>
		/// <param name="e">The <see cref="CultureEventArgs"/> that contains the event data.</param>
		public void OnCultureChanged(CultureEventArgs e)
		{
			// Checking for null first means raising the event with no subscribers does nothing
			// instead of throwing.
			if (CultureChanged != null)
				CultureChanged(e);
		}        
        /// <summary>
        /// CurrentLanguage CultureInfo
        /// </summary>
        public CultureInfo CurrentLanguage
        {
            get
            {
                return _currentLanguage;
            }
            set
            {
                // The comparison is by LCID, so assigning a different CultureInfo object for the
                // same LCID does not reload anything. LoadTranslationDictionary sets the stored
                // culture itself and throws if the language is not in the index.
                if (_currentLanguage.LCID != value.LCID)
                {
                    LoadTranslationDictionary(value);
                }
            }
        }

        /// <summary>
        /// FallbackLanguage CultureInfo
        /// </summary>
        public CultureInfo FallbackLanguage
        {
            get
            {
                return _fallbackLanguage;
            }
            set
            {
                // Only the stored value changes here; the new fallback takes effect the next time
                // a language is loaded.
                _fallbackLanguage = value;
            }
        }

        /// <summary>
        /// CurrentLanguageFlag Image
        /// </summary>
        public Image CurrentLanguageFlag
        {
            get
            {
                // The image is looked up again on every read from the current LCID, so it is null
                // while the culture is still the invariant one set by the constructor.
                return GetFlag(_currentLanguage);
            }
        }

        /// <summary>
        /// AvailableLanguages array with CultureInfos
        /// </summary>
        /// 
        public CultureInfo[] AvailableLanguages
        {
            get
            {
                // ToArray returns a new array, so callers cannot change the internal list through
                // it.
                return _availableLanguages.ToArray();
            }
        }
        /// <summary>
        /// Read from Application.ProductName in the public constructor and checked by
        /// ReplaceTW32Text when loaded text is post-processed.
        /// </summary>
        private string _productName = "";        
        /// <summary>
        /// Only creates the key-to-ID map; the language list, index and cultures stay unset.
        /// </summary>
        private TranslatorDictionary()
        {
            _keyToIDDictionary = new Dictionary<string, string>();
        }
        /// <summary>
        /// The language list must exist before RefreshLanguageIndex runs, because that method
        /// clears it and refills it. Both cultures start as invariant, so the first assignment to
        /// CurrentLanguage always loads a dictionary. Index errors from RefreshLanguageIndex
        /// propagate out of the constructor.
        /// </summary>
        public TranslatorDictionary(string indexfile)
        {
            _consoleout = false;
			_consoleoutmissingtranslation = false;
			_consoleoutsuppressemtymissings = false;
            _availableLanguages = new List<CultureInfo>();
            RefreshLanguageIndex(indexfile);
            _productName = Application.ProductName;
            _currentLanguage = CultureInfo.InvariantCulture;
            _fallbackLanguage = CultureInfo.InvariantCulture;
            _keyToIDDictionary = new Dictionary<string, string>();
        }
        /// <summary>
        /// Changes only the recorded culture object; unlike the CurrentLanguage setter, it loads no
        /// entries and raises no event.
        /// </summary>
        public void SetLanguageLCID(int lcid)
        {            
            if (_currentLanguage.LCID != lcid)
            {                
                _currentLanguage = new CultureInfo(lcid);
            }
        }

        /// <summary>
        /// The path may be a directory or an index file. For a directory, an index is built in
        /// memory from every file in it; for a file, the index is loaded as is and its folder
        /// becomes the base for FILE attributes. Either way the result is then checked and turned
        /// into the list of available cultures, throwing if the root is wrong, no languages are
        /// listed, or an LCID cannot be parsed.
        /// </summary>
        public void RefreshLanguageIndex(string indexfile)
        {            
            //Fast build from translation files
            if ((File.GetAttributes(indexfile) & FileAttributes.Directory) == FileAttributes.Directory)
            {
                // FILE attributes in the index are stored as bare file names, so this directory is
                // later prefixed to them when a language file is opened.
                _languageFilePath = indexfile;                    
                _xmllanguageindex = new XmlDocument();
                // With no resolver set, external resources referenced by the XML are not fetched
                // while loading.
                _xmllanguageindex.XmlResolver = null;
                _xmllanguageindex.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><DICTIONARY><INDEX/></DICTIONARY>");
                // The template already contains INDEX, so InsertNode returns that existing element
                // instead of creating a second one.
                XmlNode lanindex = InsertNode(_xmllanguageindex, _xmllanguageindex.DocumentElement, "INDEX");
                string[] langfiles = Directory.GetFiles(indexfile);
                foreach (string tfile in langfiles)
                {
                    // Any file that fails to parse, has another root, or lacks an LCID or NAME
                    // attribute on LANGUAGE is skipped silently; only the files that qualify
                    // become ITEM entries.
                    try
                    {
                        XmlDocument xmltfile = new XmlDocument();
                        xmltfile.XmlResolver = null;
                        xmltfile.Load(tfile);
                        XmlNode node = xmltfile.DocumentElement;
                        // A qualifying file looks like DICTIONARY > LANGUAGE with LCID and NAME
                        // attributes, and it is indexed as ITEM with LCID, NAME and FILE, e.g.
                        // LCID 1031 with FILE set to the file's name.
                        if (node.Name == "DICTIONARY")
                        {
                            XmlNode nodelan = xmltfile.DocumentElement["LANGUAGE"];
                            if (nodelan != null)
                            {
                                string lcid = nodelan.Attributes["LCID"].Value;
                                string name = nodelan.Attributes["NAME"].Value;
                                string file = Path.GetFileName(tfile);
                                XmlNode newitemnode = AddNode(_xmllanguageindex, lanindex, "ITEM");
                                EditAttribute(_xmllanguageindex, newitemnode, "LCID", lcid);
                                EditAttribute(_xmllanguageindex, newitemnode, "NAME", name);
                                EditAttribute(_xmllanguageindex, newitemnode, "FILE", file);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else
            {                    
                // An index file is expected to sit in the same folder as the language files it
                // names.
                _languageFilePath = Path.GetDirectoryName(indexfile);                    
                _xmllanguageindex = new XmlDocument();
                _xmllanguageindex.XmlResolver = null;
                _xmllanguageindex.Load(indexfile);                    
            }

            //Analize Index File 
            XmlElement docelement = _xmllanguageindex.DocumentElement;
            // This check and those below apply to both the built and the loaded index.
            if (docelement.Name != "DICTIONARY")
            {
                throw(new Exception("Can not load the language index file, the root not have to be 'DICTIONARY'!"));
            }
                
            // The list is cleared only after the root check passes, so a bad root leaves the
            // previous language list intact, while a later failure leaves it empty or partly
            // filled.
            XmlNodeList itemlist = docelement.SelectNodes("INDEX/ITEM");
            _availableLanguages.Clear();
            if (itemlist.Count < 1)
            {
                throw(new Exception("Can not create the language index without any found languages!"));
            }            
            for (int i = 0; i < itemlist.Count; i++)
            {
                try
                {
                    // Each LCID must be an integer that CultureInfo accepts; either failure is
                    // rethrown naming the entry's FILE attribute.
                    _availableLanguages.Add(new CultureInfo(Int32.Parse(itemlist[i].Attributes["LCID"].Value)));
                }
                catch (Exception)
                {
                    throw(new Exception("Can not load the language index for language file " + itemlist[i].Attributes["FILE"].Value));
                }
            }                

        }
        /// <summary>
        /// Replaces the whole dictionary with the entries of the desired language and then adds
        /// fallback entries for keys it lacks. The current culture is reset to invariant before
        /// validation, so a failure leaves the dictionary empty and the culture invariant.
        /// CultureChanged is raised only when the method reaches its end.
        /// </summary>
        private void LoadTranslationDictionary(CultureInfo desiredLanguage)
        {
            // Clear dictionary
            Clear();
            // IDs are collected only when the key-to-ID map is still empty, normally on the first
            // language load, so later loads keep the IDs from that first file.
            bool buildKeyIndex = (_keyToIDDictionary.Count == 0);
            // Validate desired language on available languages
            _currentLanguage = CultureInfo.InvariantCulture;
            // The desired culture must be in the available list by LCID; otherwise the current
            // culture stays invariant and the method throws.
            for (int i = 0; i < _availableLanguages.Count; i++)
            {                
                if (_availableLanguages[i].LCID == desiredLanguage.LCID)
                {
                    _currentLanguage = desiredLanguage;
                    break;
                }               
            }            
            if (_currentLanguage == CultureInfo.InvariantCulture)
            {
                throw(new Exception("The desired language is not a valid language for translation!"));
            }
            // The index entry is found by XPath on the LCID attribute, e.g.
            // INDEX/ITEM[@LCID="1038"].
            XmlNode languageindexnode = _xmllanguageindex.DocumentElement.SelectSingleNode("INDEX/ITEM[@LCID=\"" + _currentLanguage.LCID.ToString() + "\"]");
            if (languageindexnode == null)
            {
                throw(new Exception("The desired language dictionary is not available!"));
            }
            // For example, a directory "Lang" and FILE "hu.xml" give "Lang" + separator +
            // "hu.xml".
            string languagefile = _languageFilePath + Path.DirectorySeparatorChar + languageindexnode.Attributes["FILE"].Value;
            XmlDocument xmllanguagefile = new XmlDocument();
            xmllanguagefile.XmlResolver = null;
            // A parse or IO error is rethrown as a general format message, and the original
            // exception is not kept.
            try
            {
                xmllanguagefile.Load(languagefile);
            }
            catch (Exception)
            {
                throw(new Exception("The desired language dictionary can not be loaded, because do not have a valid format!"));
            }
            XmlElement languagenode = null;
            try
            {
                languagenode = xmllanguagefile.DocumentElement["LANGUAGE"];
            }
            catch (Exception)
            {
                throw(new Exception("The desired language dictionary can not be loaded, because not contains a valid dictionary!"));
            }
            // Each ITEM needs a KEY attribute and supplies either VALUE directly or LINK, which
            // names another ITEM in the same file.
            XmlNodeList translationlist = languagenode.SelectNodes("ITEM");
            for (int i = 0; i < translationlist.Count; i++)
            {
                string key = translationlist[i].Attributes["KEY"].Value;
                string value = null;
                if (buildKeyIndex)
                {
                    //ID Sztring olvasása
                    string ID = "";
                    try
                    {
                        // ID is optional; an empty or missing ID adds nothing, and for a key seen
                        // twice only the first ID is kept.
                        if (translationlist[i].Attributes["ID"] != null)
                        {
                            ID = translationlist[i].Attributes["ID"].Value;
                        }
                    }
                    catch{}
                    //Ha van ID akkor belerakjuk a translatetsorid rendezésbe                    
                    if (ID.Length > 0 && !_keyToIDDictionary.ContainsKey(key))
                        {
                            _keyToIDDictionary.Add(key, ID);
                        }
                }
                // VALUE takes precedence over LINK when both are present.
                if (translationlist[i].Attributes["VALUE"] != null)
                {
                    value = translationlist[i].Attributes["VALUE"].Value;
                }
                else if (translationlist[i].Attributes["LINK"] != null)
                {
                    // The chain is followed from item to item until one has VALUE, e.g. A LINK=B,
                    // B LINK=C, C VALUE="Save" gives A the text "Save". If a linked key is
                    // missing, or a node in the chain has no LINK and no VALUE, the value stays
                    // null.
                    XmlNode linknode = translationlist[i];                    
                    string linkkey = "";
                    while (linknode != null)
                    {
                        if (linknode.Attributes["LINK"] == null)
                        {
                            break;
                        }
                        linkkey = linknode.Attributes["LINK"].Value;
                        // The lookup searches only the ITEM children of this file's LANGUAGE
                        // element.
                        linknode = languagenode.SelectSingleNode("ITEM[@KEY=\"" + linkkey + "\"]");
                        if (linknode == null)
                        {
                            break;
                        }
                        if (linknode.Attributes["VALUE"] != null)
                        {
                            value = linknode.Attributes["VALUE"].Value;
                            break;
                        }                                                
                    }                    
                }
                // Process text (TW32 or CQM replaces)
                if (value != null)
                {
                    // Rebranding is applied to both direct and linked text, after the link has
                    // been resolved.
                    value = ReplaceTW32Text(value);
                }
                // Process found value
                if (value != null)
                {
                    // If a key appears more than once in the file, the later item's text
                    // overwrites the earlier one.
                    if (ContainsKey(key))
                    {
                        base[key] = value;
                    }
                    else
                    {                        
                        base.Add(key, value);
                    }
                }                
            }
            
            // Any failure while loading the fallback file is swallowed, so the dictionary then
            // holds only the current language's entries.
            try 
            {
                // Load or reload fallback language
                if (_fallbackLanguage != CultureInfo.InvariantCulture && _fallbackLanguage != _currentLanguage)
                {
                    // The fallback file is located through the same index and base path as the
                    // current language.
                    XmlNode fallbacklanguageindexnode = _xmllanguageindex.DocumentElement.SelectSingleNode("INDEX/ITEM[@LCID=\"" + _fallbackLanguage.LCID.ToString() + "\"]");
                    string fallbacklanguagefile = _languageFilePath + Path.DirectorySeparatorChar + fallbacklanguageindexnode.Attributes["FILE"].Value;
                    XmlDocument fallbackxmllanguagefile = new XmlDocument();
                    fallbackxmllanguagefile.XmlResolver = null;
                    fallbackxmllanguagefile.Load(fallbacklanguagefile);
                    XmlElement fallbacklanguagenode = fallbackxmllanguagefile.DocumentElement["LANGUAGE"];
                    XmlNodeList fallbacktranslationlist = fallbacklanguagenode.SelectNodes("ITEM");
                    for (int i = 0; i < fallbacktranslationlist.Count; i++)
                    {
                        string key = fallbacktranslationlist[i].Attributes["KEY"].Value;                        
                        // Only keys the current language lacks are added, so current-language text
                        // always wins over fallback text.
                        if (!ContainsKey(key))
                        {
                            // has no translation value, link find
                            string value = null;
                            if (fallbacktranslationlist[i].Attributes["VALUE"] != null)
                            {
                                value = fallbacktranslationlist[i].Attributes["VALUE"].Value;
                            }
                            else if (fallbacktranslationlist[i].Attributes["LINK"] != null)
                            {
                                // Links resolve within the fallback file only, using the same
                                // chain rules as above.
                                XmlNode linknode = fallbacktranslationlist[i];                                
                                string linkkey = "";
                                while (linknode != null)
                                {
                                    if (linknode.Attributes["LINK"] == null)
                                    {
                                        break;
                                    }
                                    linkkey = linknode.Attributes["LINK"].Value;
                                    linknode = fallbacklanguagenode.SelectSingleNode("ITEM[@KEY=\"" + linkkey + "\"]");
                                    if (linknode == null)
                                    {
                                        break;
                                    }
                                    if (linknode.Attributes["VALUE"] != null)
                                    {
                                        value = linknode.Attributes["VALUE"].Value;
                                        break;
                                    }
                                }
                            }
                            if (value != null)
                            {
                                value = ReplaceTW32Text(value);
                            }
                            if (value != null)
                            {
                                // The ContainsKey check above guards this Add, but a key repeated
                                // in the fallback file would make it throw, and that exception
                                // ends the fallback pass through the catch below.
                                Add(key, value);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            
            // Raised after the fallback merge, so handlers see the final dictionary contents.
            OnCultureChanged(new CultureEventArgs(_currentLanguage));            
        }
	    /// <summary>
	    /// Translate key
	    /// </summary>
	    /// <param name="key">string key</param>
	    /// <param name="defaultvalue">string defaultvalue</param>
	    /// <returns>translated value from key</returns>
	    public string Translate(string key, string defaultvalue, ref bool found)
	    {
	        // The found flag tells a real translation apart from the returned default, even when
	        // both hold the same text.
	        string value;
	        bool ok = TryGetValue(key, out value);
	        found= ok;
	        if (ok)
	        {
	            return value;
	        }
	        else
	        {
                // When logging is on, a missing key is printed as a ready-made ITEM line, e.g. key
                // "OK" with default "Ok" prints <ITEM KEY="OK" VALUE="Ok"/>.
                if (ConsoleOutMissingTranslation)
                {
                    // The condition reduces to: log unless suppression is on and the default is
                    // null or empty.
                    if (!ConsoleOutSuppressEmptyMissings || (ConsoleOutSuppressEmptyMissings && !String.IsNullOrEmpty(defaultvalue)))
	                    {
		                    Console.WriteLine("<ITEM KEY=\"" + key + "\" VALUE=\"" + defaultvalue + "\"/>");
	                    }
                }
	            // Returned unchanged, null included, when the key is absent.
	            return defaultvalue;
	        }
	    }
	    /// <summary>
	    /// Returns the ID recorded for a key during the first load, or an empty string when there
	    /// is none.
	    /// </summary>
	    public string GetIDFromDictionay(string key)
	    {
	        string ID = "";
	        try
	        {
	            if (_keyToIDDictionary != null)
	            {
	                // When the key is absent, TryGetValue sets ID to null, and the check below
	                // turns that into an empty string.
	                _keyToIDDictionary.TryGetValue(key, out ID);
	            }	        
	        }
	        catch {	    }
	        if (ID == null)
	        {
	            ID = "";
	        }	        
	        return ID;
	    }
	    /// <summary>
	    /// Walks a path split on '/' or '\', reusing an existing child for each segment and
	    /// creating it only when it is missing; empty segments from doubled separators are skipped.
	    /// Returns the deepest node, which is the host itself for an empty path.
	    /// </summary>
	    static private XmlNode InsertNode(XmlDocument document, XmlNode hostnode, string xpath)
        {
            XmlNode node = hostnode;
            char[] splitter = { '/', '\\' };
            string[] pathItems = xpath.Split(splitter);
            for (int i = 0; i < pathItems.Length; i++)
            {
                if (pathItems[i].Length > 0)
                {
                    // Each segment is passed to SelectSingleNode as an XPath expression, so it
                    // must be a valid XPath step.
                    XmlNode subnode = node.SelectSingleNode(pathItems[i]);
                    if (subnode == null)
                    {
                        XmlNode newnode = document.CreateElement(pathItems[i]);
                        node = node.AppendChild(newnode);
                    }
                    else
                    {
                        node = subnode;
                    }
                }
            }
            return node;
        }
        /// <summary>
        /// Unlike InsertNode, always appends new elements, so each call for "ITEM" adds a separate
        /// sibling.
        /// </summary>
        static private XmlNode AddNode(XmlDocument document, XmlNode hostnode, string xpath)
        {
            XmlNode node = hostnode;
            char[] splitter = { '/', '\\' };
            string[] pathItems = xpath.Split(splitter);
            for (int i = 0; i < pathItems.Length; i++)
            {
                if (pathItems[i].Length > 0)
                {
                    XmlNode newnode = document.CreateElement(pathItems[i]);
                    node = node.AppendChild(newnode);
                }
            }
            return node;
        }

        /// <summary>
        /// Overwrites the attribute if present, otherwise creates and appends it; the result is the
        /// attribute in both cases.
        /// </summary>
        static private XmlAttribute EditAttribute(XmlDocument document, XmlNode node, string name, string value)
        {
            XmlAttribute attrib = node.Attributes[name];
            if (attrib != null)
            {
                attrib.Value = value;
                return attrib;
            }
            else
            {
                return InsertAttribute(document, node, name, value);
            }
        }
        /// <summary>
        /// The attribute is created from the owning document so it can be appended to that
        /// document's node.
        /// </summary>
        static private XmlAttribute InsertAttribute(XmlDocument document, XmlNode node, string name, string Value)
        {
            XmlAttribute xmlns = document.CreateAttribute(name);
            xmlns.Value = Value;
            return node.Attributes.Append(xmlns);
        }

        /// <summary>
        /// Getting the specifiedt size of the specified flag image
        /// </summary>
        /// <param name="culture">GultureInfo</param>
        /// <param name="sizeDesired">Desired size Size</param>        
        /// <returns>Image of flag</returns>
        static public Image GetFlag(CultureInfo culture, Size sizeDesired)
        {
            // Gives a desired-size image even when the culture has no flag, because PreviewImage
            // then returns a blank transparent bitmap.
            Image image = GetFlag(culture);
            return PreviewImage(image, sizeDesired);
        }


        /// <summary>
        /// Draws the original centered and scaled to fit inside a transparent bitmap of the desired
        /// size, keeping its aspect ratio.
        /// </summary>
        static private Image PreviewImage(Image imageOriginal, Size sizeDesired)
        {
            Rectangle rectangleDraw = new Rectangle();
            Color backColor =  Color.Transparent;
                       
            //Correcting size
            if (sizeDesired.Width < 1) { sizeDesired.Width = 1; }
            // Width and height below 1 are raised to 1, so the Bitmap constructor always gets
            // positive dimensions.
            if (sizeDesired.Height < 1) { sizeDesired.Height = 1; }

            Image image = null;
            try
            {
                // Any drawing error is swallowed; the result is whatever bitmap was created, or
                // null if creating it failed.
                image = new Bitmap(sizeDesired.Width, sizeDesired.Height);
                Graphics graphics = Graphics.FromImage(image);
                Brush backBrush = new SolidBrush(backColor);
                graphics.FillRectangle(backBrush, 0, 0, image.Width, image.Height);
                if (imageOriginal != null)
                {
                    // The scale factor is the larger of the width and height ratios, so both sides
                    // fit. For example, 64x32 into 16x16 gives ratios 4 and 2, so the factor is 4
                    // and the drawing is 16x8 at X=0, Y=4.
                    float  multipl = (float)imageOriginal.Width / (float)image.Width;
                    if (((float)imageOriginal.Height / (float)image.Height) > multipl)
                    {
                        multipl = ((float)imageOriginal.Height / (float)image.Height);
                    }
                    rectangleDraw.X = (int)((image.Width - imageOriginal.Width/ multipl) / 2.0);
                    rectangleDraw.Y = (int)((image.Height - imageOriginal.Height/ multipl) / 2.0);
                    rectangleDraw.Width = (int)(imageOriginal.Width / multipl);
                    rectangleDraw.Height = (int)(imageOriginal.Height / multipl);
                    graphics.DrawImage(imageOriginal, rectangleDraw);
                    graphics.Dispose();
                }
            }
            catch 
            {
            }
            // The caller receives a new bitmap on every call.
            return image;
        }														   

        /// <summary>
        /// Return the specified flag image or null
        /// </summary>
        /// <param name="culture">CultureInfo</param>
        /// <returns>Image of flag or null</returns>
        static public Image GetFlag(CultureInfo culture)
        {                                    
            // Neutral and specific LCIDs of one language may share a case, and several languages
            // reuse one country's flag; null means the culture has no flag image.
            switch (culture.LCID)
            {
                case 0:  // Invariant Culture
                    return null;

                case 1025: // Arabic - Saudi Arabia
                case 1:
                    return Resources.saudi_arabia;
                    
                case 1027: // Catalan - Spain
                case 3:                        
                    return Resources.spain;

                case 4100: // Chinese - Singapore
                    return null;
                                        
                case 1028: // Chinese - Taiwan
				    return Resources.taiwan;

				case 2052: // Chinese - China
				case 3076:
				case 4:
				case 5124:
                case 31748:
                    return Resources.china;

                case 1050: // Croatian - Croatia
                case 26:
                    return null;
                    
                case 1029: // Czech - Czech Republic
                case 5:
                    return null;
                    
                case 1030: // Danish - Denmark
                case 6:
                    return Resources.denmark;
               
                case 1125:
                case 101 : // Divehi - Maldives
                    return Resources.malidives;

                case 2067: // Dutch - Belgium
                    return Resources.belgium;

                case 1043: // Dutch - Netherlands
                case 19:
                    return Resources.netherlands;

                case 3081: // English - Australia
                    return Resources.australia;

                case 4105: // English - Canada
                    return Resources.canada;

                case 6153: // English - Ireland
                    return Resources.ireland;

                case 5129: // English - New Zealand
                    return Resources.new_zealand;

                case 2057: // English - United Kingdom
                case 9:
                    return Resources.united_kingdom;

                case 1033: // English - United States
                    return Resources.united_states;

                case 8201: // English - Jamaica
                    return Resources.jamaica;

                case 13321: // English - Philippines
                    return Resources.philippines;

                case 7177: // English - South Africa
                    return Resources.south_africa;

                case 10249:
                case 9225:
                case 11273:
                case 12297:
                    return null;

                case 1035: // Finnish - Finland
                case 11:
                    return Resources.finland;

                case 2060: // French - Belgium
                    return Resources.belgium;

                case 3084: // French - Canada
                    return Resources.canada;

                case 1036: // French - France
                case 12:
					return Resources.france;

                case 5132: // French - Luxembourg
                    return Resources.luxembourg;

                case 4108: // French - Switzerland
                    return Resources.switzerland;

                case 6156: // French - Monaco
                    return null;

                case 1110: // Galician - Spain
                case 86:
                    return Resources.spain;

                case 1079: // Georgian - Georgia
                case 55:
                    return null;

                case 3079: // German - Austria
                    return Resources.austria;

                case 1031: // German - Germany
                case 7:
                    return Resources.germany;

                case 5127: // German - Liechtenstein
                    return Resources.liechtenstein;

                case 4103: // German - Luxembourg 
                    return Resources.luxembourg;

                case 2055: // German - Switzerland
                    return Resources.switzerland;

                case 1032: // Greek - Greece
                case 8:
                    return Resources.greece;

                case 1095: // Gujarati - India
                case 71:
                    return Resources.india;

                case 1037: // Hebrew - Israel
                case 13:
                    return Resources.israel;

                case 1081: // Hindi - India
                case 57:
                    return Resources.india;

                case 1038: // Hungarian - Hungary
                case 14:
                    return Resources.hungary;

                case 1040: // Italian - Italy
                case 16:
                    return Resources.italy;

                case 2064: // Italian - Switzerland
                    return Resources.switzerland;

				case 1041: // Japanese - Japan
                case 17:
					return Resources.japan;

                case 1042: // Korean - Korea
                case 18:
                    return Resources.south_korea;

                case 1045: // Polish - Poland
                case 21:
                    return Resources.poland;

                case 1046: // Portuguese - Brazil
                    return Resources.brazil;

                case 2070: // Portuguese - Portugal
                case 22:
                    return Resources.portugal;

                case 1049: // Russian - Russia
                case 25:
                    return Resources.russia;

                case 3082: // Spanish - Spain
                case 1034: // Spanish - Spain
                case 10:
                    return Resources.spain;

                case 2077: // Swedish - Finland
                    return Resources.finland;

                case 1053: // Swedish - Sweden
                case 29:
                    return null;

                case 1092: // Tatar - Russia
                case 68:
                    return Resources.russia;

                case 1055: // Turkish - Turkey
                case 31:
                    return Resources.turkey;
					
                // Any LCID not listed, such as other neutral cultures, gets no flag.
                default:
                    // Neutral Country no flag:
                    return null;
            }
        }

        /// <summary>
        /// Write text to the console, if consoleout param is true
        /// </summary>
        /// <param name="text">string text of the log text</param>
        private void WriteLine(string text)
        {
            // Text is written only when ConsoleOut is set; otherwise the call does nothing.
            if (_consoleout)
            {
                Console.WriteLine(text); 
            }
        }       
        /// <summary>
        /// Text is changed only when the product name equals "CQM"; every other product gets the
        /// original string.
        /// </summary>
        private string ReplaceTW32Text(string original)
        {
            string replaced = original;
            if (_productName.CompareTo("CQM") == 0)
            {
                // The match ignores case, e.g. "About transwin32" becomes "About CQM".
                replaced = Regex.Replace(original, "TransWin32", "CQM", RegexOptions.IgnoreCase);
            }
            return replaced;   
        }

        #region instance variables
        /// <summary>
        /// Base folder for the FILE names listed in the index.
        /// </summary>
        private string _languageFilePath;
		/// <summary>
		/// The index is either loaded from disk or built in memory by RefreshLanguageIndex, and
		/// LoadTranslationDictionary queries it by LCID.
		/// </summary>
		private XmlDocument _xmllanguageindex;
        /// <summary>
        /// Filled from the index; LoadTranslationDictionary accepts only cultures whose LCID
        /// appears here.
        /// </summary>
        private List<CultureInfo> _availableLanguages;
        private CultureInfo _currentLanguage;
        private CultureInfo _fallbackLanguage;
        /// <summary>
        /// Filled only while it is empty during a load, and never cleared by this class.
        /// </summary>
        private Dictionary<string, string> _keyToIDDictionary;
		/// <summary>
		/// Controls the private WriteLine output.
		/// </summary>
		private bool _consoleout;
		private bool _consoleoutmissingtranslation;
		private bool _consoleoutsuppressemtymissings;
		/// <summary>
		/// Enables or disables the private WriteLine output.
		/// </summary>
		public bool ConsoleOut
		{
			get 
			{ 
				return _consoleout;
			}
			set 
			{ 
				_consoleout = value;
			}
		}
		/// <summary>
		/// When true, Translate prints each missing key as an ITEM line built from its default
		/// value.
		/// </summary>
		public bool ConsoleOutMissingTranslation
		{
			get 
			{ 
				return _consoleoutmissingtranslation;
			}
			set 
			{ 
				_consoleoutmissingtranslation = value;
			}
		}

		/// <summary>
		/// When true together with ConsoleOutMissingTranslation, misses whose default is null or
		/// empty are not printed.
		/// </summary>
		public bool ConsoleOutSuppressEmptyMissings
		{
			get 
			{ 
				return _consoleoutsuppressemtymissings;
			}
			set 
			{ 
				_consoleoutsuppressemtymissings = value;
			}
		}
        #endregion
    }


}
