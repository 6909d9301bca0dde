/*
 * Translates text keys through one shared TranslatorDictionary and walks Windows Forms component
 * trees. The walk builds dotted IDs from control names and replaces each named element's Text,
 * tooltip or header with the looked-up string. A second dictionary set to LCID 1033 serves as
 * fallback when the current language has no entry. SetPrintDictionary switches the shared
 * dictionary to a print language and caches copies of both the application and the print entries;
 * SetBackAppDictionary restores the application language from that cache.
 * TranslateWithApplicationDictionary reads the cached application entries while printing is
 * active, and diagnostic output goes to the console only when the dictionary's ConsoleOut flag is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Globalization;

namespace Ixberel.IO.Localization
{
    /// <summary>
    /// The Localizator class manages all translations, that means 
    /// - to change the current language
    /// - to translate a string
    /// - to translate all controls, tool strips, column headers, datagridview columns
    /// 
    /// The Localizator uses the TranslatorDictionary. The current language must be setted to one of the
    /// existing languages, defined in the dictionary.
    /// </summary>
    public static class Localizator
    {
        /// <summary>
        /// Shared dictionary for every lookup and tree walk. It stays null until LanguageIndexFile
        /// is assigned; until then Translate(startId, component) returns at once and the string
        /// lookups end in their catch blocks.
        /// </summary>
        private static TranslatorDictionary _dictionary;
        /// <summary>
        /// Snapshot of the application-language entries taken by SetPrintDictionary.
        /// TranslateWithApplicationDictionary reads it and SetBackAppDictionary copies it back, and
        /// every access to it happens under _dictAppLock.
        /// </summary>
        private static Dictionary<string, string> _dictionaryApplication=null;
        /// <summary>
        /// Cached entries for the last print language, identified by _dictionaryPrintingLCID, so
        /// that repeated prints in the same language reuse them instead of assigning
        /// CurrentLanguage again.
        /// </summary>
        private static Dictionary<string, string> _dictionaryPrinting = null;
        private static object _dictAppLock = new object();
        /// <summary>
        /// True from a language switch in SetPrintDictionary until SetBackAppDictionary; it sends
        /// TranslateWithApplicationDictionary to the snapshot path.
        /// </summary>
        private static bool _isUsedForPrinting = false;
        private static int _dictionaryPrintingLCID = 0;
        /// <summary>
        /// Recorded on each SetPrintDictionary call, even when no switch happens;
        /// SetBackAppDictionary compares against it to decide whether the snapshot matches the
        /// requested language.
        /// </summary>
        private static int _dictionaryApplicationLCID = 0;
        /// <summary>
        /// Created only on the first LanguageIndexFile assignment and set to LCID 1033, so later
        /// assignments keep the first index file for fallback lookups.
        /// </summary>
        private static TranslatorDictionary _fallBackDictionary = null;

        public static TranslatorDictionary Dictionary
        {
            get
            {
                return _dictionary;
            }
        }
        public static string LanguageIndexFile
        {
            set
            {
                // Each assignment builds a new main dictionary from the index file, and a
                // constructor exception here reaches the caller. Failures while building the
                // fallback are swallowed, so _fallBackDictionary may stay null.
                _dictionary = new TranslatorDictionary(value);
                try
                {
                    if (_fallBackDictionary == null)
                    {
                        _fallBackDictionary = new TranslatorDictionary(value);
                        _fallBackDictionary.CurrentLanguage=new CultureInfo(1033);
                    }
                }
                catch
                {
                }
            }
        }



        public static void SetPrintDictionary(int langID)
        {
            // Recorded before the comparison so SetBackAppDictionary knows which language to
            // restore. When langID already equals it, nothing else changes and _isUsedForPrinting
            // keeps its value.
            _dictionaryApplicationLCID = _dictionary.CurrentLanguage.LCID;
            if (_dictionary.CurrentLanguage.LCID != langID)
            {
                _isUsedForPrinting = true;

                lock (_dictAppLock)
                {
                    if (_dictionaryApplication != null)
                    {
                        _dictionaryApplication.Clear();
                    }
                    // Copies the current application entries before the dictionary is overwritten
                    // with print text; the lock keeps TranslateWithApplicationDictionary from
                    // reading the snapshot while it is cleared or replaced.
                    _dictionaryApplication = new Dictionary<string, string>(_dictionary);
                }

                if (_dictionaryPrinting != null)
                {
                    // Cache hit: printing twice in LCID 1031, for example, refills the dictionary
                    // from the stored entries and records the LCID through SetLanguageLCID,
                    // without assigning CurrentLanguage.
                    if (_dictionaryPrintingLCID == langID)
                    {
                        _dictionary.Clear();

                        foreach (KeyValuePair<string, string> pair in _dictionaryPrinting)
                        {
                            _dictionary.Add(pair.Key, pair.Value);
                        }
                        // Returning here skips the cache refresh below, which runs only when a
                        // different print language is requested.
                        _dictionary.SetLanguageLCID(langID);
                        return;
                    }
                    else
                    {
                        _dictionaryPrinting.Clear();
                    }
                }

                // Cache miss: the language is switched through CurrentLanguage, and whatever
                // entries the dictionary then holds become the new print cache for langID.
                _dictionary.CurrentLanguage = new CultureInfo(langID);
                _dictionaryPrintingLCID = langID;
                _dictionaryPrinting = new Dictionary<string, string>(_dictionary);
            }
        }

        public static bool SetBackAppDictionary(int langID)
        {
            bool changed = false;
            // When the dictionary already has langID nothing is reloaded, but _isUsedForPrinting
            // is still cleared and false is returned.
            if (langID != _dictionary.CurrentLanguage.LCID)
            {
                // A langID other than the one saved by SetPrintDictionary cannot use the snapshot,
                // so the language is switched through CurrentLanguage instead.
                if (_dictionaryApplicationLCID != langID)
                {
                    _dictionary.CurrentLanguage = new CultureInfo(langID);
                }
                else
                {
                    // Restores the snapshot entry by entry and then records the saved LCID; the
                    // snapshot itself is kept, not cleared.
                    _dictionary.Clear();
                    lock (_dictAppLock)
                    {
                        foreach (KeyValuePair<string, string> pair in _dictionaryApplication)
                        {
                            _dictionary.Add(pair.Key, pair.Value);
                        }
                    }
                    _dictionary.SetLanguageLCID(_dictionaryApplicationLCID);
                }

                // True whenever the dictionary's language differed from langID on entry, whichever
                // branch restored it.
                changed = true;
            }
            _isUsedForPrinting = false;

            return changed;
        }

        /// <summary>
        /// Translates an ID to a string by using the fallback dictionary
        /// if exist
        /// </summary>
        public static void TranslateDefault(string id, ref string translation)
        {
            // Looks up only the fallback dictionary. If it is null or the lookup throws,
            // translation keeps the caller's value.
            try
            {
                string defaultTranslation = translation;
                bool lang = false;
                translation = _fallBackDictionary.Translate(id, defaultTranslation, ref lang);
            }
            catch { }
        }

        /// <summary>
        /// Translates an ID to a string, based on english.
        /// Return the original string, if there is no fallback dictionary
        /// </summary>
        public static string TranslateDefault(string id, string defaulttranslation)
        {
            // Any exception from the lookup, including one caused by a null fallback, leaves the
            // input value as the result.
            string translation = defaulttranslation;
            try
            {
                bool lang = false;
                translation = _fallBackDictionary.Translate(id, defaulttranslation, ref lang);
            }
            catch { }


            return translation;
        }

        /// <summary>
        /// When usedefault is true the full lookup with fallback runs; when false, only the
        /// fallback dictionary is used. The ref argument is updated and also returned.
        /// </summary>
        public static string Translate(string id, ref string defaulttranslation, bool usedefault)
        {
            if (usedefault)
            {
                Translate(id, ref defaulttranslation);
            }
            else
            {
                TranslateDefault(id, ref defaulttranslation);
            }
            return defaulttranslation;
        }

        /// <summary>
        /// The ref value is overwritten with the primary dictionary's result before the fallback is
        /// tried. If that first lookup throws, translation keeps its input value.
        /// </summary>
        public static void Translate(string id, ref string translation)
        {
            try
            {
                string defaultTranslation = translation;
                bool lang = false;
                // lang comes back false when the current language has no entry for id.
                translation = Dictionary.Translate(id, defaultTranslation, ref lang);
                if (!lang)
                {
                    //if not translation for current language found --> translate to fallback language
                    try
                    {
                        // Passes the caller's original text, not the first lookup's result, as the
                        // default for the fallback lookup.
                        translation = _fallBackDictionary.Translate(id, defaultTranslation, ref lang);
                    }
                    catch { }
                }

                // Logged only when ConsoleOut is on; see WriteLine.
                WriteLine(string.Format("Translate id {0} to '{1}'", id, translation));
            }
            catch (Exception)
            {
                WriteLine(string.Format("Exception translating id {0}", id));
            }
        }

        public static string Translate(string id, string defaulttranslation)
        {
            string translation = defaulttranslation;

            try
            {
                bool lang = false;
                // Same two-stage lookup as the ref overload, but a throw in the primary lookup
                // returns defaulttranslation and discards any partial result.
                translation = Dictionary.Translate(id, defaulttranslation, ref lang);
                if (!lang)
                {
                    //if not translation for current language found --> translate to fallback language
                    try
                    {
                        translation = _fallBackDictionary.Translate(id, defaulttranslation, ref lang);
                    }
                    catch { }
                }
                WriteLine(string.Format("Translate id {0} to '{1}'", id, translation));
            }
            catch (Exception)
            {
                WriteLine(string.Format("Exception translating id {0}", id));
                return defaulttranslation;
            }

            return translation;
        }

        public static string TranslateWithApplicationDictionary(string id, string defaulttranslation)
        {
            string translation = defaulttranslation;
            // While printing is active the shared dictionary holds print text, so lookups go to
            // the snapshot of application entries. A missing id returns defaulttranslation without
            // trying the fallback dictionary.
            if (_isUsedForPrinting)
            {
                /*
                 * Look in the Application Dictionary Translations (translations
                 * from a view before the print dictionary was changed.
                 * 
                 */
                lock (_dictAppLock)
                {
                    try
                    {
                        if (_dictionaryApplication != null)
                        {
                            string strTranslation="";
                            // TryGetValue keeps missing ids from throwing, and strTranslation is
                            // used only when an entry was found.
                            bool foundTranslation=_dictionaryApplication.TryGetValue(id,out strTranslation);
                            if (foundTranslation)
                            {
                                translation = strTranslation;
                            }
                        }
                    }
                    catch { }
                }
            }
            else
            {
                // Outside printing the shared dictionary is in the application language, so the
                // normal lookup with fallback applies.
                translation = Translate(id, defaulttranslation);
            }
            return translation;
        }


        public static string TranslateWithMessageID(string id, string defaulttranslation)
        {
            // An empty postFix means nothing is appended.
            return TranslateWithMessageID(id, defaulttranslation, "");
        }

        public static string TranslateWithMessageID(string id, string defaulttranslation, string postFix)
        {
            // The postfix is added after translation, so it is never looked up itself. For
            // example, a translation "Save" with postFix ":" and message ID "42" gives
            // "Save:\n[42]".
            string translation = Translate(id, defaulttranslation);
            if (!string.IsNullOrEmpty(postFix))
                translation += postFix;

            try
            {
                // An empty message ID adds nothing. A null return or a lookup exception is
                // swallowed and leaves the translated text as it is.
                string messageID = Dictionary.GetIDFromDictionay(id);
                if (messageID.Length > 0)
                {
                    translation = translation + "\n[" + messageID + "]";
                }


            }
            catch { }

            return translation;
        }

        public static string GetIDFromDictionay(string id)
        {
            try
            {
                // Returns an empty string instead of throwing, for example when no dictionary has
                // been loaded.
                return Dictionary.GetIDFromDictionay(id);
            }
            catch { }
            return "";

        }

        public static void Translate(Component component)
        {
            try
            {
                // Starts the walk with an empty ID prefix, so the top component's own name becomes
                // the first ID segment; every exception from the walk is swallowed.
                Translate("", component);
            }
            catch (Exception)
            {
            }
        }

        public static void Translate(string startId, Component component)
        {
            // Without a loaded dictionary the walk does nothing.
            if (Dictionary == null) return;
            //check if control is available
            if (component is Control)
            {
                //cast to control
                Control ctrl = component as Control;
                // A named ToolStrip adds its name to the prefix, but its own Text is left
                // untranslated; its items are translated under that prefix.
                if (ctrl is ToolStrip)
                {
                    if (ctrl.Name.Length > 0)
                    {
                        // For example, prefix "MainForm" and strip "menu" give "MainForm.menu", so
                        // an item named "file" gets the ID "MainForm.menu.file".
                        if (startId.Length > 0) startId += ".";
                        startId += ctrl.Name;
                    }

                    WriteLine(string.Format("Skip {0}, Name:{1}, ID:{2}", ctrl.ToString(), ctrl.Name, startId));
                    //cast to ToolStrip
                    ToolStrip tstrip = ctrl as ToolStrip;
                    WriteLine(string.Format("   Nested items in ToolStrip: {0}", tstrip.Items.Count.ToString()));
                    //translate components
                    for (int i = 0; i < tstrip.Items.Count; i++)
                    {
                        Translate(startId, tstrip.Items[i]);
                    }
                }
                else if (ctrl is ToolStripContentPanel)
                {
                    // Content panels are not descended into, so this walk leaves controls placed
                    // on them untranslated.
                    return;
                }
                else if (ctrl is ToolStripPanel || ctrl is ToolStripContainer)
                {
                    // Panels and containers add no ID segment, so their children keep the parent's
                    // prefix.
                    WriteLine(string.Format("Skip {0}", ctrl.ToString()));
                    for (int i = 0; i < ctrl.Controls.Count; i++)
                    {
                        Translate(startId, ctrl.Controls[i]);
                    }
                }
                else
                {
                    WriteLine("");
                    /******************check if control has a name******************/
                    if (ctrl.Name.Length > 0)
                    {
                        //complete ID
                        if (startId.Length > 0) startId += ".";
                        // IDs are the dotted chain of named ancestors. startId is a local copy, so
                        // each sibling starts from the caller's prefix.
                        startId += ctrl.Name;
                        bool lang = false;
                        // The control's current Text is the default for a missing entry, and
                        // unlike the string overloads no fallback dictionary is tried.
                        ctrl.Text = Dictionary.Translate(startId, ctrl.Text, ref lang);
                        WriteLine(string.Format("Translate {0}, Name:{1}, ID:{2}", ctrl.ToString(), ctrl.Name, startId));
                        WriteLine(string.Format("   Text:     '{0}'", ctrl.Text));
                        /******************translating help/tooltip******************/
                        //search parent for tooltip component
                        Control parent = ctrl;
                        //search the next parent maybe usercontrol or form
                        while (parent != null && !(parent is UserControl) && !(parent is Form)) parent = parent.Parent;
                        //if parent found
                        if (parent != null)
                        {
                            //search tooltip component
                            try
                            {
                                // Reads a private field named exactly "toolTip" declared on the
                                // enclosing UserControl or Form type itself; DeclaredOnly means a
                                // field inherited from a base form is not found. A missing field
                                // throws and is caught, and a field of another type yields null,
                                // so the tooltip step is skipped.
                                ToolTip toolTip = parent.GetType().InvokeMember("toolTip", BindingFlags.GetField | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.NonPublic, null, parent, null) as ToolTip;

                                //if toolTip component exists
                                if (toolTip != null)
                                {
                                    //translate control tooltip
                                    string id = string.Format("{0}.tooltip", startId);
                                    string text = toolTip.GetToolTip(ctrl);
                                    // Tooltip IDs append ".tooltip", for example
                                    // "MainForm.ok.tooltip". This goes through the string
                                    // overload, so the fallback dictionary does apply here.
                                    string tltranslate = Translate(id, text);
                                    toolTip.SetToolTip(ctrl, tltranslate);
                                    WriteLine(string.Format("   Text on toolTip: '{0}'", tltranslate));
                                }
                            }
                            catch (Exception)
                            {
                                //componente toolTip inexistente
                            }

                        }
                        /******************translating nested controls******************/
                        WriteLine(string.Format("Nested controls {0}", ctrl.Controls.Count.ToString()));
                        // Children are translated after the control itself, with this control's
                        // full ID as their prefix.
                        for (int i = 0; i < ctrl.Controls.Count; i++)
                        {
                            Translate(startId, ctrl.Controls[i]);
                        }

                        /******************translating listview columns******************/
                        if (ctrl is ListView)
                        {
                            //cast to listview
                            ListView listView = ctrl as ListView;
                            WriteLine(string.Format("   Nested column in ListView: {0}", listView.Columns.Count.ToString()));
                            //translate columns
                            for (int i = 0; i < listView.Columns.Count; i++)
                            {
                                // Columns use the ListView's ID as prefix, for example
                                // "MainForm.list.colName".
                                Translate(startId, listView.Columns[i]);
                            }
                        }
                        if (ctrl is DataGridView)
                        {
                            //cast to DataGridView
                            DataGridView datagridview = ctrl as DataGridView;
                            WriteLine(string.Format("   Nested columns in DataGridView: {0}", datagridview.Columns.Count.ToString()));
                            //translate columns
                            for (int i = 0; i < datagridview.Columns.Count; i++)
                            {
                                // DataGridView columns have their HeaderText translated under the
                                // grid's ID.
                                Translate(startId, datagridview.Columns[i]);
                            }
                        }
                    }
                    else
                    {

                        WriteLine("Control without name found! ");
                        WriteLine(string.Format("Skip {0}", ctrl.ToString()));
                        // An unnamed control stops the walk at that point: neither its text nor
                        // any of its children are translated.
                        return;
                    }
                }
            }
            else
            {
                // Components that are not Controls are only logged; ToolStripItems, ColumnHeaders
                // and DataGridViewColumns reach their own overloads only from within the walk.
                WriteLine("Skip unknown component");
            }
        }

        /// <summary>
        /// An unnamed header keeps its text, and there is nothing to recurse into below a header.
        /// </summary>
        private static void Translate(string startId, ColumnHeader header)
        {
            WriteLine("");
            //check if component has a name
            if (header.Name.Length > 0)
            {
                //complete ID
                if (startId.Length > 0) startId += ".";
                startId += header.Name;
                bool lang = false;
                header.Text = Dictionary.Translate(startId, header.Text, ref lang);
                WriteLine(string.Format("Translate {0}, Name:{1}, ID:{2}", header.ToString(), header.Name, startId));
                WriteLine(string.Format("   Text:     '{0}'", header.Text));
            }
            else
            {
                WriteLine(string.Format("Skip {0}", header.ToString()));
            }
        }

        /// <summary>
        /// Translates HeaderText, not Text; an unnamed column is left untouched.
        /// </summary>
        private static void Translate(string startId, DataGridViewColumn column)
        {
            WriteLine("");
            //check if component has a name
            if (column.Name.Length > 0)
            {
                //complete ID
                if (startId.Length > 0) startId += ".";
                startId += column.Name;
                bool lang = false;
                column.HeaderText = Dictionary.Translate(startId, column.HeaderText, ref lang);
                WriteLine(string.Format("Translate {0}, Name:{1}, ID:{2}", column.ToString(), column.Name, startId));
                WriteLine(string.Format("   Text:     '{0}'", column.HeaderText));
            }
            else
            {
                WriteLine(string.Format("Skip {0}", column.ToString()));
            }
        }

        /// <summary>
        /// Separators only extend the prefix for logging; they have no text to translate.
        /// </summary>
        private static void Translate(string startId, ToolStripItem toolstripitem)
        {
            WriteLine("");
            if (toolstripitem is ToolStripSeparator)
            {
                if (toolstripitem.Name.Length > 0)
                {
                    //complete ID
                    if (startId.Length > 0) startId += ".";
                    startId += toolstripitem.Name;
                }
                WriteLine(string.Format("Skip {0}, Name:{1}, ID:{2}", toolstripitem.ToString(), toolstripitem.Name, startId));
            }
            //check if component has a name
            else if (toolstripitem.Name.Length > 0)
            {
                //complete ID
                if (startId.Length > 0) startId += ".";
                startId += toolstripitem.Name;
                bool lang = false;
                toolstripitem.Text = Dictionary.Translate(startId, toolstripitem.Text, ref lang);
                WriteLine(string.Format("Translate {0}, Name:{1}, ID:{2}", toolstripitem.ToString(), toolstripitem.Name, startId));
                WriteLine(string.Format("   Text:     '{0}'", toolstripitem.Text));
                //translate ToolTipText of ToolStripItems
                if (toolstripitem.ToolTipText != null)
                {
                    string tooltipid = startId + ".tooltip";
                    toolstripitem.ToolTipText = Dictionary.Translate(tooltipid, toolstripitem.ToolTipText, ref lang);
                    WriteLine(string.Format("   ToolTipText:     '{0}'", toolstripitem.ToolTipText));
                }
            }
            else
            {
                WriteLine(string.Format("Skip {0}", toolstripitem.ToString()));
            }

            // Menu items recurse into their drop-down items even when unnamed; an unnamed menu
            // item passes the caller's prefix unchanged to its children.
            if (toolstripitem is ToolStripMenuItem)
            {
                //cast to ToolStripMenuItem
                ToolStripMenuItem menuItem = toolstripitem as ToolStripMenuItem;
                WriteLine(string.Format("   Items    : {0}", menuItem.DropDownItems.Count.ToString()));
                for (int i = 0; i < menuItem.DropDownItems.Count; i++)
                {
                    Translate(startId, menuItem.DropDownItems[i]);
                }
            }
        }

        /// <summary>
        /// Formats with the given arguments, then applies the same ConsoleOut check.
        /// </summary>
        private static void WriteLine(string format, object[] objects)
        {
            WriteLine(string.Format(format, objects));
        }
        private static void WriteLine(string text)
        {
            // Output is suppressed when no dictionary is loaded, which also keeps logging inside
            // the catch blocks from throwing.
            if (Dictionary != null)
                if (Dictionary.ConsoleOut)
                {
                    Console.WriteLine(text);
                }
        }
    }
}
