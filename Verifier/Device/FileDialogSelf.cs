/*
 * Implements a modal file and directory picker form whose behaviour depends on the action code
 * passed to the constructor: 1 opens files, 2 saves under a typed name, 3 picks a directory, and 4
 * selects several files. Listings come from one of three sources. Strict mode of the data server
 * client with Windows browsing off uses a server listing. Strict mode with Windows browsing on
 * uses the server's directory call. Otherwise System.IO is used. Navigation sets CurrentDir and
 * then calls reloadFileList, which fetches items, filters them by the chosen pattern and passes
 * them to doSortList for display. Callers set FileFilter, DefaultDir, RootDir and the save name
 * before showing the form, and read SelectedFiles, FileNameForFileSaving or CurrentDir after an OK
 * result.
 */
namespace Verifier.Device {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class FileDialogSelf : System.Windows.Forms.Form
	{
		/// <summary>
		/// Action codes compared against _actionToDo; action 4 has no constant and is tested as a
		/// literal in the Load and OK handlers.
		/// </summary>
		private const int dialogOpeningFile = 1;
		private const int dialogSavingMeasuredData = 2;
		private const int dialogSelectingDirecotryOnly = 3;
		/// <summary>
		/// Values of SvnListItem.Type that mark a directory and a file; an item with any other Type
		/// gets the directory word in the type column, no icon and no size.
		/// </summary>
		private const int SVN_DIRECOTRY_TYPE = 4096;
		private const int SVN_FILE_TYPE = 8192;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label labelInfo;
		private BrightIdeasSoftware.FastObjectListView olvFast;
		private BrightIdeasSoftware.OLVColumn olvColumnName;
		private BrightIdeasSoftware.OLVColumn olvColumnModified;
		private BrightIdeasSoftware.OLVColumn olvColumnSize;
		private BrightIdeasSoftware.OLVColumn olvColumnFileType;
		private System.Windows.Forms.ImageList imageListIconSmall;
		private System.Windows.Forms.Label labelCurrentDir;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelFileName;
		private System.Windows.Forms.TextBox textBoxFileName;
		private System.Windows.Forms.Button buttonRoot;
		private System.Windows.Forms.Button buttonParent;
		private System.Windows.Forms.Button buttonNewDir;
		private System.Windows.Forms.ImageList imageListIconLarge;
		private System.Windows.Forms.Label labelFileType;
		private System.Windows.Forms.ComboBox comboBoxFileType;
		private System.Windows.Forms.Label labelDefaultDirText;
		private System.Windows.Forms.Button buttonGoToDefault;
		private System.Windows.Forms.TextBox textBoxCurrentDir;
		private System.Windows.Forms.Label labelCurrentDirText;
		private System.Windows.Forms.Button buttonGoToCurrent;
		private System.Windows.Forms.Panel panelHeader;
		/// <summary>
		/// Holds only a sort column index and order; doSortList reads both to choose which
		/// SvnListItemList sort to run.
		/// </summary>
		private ListViewColumnSorter lvwColumnSorter;
		private string _defaultDir=null;
		private string _rootDir;
		/// <summary>
		/// _currentDir is the folder being listed, or the literal "System" for the drive list;
		/// _lastUsedDir keeps the previous non-empty value so a failed listing can step back to it.
		/// </summary>
		private string _currentDir;
		private string _lastUsedDir;
		/// <summary>
		/// Unfiltered listing of _currentDir; _currentSortedList below is the filtered, sorted copy
		/// that is shown and that canSaveFile and buttonNewDir_Click search.
		/// </summary>
		private Ixberel.VrfDataServerClient.SvnListItemList _listItems;
		private string _fileFilter;
		/// <summary>
		/// Parallel lists filled by FileFilter: entry i of the first is combo box text and entry i
		/// of the second is the pattern applied; _filterIndexSelected indexes both, with -1 meaning
		/// none chosen yet.
		/// </summary>
		private System.Collections.Generic.List<string> _filterInComboBox;
		private System.Collections.Generic.List<string> _filtersTobeSelected;
		private int _filterIndexSelected = -1;

		private System.Collections.Generic.List<Ixberel.VrfDataServerClient.SvnListItem> _currentSortedList = new System.Collections.Generic.List<Ixberel.VrfDataServerClient.SvnListItem>();
		private int _actionToDo;
		/// <summary>
		/// Index of the last row the virtual list asked for; olvFast_DoubleClick treats it as the
		/// clicked row.
		/// </summary>
		private int _lastRetrieveListItemIndex;
		
		private string[] _selectedFiles;

		private string _fileNameForFileSaving;
		private string _initialDirectoryForFileSaving;
		private bool _multiSelection;
		/// <summary>
		/// False while a listing is being rebuilt, so combo box and virtual item events in that
		/// window are ignored; every exit of reloadFileList sets it back to true.
		/// </summary>
		private bool _startUp;
		/// <summary>
		/// Set when the name box is entered and cleared by any list interaction; in save mode it
		/// makes OK save the typed name instead of entering a selected directory.
		/// </summary>
		private bool _hasTextBoxFocus;
        private bool _enableWinSystem;
		/// <summary>
		/// Static, so the size and column widths of the last closed dialog are reused by the next
		/// instance in the process; 0 means nothing recorded yet.
		/// </summary>
		private static int _dialogWidth = 0;
		private static int _dialogHeight = 0;
		private static int _dialogColumNameWidth = 0;
		private static int _dialogColumDateTimeWidth = 0;
		private static int _dialogColumTypeWidth = 0;
		private static int _dialogColumSizeWidth = 0;

		/// <summary>
		/// Search pattern used only by the System.IO branch of reloadFileList; empty means "*.*",
		/// and server listings ignore it.
		/// </summary>
		public	string GlobalFilters;//filter for all subdirectories: file or directory

		public bool HasRightsToDeleteFile;

		/// <summary>
		/// When false, canSaveFile refuses a name that matches a listed file, ignoring case.
		/// </summary>
		public bool AllowOverWrite;
		#region Self Defined Properties
		/// <summary>
		/// Setting updates the default directory label and does not move the current directory. In
		/// strict mode without Windows browsing the server display name is shown, so
		/// EnableWinSystem must already be set. An empty or null value hides the label and its go
		/// button.
		/// </summary>
		public string DefaultDir 
		{
			get
			{
				return _defaultDir;
			}
			set
			{
				_defaultDir = value;

				string labelCurrentText = value;
				if (Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode
					& !_enableWinSystem)
				{
					labelCurrentText = Ixberel.VrfDataServerClient.VrfDataServerDllClient.getDisplayPathName(value);
				}

				label2.Text = Ixberel.IO.Localization.Localizator.Translate("FileDialogSelf.Text.DefaultDirectory", "Default Directory") + ": ";
				labelDefaultDirText.Text = labelCurrentText;

				if (string.IsNullOrEmpty(value))
				{
					label2.Visible = false;
					labelDefaultDirText.Visible = false;
					buttonGoToDefault.Visible = false;
				}
			}
		}

		/// <summary>
		/// Full paths picked in open and multi-select modes, filled by OK or a double-click; null
		/// until then.
		/// </summary>
		public string[] SelectedFiles
		{
			get 
			{
				return _selectedFiles;
			}
			set 
			{
				_selectedFiles = value;
			}
		}

		/// <summary>
		/// Read by the DefaultDir and CurrentDir setters, the column callbacks and reloadFileList;
		/// in strict mode true switches listing to the server's directory call and shows an
		/// editable path box instead of a label.
		/// </summary>
		public bool EnableWinSystem
		{
			get 
			{
				return _enableWinSystem;
			}
			set 
			{
				_enableWinSystem = value;
			}
		}

		/// <summary>
		/// Applied to the list in Load only for actions other than 2 and 3, which always allow a
		/// single row.
		/// </summary>
		public bool MultiSelection
		{
			get 
			{
				return _multiSelection;
			}
			set 
			{
				_multiSelection = value;
			}

		}

		/// <summary>
		/// Fallback folder used by the FileNameForFileSaving setter when the given name has no
		/// directory part, so it must be set before that property.
		/// </summary>
		public string InitialDirectoryForFileSaving
		{
			get 
			{
				return _initialDirectoryForFileSaving;
			}
			set 
			{
				_initialDirectoryForFileSaving = value;
			}

		}

		/// <summary>
		/// Splits a full path. The directory part becomes CurrentDir, or
		/// InitialDirectoryForFileSaving, or else the user's document path. The name part fills the
		/// box, and the extension picks the first filter whose pattern contains it in upper case.
		/// FileFilter must be set first. Example: "C:\Data\run1.csv" gives CurrentDir "C:\Data",
		/// box "run1.csv", and selects a "*.CSV" pattern. A "*.csv" pattern does not match, because
		/// Contains is case-sensitive. After a successful save, canSaveFile replaces the value with
		/// the full target path.
		/// </summary>
		public string FileNameForFileSaving
		{
			get 
			{
				return _fileNameForFileSaving;
			}
			set 
			{
				_fileNameForFileSaving = value;
				textBoxFileName.Text = _fileNameForFileSaving;

				try
				{
					//_fileNameForFileSaving before set may not contain a path
					//and extension part any more;
					_currentDir = System.IO.Path.GetDirectoryName(value);
				}
				catch
				{
					// GetDirectoryName throws on invalid path characters; the directory is then
					// left empty so the fallbacks below apply.
					_currentDir = "";
				}


				if (_currentDir.Length == 0)
				{
					if (!string.IsNullOrEmpty(_initialDirectoryForFileSaving))
					{
						_currentDir = _initialDirectoryForFileSaving;
					}
					else
					{
						_currentDir = Ixberel.IO.Configuration.Configuration.User.UserDocPath;
					}
				}
				// Going through the setter normalises the path and refreshes the header labels.
				CurrentDir = _currentDir;
				
				try
				{
					_fileNameForFileSaving = System.IO.Path.GetFileName(value);
					textBoxFileName.Text = _fileNameForFileSaving;
					string ext = System.IO.Path.GetExtension(value);
					// GetExtension keeps the dot, so a length of 1 is a bare dot; the dot is
					// dropped before matching.
					if (ext.Length > 1)
					{
						ext = ext.Substring(1);
						for (int i=0; i< _filtersTobeSelected.Count; i++)
						{
							// Upper-casing only the extension means patterns must hold it in upper
							// case to match.
							if (_filtersTobeSelected[i].Contains(ext.ToUpper()))
							{
								comboBoxFileType.SelectedIndex = i;
								_filterIndexSelected = i;
								break;
							}
						}
					}
				}
				catch
				{ }
				

			}

		}

		public string RootDir 
		{
			get
			{
				return _rootDir;
			}
			set
			{
				_rootDir = value;
			}
		}

		/// <summary>
		/// Records the previous non-empty value in _lastUsedDir, normalises the new path and
		/// refreshes the header; it never reloads the list, so callers run reloadFileList
		/// afterwards. The value must not be null.
		/// </summary>
		public string CurrentDir
		{
			get
			{
				return _currentDir;
			}
			set
			{
				if (!string.IsNullOrEmpty(_currentDir))
				{
					_lastUsedDir = _currentDir;
				}
				_currentDir = value;

				// A bare drive "C:" becomes "C:\" so it names the drive root, while any other
				// trailing backslash is removed: "C:\Data\" becomes "C:\Data".
				if (_currentDir.EndsWith(":"))
				{
					_currentDir += "\\";
				}
				else if (_currentDir.EndsWith("\\"))
				{
					_currentDir = _currentDir.Substring(0, _currentDir.Length - 1);
				}

                // Collapsing doubled backslashes would shorten the leading "\\" of a UNC path, so
                // the flag restores it: "\\server\share" becomes "\server\share" and then
                // "\\server\share" again.
                bool isUNCPath = _currentDir.StartsWith("\\\\");

				//make sure have no continued \\
				_currentDir = _currentDir.Replace("\\\\", "\\");

				if (isUNCPath)
				{
					_currentDir = "\\" + _currentDir;
				}
				
				string labelCurrentText = _currentDir;
				if (Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode
					& !_enableWinSystem)
				{
					labelCurrentText = Ixberel.VrfDataServerClient.VrfDataServerDllClient.getDisplayPathName(_currentDir);
				}

				labelCurrentDir.Text = Ixberel.IO.Localization.Localizator.Translate("FileDialogSelf.Text.CurrentDirectory", "Current Directory") + ": ";
				labelCurrentDirText.Text = labelCurrentText;
				textBoxCurrentDir.Text = labelCurrentText;
				
				// With Windows browsing the path is an editable box with a go button; otherwise it
				// is a read-only label.
				if (_enableWinSystem)
				{
					labelCurrentDirText.Visible = false;
					textBoxCurrentDir.Visible = true;
					buttonGoToCurrent.Visible = true;
				}
				else
				{
					labelCurrentDirText.Visible = true;
					textBoxCurrentDir.Visible = false;
					buttonGoToCurrent.Visible = false;
				}
			}
		}

		/// <summary>
		/// Parses "text|pattern|text|pattern": even pieces go to the combo box texts and odd pieces
		/// to the patterns. For example, "CSV files|*.CSV|All|*.*" gives texts "CSV files" and
		/// "All" with patterns "*.CSV" and "*.*". Each set appends to both lists without clearing
		/// them; a null value is swallowed by the catch. The combo box is filled only in Load.
		/// </summary>
		public string FileFilter
		{
			get
			{
				return _fileFilter;
			}
			set
			{
				_fileFilter = value;
				try
				{
					string[] filterPairs = value.Split(new char[]{'|'});
					for (int i=0; i < filterPairs.Length; i++)
					{
						if (i%2 == 0)
						{
							//filter text displayed
							_filterInComboBox.Add(filterPairs[i]);
						}
						else
						{
							//filter text to be used;
							_filtersTobeSelected.Add(filterPairs[i]);
						}

					}
				}
				catch
				{ }
			}
		}

		/// <summary>
		/// Preselected filter index applied in Load; a negative value becomes 0 there.
		/// </summary>
		public int FileFilterIndex
		{
			get
			{
				return _filterIndexSelected;
			}
			set
			{
				_filterIndexSelected = value;
			}

		}

#endregion
		/// <summary>
		/// action selects the mode described by the action constants; call property setters after
		/// construction, since several of them write into controls created by InitializeComponent.
		/// </summary>
		public FileDialogSelf(int action)
		{
			InitializeComponent();
            _actionToDo = action;
			// Default sort is column 1, the modified time, newest first.
			lvwColumnSorter = new ListViewColumnSorter();
			lvwColumnSorter.SortColumn = 1;
			lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
			
			_enableWinSystem = false;
			GlobalFilters = "";
			HasRightsToDeleteFile = true;

			_filterInComboBox = new System.Collections.Generic.List<string>();
			_filtersTobeSelected = new System.Collections.Generic.List<string>();
			_filterIndexSelected = -1;

			_multiSelection = false; 
			
			_lastUsedDir = ""; 
			_startUp = false;
			_hasTextBoxFocus = false;

			int tempWidth,tempHeight;

			// Without a remembered size the dialog takes three quarters of the primary screen,
			// e.g. 1920x1080 gives 1440x810.
			System.Drawing.Rectangle rect =	 
				System.Windows.Forms.Screen.PrimaryScreen.Bounds;
			tempWidth = rect.Width;
			tempWidth = tempWidth * 3/4;

			tempHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
			tempHeight = tempHeight * 3 / 4;
			//try to remeber the dialog's size;
			if (_dialogWidth != 0 && _dialogHeight != 0)
			{
				this.Size = new Size(_dialogWidth,_dialogHeight);
			}
			else
			{
				this.Size = new Size(tempWidth,tempHeight);
			}
		}

		
		/// <summary>
		/// Localises texts and sizes columns. Adapts controls to the action, fills the filter box
		/// and installs the per-column value callbacks. Then lists the current directory; if that
		/// directory turns out not to exist, the root handler runs instead.
		/// </summary>
		private void FileDialogSelf_Load(object sender, System.EventArgs e)
		{
			Ixberel.IO.Localization.Localizator.Translate(this);
			#region UILanguageRelated

			buttonGoToCurrent.ImageAlign = ContentAlignment.MiddleCenter;
			buttonGoToDefault.ImageAlign = ContentAlignment.MiddleCenter;
			Size sz = new Size(buttonGoToCurrent.Size.Width, buttonGoToCurrent.Size.Height-6);
			buttonGoToCurrent.Image = Ixberel.Drawing.Functions.Preview(Properties.Resources.arrow_right, sz);
			buttonGoToDefault.Image = Ixberel.Drawing.Functions.Preview(Properties.Resources.arrow_right, sz);

			olvColumnName.Text = Ixberel.IO.Localization.Localizator.Translate("StoredFilesDialog.listFiles.columnheaderName" , "File name");
			labelFileName.Text = olvColumnName.Text + ":";
			olvColumnModified.Text = Ixberel.IO.Localization.Localizator.Translate("StoredFilesDialog.listFiles.columnheaderDate" , "last modified date/time");
			olvColumnFileType.Text = Ixberel.IO.Localization.Localizator.Translate("StoredFilesDialog.listFiles.columnheaderFileType" , "File type");
			labelFileType.Text = olvColumnFileType.Text + ":";
			olvColumnSize.Text = Ixberel.IO.Localization.Localizator.Translate("StoredFilesDialog.listFiles.columnheaderFileSize" , "File size");

			buttonOK.Text = Ixberel.IO.Localization.Localizator.Translate("Global.buttonOK" , "OK");
			buttonCancel.Text = Ixberel.IO.Localization.Localizator.Translate("Global.buttonCancel", "Cancel");
			olvFast.EmptyListMsg = Ixberel.IO.Localization.Localizator.Translate("FileDialogSelf.Text.EmptyList", "An empty list");
			#endregion

			// Without remembered widths the columns share the list width about 10:2:1:1; a
			// 709-pixel list gives name (709-10)*10/15=466, modified 94, type 47 and size
			// 47+10=57.
			if (_dialogColumNameWidth > 0)
			{
				olvColumnName.Width = _dialogColumNameWidth;
			}
			else
			{
				olvColumnName.Width = (olvFast.Width - 10) * 10/15;
			}
			if (_dialogColumDateTimeWidth > 0)
			{
				olvColumnModified.Width = _dialogColumDateTimeWidth;
			}
			else
			{
				olvColumnModified.Width = olvFast.Width * 2/15;
			}
			if (_dialogColumTypeWidth > 0)
			{
				olvColumnFileType.Width = _dialogColumTypeWidth;
			}
			else
			{
				olvColumnFileType.Width = olvFast.Width /15;
			}
			if (_dialogColumSizeWidth > 0)
			{
				olvColumnSize.Width = _dialogColumSizeWidth;
			}
			else
			{
				olvColumnSize.Width = olvFast.Width/15+10;
			}

			#region In different action
			// Only saving shows the name box; directory picking hides the filter; New Directory is
			// hidden for opening, multi-select and in backup browsing mode.
			labelFileName.Visible = (_actionToDo == 2); 
			textBoxFileName.Visible = (_actionToDo == 2); 

			labelFileType.Visible = (_actionToDo != 3); 
			comboBoxFileType.Visible = (_actionToDo != 3); 

			buttonNewDir.Visible = ((_actionToDo != 1) 
				&& (_actionToDo != 4) && (!Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsBrowsBackupMode)); 

			// The caption and OK text follow the action; an unknown action keeps the designer
			// texts.
			if (_actionToDo == 2)
			{
				labelInfo.Text = Ixberel.IO.Localization.Localizator.Translate("FileDialogSelf.Text.SaveFileAs", "Save file as ...");
				buttonOK.Text = Ixberel.IO.Localization.Localizator.Translate("TransWin32Form.toolstripMain.toolFileSave", "Save");
			}
			else if (_actionToDo == 1)
			{
				labelInfo.Text = Ixberel.IO.Localization.Localizator.Translate("FileDialogSelf.Text.OpenFile", "Open a file from the list");
				buttonOK.Text = Ixberel.IO.Localization.Localizator.Translate("TransWin32Form.toolstripMain.toolFileOpen", "Load");
			}
			else if (_actionToDo == 3)
			{
				labelInfo.Text = Ixberel.IO.Localization.Localizator.Translate("FileDialogSelf.Text.SelectDirectory", "Select a directory from the list");
				buttonOK.Text = Ixberel.IO.Localization.Localizator.Translate("Global.buttonOK" , "OK");
			}
			else if (_actionToDo == 4)
			{
				labelInfo.Text = Ixberel.IO.Localization.Localizator.Translate("FileDialogSelf.Text.SelectFiles", "Select many files from the list");
				buttonOK.Text = Ixberel.IO.Localization.Localizator.Translate("Global.buttonOK" , "OK");
			}
			buttonCancel.Text =  Ixberel.IO.Localization.Localizator.Translate("Global.buttonCancel", "Cancel");	
			#endregion

			if ((_actionToDo == 2) || (_actionToDo == 3))
			{
				olvFast.MultiSelect = false;
			}
			else
			{
				olvFast.MultiSelect = _multiSelection;//dialog for selecting multi files
			}
			#region Filters
			// Skipped for directory picking, so the box stays empty there. Setting SelectedIndex
			// fires comboBoxFileType_SelectedIndexChanged, which returns at once because _startUp
			// is still false.
			this.comboBoxFileType.Items.Clear();
			if (_actionToDo != 3)
			{
				for (int i=0;i < _filterInComboBox.Count; i++)
				{
					this.comboBoxFileType.Items.Add(_filterInComboBox[i]);
				}
				if (_filterIndexSelected < 0)
				{
					_filterIndexSelected = 0;
				}
				this.comboBoxFileType.SelectedIndex = _filterIndexSelected;
			}

			#endregion

			#region Columns

			olvFast.CheckBoxes = false;
			olvFast.TriStateCheckBoxes = false;

			// Rows are SvnListItem objects; directory names lose their first character for
			// display, and this displayed text is what OK and double-click append to the current
			// directory.
			olvColumnName.AspectGetter =
				delegate(Object x) {
					string tempName = "";
					try
					{
						Ixberel.VrfDataServerClient.SvnListItem tmpItem =
							(Ixberel.VrfDataServerClient.SvnListItem)x;
						tempName = tmpItem.Name; 
						if (tmpItem.Type == SVN_DIRECOTRY_TYPE)
						{
							tempName = tempName.Substring(1);
						}
					}
					catch
					{
					}
					return tempName;
				};
			
			// Returns an index into both image lists, matching the key order set in
			// InitializeComponent; a directory whose trimmed name ends in ":" or ":\" gets the
			// drive icon, and -1 means no icon.
			olvColumnName.ImageGetter =
				delegate(Object row) {
					int	imageKey = -1;
					try
					{
						Ixberel.VrfDataServerClient.SvnListItem tmpItem =
							(Ixberel.VrfDataServerClient.SvnListItem)row;
						if (tmpItem.Type == SVN_DIRECOTRY_TYPE)
						{
							imageKey = 1;//"folder";
							try
							{
								string tmpName = tmpItem.Name;
								tmpName = tmpName.Substring(1);
								if ((tmpName.EndsWith(":\\")) || (tmpName.EndsWith(":")))
								{
									imageKey = 3;//"pcDrive";
								}
							}
							catch
							{
							}
						}
						//file
						else if (tmpItem.Type == SVN_FILE_TYPE)
						{
							switch (tmpItem.FileType)
							{
								case (int)Ixberel.VrfDataServerClient.FileTypes.TwsFile://"twsFile":
									imageKey = 0;
									break;
								case (int)Ixberel.VrfDataServerClient.FileTypes.TwpFile://"twpfile":
									imageKey = 2;
									break;
								case (int)Ixberel.VrfDataServerClient.FileTypes.Data://"normalFile":
								case (int)Ixberel.VrfDataServerClient.FileTypes.Semantics://"normalFile":
								case (int)Ixberel.VrfDataServerClient.FileTypes.TransferLog://"normalFile":
									imageKey = 11;
									break;
								case (int)Ixberel.VrfDataServerClient.FileTypes.Bitmap://"bmpIcon":
									imageKey = 8;
									break;
								case (int)Ixberel.VrfDataServerClient.FileTypes.PngBitmap://"pngFile":
									imageKey = 9;
									break;
								case (int)Ixberel.VrfDataServerClient.FileTypes.CsvFile://"csvIcon":
									imageKey = 4;
									break;
								case (int)Ixberel.VrfDataServerClient.FileTypes.XmlFile://"xmlFile":
									imageKey = 7;
									break;
								case (int)Ixberel.VrfDataServerClient.FileTypes.PdfFile://"pdfIcon":
									imageKey = 5;
									break;
								case (int)Ixberel.VrfDataServerClient.FileTypes.TxtFile://"txtIcon":
									imageKey = 6;
									break;
								case (int)Ixberel.VrfDataServerClient.FileTypes.Zip_2_0://"zipFileV1.png":
									imageKey = 12;
									break;
							}
						}
					}
					catch
					{
					}
					return imageKey;
				};
			
			// Year 1 is DateTime's default value and shows as blank; directory times get
			// SvnListItem.FolderDTSpan added, and in strict mode without Windows browsing the time
			// is converted to local time before formatting.
			olvColumnModified.AspectGetter =
				delegate(Object x) {
					string tempStrTime = "";
					try
					{
						Ixberel.VrfDataServerClient.SvnListItem tmpItem =
							(Ixberel.VrfDataServerClient.SvnListItem)x;
						DateTime tempDt = tmpItem.CommitDateTime;
						if (tempDt.Year == 1)
						{
							tempStrTime = "";
						}
						else
						{
							if (tmpItem.Type == SVN_DIRECOTRY_TYPE)
							{
								tempDt = tempDt.Add(Ixberel.VrfDataServerClient.SvnListItem.FolderDTSpan);
							}
							if (Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode
								& !_enableWinSystem)
							{
								tempDt = tempDt.ToLocalTime();
							}
							tempStrTime = DateTimeFormatHelper.FormatDateAndTime(tempDt);
						}
					}
					catch
					{
					}
					return tempStrTime;
				};

			string fileLabel = Ixberel.IO.Localization.Localizator.Translate("FileDialogSelf.Text.File", "File");
			string dirLabel = Ixberel.IO.Localization.Localizator.Translate("FileDialogSelf.Text.Directory", "Directory");
			// Files show the upper-case extension without its dot plus the localised word for
			// file, e.g. "report.csv" gives "CSV-File". A name with no extension makes Substring
			// throw, giving "General File". Anything not of file type shows the directory word.
			olvColumnFileType.AspectGetter =
				delegate(Object x) {
					string str = "";
					try
					{
						Ixberel.VrfDataServerClient.SvnListItem tmpItem =
							(Ixberel.VrfDataServerClient.SvnListItem)x;
						//File
						if (tmpItem.Type == SVN_FILE_TYPE)
						{
							try
							{
								string fileExt = System.IO.Path.GetExtension(tmpItem.Name);
								fileExt = fileExt.ToUpper();
								fileExt = fileExt.Substring(1);
								str = fileExt + "-" + fileLabel;
							}
							catch
							{
								str = "General File";
							}
							
						}
						//Directory
						else
						{
							str = dirLabel;
						}
					}
					catch
					{
					}
					return str;
				};

			// Binary units with two decimals in the current culture: 1023 gives "1023 bytes", 1536
			// gives "1.50KB", 3145728 gives "3.00MB"; directories get an empty cell.
			olvColumnSize.AspectGetter =
				delegate(Object x) {
					string sizeStr = "";
					try
					{
						Ixberel.VrfDataServerClient.SvnListItem tmpItem =
							(Ixberel.VrfDataServerClient.SvnListItem)x;
						if (tmpItem.Type == SVN_FILE_TYPE)
						{
							//File
							long tmpSize = tmpItem.Size;
							float tmpSizeFloat = 0.0f;
							if (tmpSize < 1024)	//1024 means 1 kilobyte
							{
								sizeStr =  tmpSize.ToString() + " bytes";
							}
							else if (tmpSize < 1024 * 1024) //1 Megabyte
							{

								tmpSizeFloat = ((float)tmpSize)/(1024.0f);
								sizeStr = tmpSizeFloat.ToString("F2") + "KB";
							}
							else if (tmpSize < 1024 * 1024 * 1024) //1 Gigabyte
							{
								tmpSizeFloat = ((float)tmpSize)/(1024.0f * 1024.0f);
								sizeStr = tmpSizeFloat.ToString("F2") + "MB";
							}
							else
							{
								tmpSizeFloat = ((float)tmpSize)/(1024.0f * 1024.0f * 1024.0f);
								sizeStr = tmpSizeFloat.ToString("F2") + "GB";
							}
						}
					}
					catch
					{
					}
					return sizeStr;
				};

			#endregion

			// The existence check runs after the first listing, so a missing directory shows its
			// error and is then replaced by the root listing; in strict mode the check applies
			// only with Windows browsing off.
			reloadFileList();
			try
			{
				//if this is the first time to call get-list function, make sure
				//the current directory exists;
				if (Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode)
				{
					if ((!_enableWinSystem)
						&& (!Ixberel.VrfDataServerClient.VrfDataServerDllClient.isDirectoyExists(_currentDir, true)))
					{
						this.buttonRoot_Click(this, null);
					}
				}
				else
				{
					if (!Ixberel.VrfDataServerClient.VrfDataServerDllClient.isDirectoyExists(_currentDir, false))
					{
						this.buttonRoot_Click(this, null);
					}
				}			
			}
			catch
			{
			}
		}

		/// <summary>
		/// Saves the size and column widths into the static fields so the next instance opens with
		/// them.
		/// </summary>
		private void FileDialogSelf_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			_dialogWidth = this.Width;
			_dialogHeight = this.Height;
			_dialogColumNameWidth = olvColumnName.Width;
			_dialogColumDateTimeWidth = olvColumnModified.Width;
			_dialogColumTypeWidth = olvColumnFileType.Width;
			_dialogColumSizeWidth = olvColumnSize.Width;
		}

		/// <summary>
		/// Behaviour depends on the mode. In strict mode with Windows browsing off, it moves to
		/// RootDir and reloads, unless already there. In strict mode with Windows browsing on, it
		/// lists the pseudo-directory "System" through reloadFileList. Otherwise it builds the
		/// logical drive list directly, without reloadFileList, and sets CurrentDir to "System".
		/// </summary>
		private void buttonRoot_Click(object sender, System.EventArgs e)
		{
            if (Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode)
			{
                if (!_enableWinSystem)
                {
                    if (CurrentDir.CompareTo(_rootDir) != 0)
                    {
                        try
                        {
                            CurrentDir = _rootDir;
                            reloadFileList();
                        }
                        catch
                        { }
                    }
                }
                else
                {
                    CurrentDir = "System";
					buttonNewDir.Visible = false;
                    reloadFileList();
                }
			}
			else
			{
				// Cleared while the drive list is being built and set again at the end, as
				// reloadFileList does.
				_startUp = false;
				try
				{
					// Drive names such as "C:\" become the rows; Root and Parent are disabled
					// because nothing lies above the drive list.
					string[] fileList = System.IO.Directory.GetLogicalDrives();
					_listItems = new Ixberel.VrfDataServerClient.SvnListItemList(fileList, "");
					buttonOK.Enabled = true;
					this.labelCurrentDir.ForeColor = System.Drawing.Color.Black;

                    buttonRoot.Enabled = false;
                    buttonParent.Enabled = false;

					_currentSortedList.Clear();
					string filtering = "";
                    try
                    {
                        // An index of -1 or past the end throws and is caught, leaving no filter.
                        filtering = (string)_filtersTobeSelected[_filterIndexSelected];
                    }
                    catch
                    {

                    }
					_listItems.filterFileList(out _currentSortedList, filtering, (_actionToDo == dialogSelectingDirecotryOnly));
					doSortList();
					_hasTextBoxFocus = false;

					// Set after the list is built; it only updates the header, so no reload
					// follows for "System".
					CurrentDir = "System";
					if (_currentDir.CompareTo("System") == 0)
					{
						buttonNewDir.Visible = false;
					}

				}
				catch
				{
				}

				_startUp = true;

			}
		}

		/// <summary>
		/// Moves one level up. A drive root goes to the drive list, and a path with no separator,
		/// such as "System", does nothing. In strict mode without Windows browsing, a parent that
		/// no longer contains RootDir is refused with a message.
		/// </summary>
		private void buttonParent_Click(object sender, System.EventArgs e)
		{
			string tempCurrentDir = _currentDir;
			// Either separator counts, whichever comes last: "C:\Data\Run" gives "C:\Data".
			int index = tempCurrentDir.LastIndexOf('\\');
			int index2 = tempCurrentDir.LastIndexOf('/');
			if (index2 > index)
			{
				index = index2;
			}
			if (index >= 0)
			{
				tempCurrentDir = tempCurrentDir.Substring(0, index);

				if ((_currentDir.EndsWith(":\\")) |
					(_currentDir.EndsWith(":"))|
					(_currentDir.EndsWith(":/")) )
				{
					CurrentDir = "System";
					buttonRoot_Click(this, null);
				}
				else
				{
					if ((Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode)
						& (!_enableWinSystem))
					{
						// Contains, not StartsWith, so the check passes wherever RootDir appears
						// in the path.
						if (!tempCurrentDir.Contains(_rootDir))
						{
							string msg = 
								Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.FileDlgSelf_DirectoryMustBeUnderRoot", 
								"Directoy should not be set outside root directoy in Audit Trail System.", "");
							Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
					}
					CurrentDir = tempCurrentDir;
					reloadFileList();
				}

			}
		}

		/// <summary>
		/// Passes the raw names of listed directories, joined without a separator, to the name
		/// dialog as ExistsDirs. It then creates CurrentDir plus the entered name, either through
		/// the server client with an action text in strict mode or with Directory.CreateDirectory.
		/// A failure shows a message, and the list is reloaded either way.
		/// </summary>
		private void buttonNewDir_Click(object sender, System.EventArgs e)
		{
			GroupNameDialog dlg = new GroupNameDialog();
			string dirs = "";
			for (int i=0; i < _currentSortedList.Count; i++)
			{
				if (_currentSortedList[i].Type == SVN_DIRECOTRY_TYPE)
				{
					dirs += _currentSortedList[i].Name;
				}
			}
			dlg.ExistsDirs = dirs;
			DialogResult result = dlg.ShowDialog();
			if (result == DialogResult.OK)
			{
				// In "System" this gives "System\name", which the non-strict branch passes to
				// CreateDirectory as typed.
				string dirName = CurrentDir + "\\" + dlg.GroupName;
				bool createOK = false;
				string suffix = "";
				if (Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode)
				{
					try
					{
						string strToDisplay = dirName;
						if (Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode
							& !_enableWinSystem)
						{
							strToDisplay = Ixberel.VrfDataServerClient.VrfDataServerDllClient.getDisplayPathName(dirName);
						}

						// The action text and its passive form built here are both handed to
						// createNewDirectory.
						string descNewDir = "New Directory: \"" 
							+ Ixberel.VrfDataServerClient.VrfDataServerDllClient.getDisplayPathName(strToDisplay) + "\".";
						string descNewDirPassive = "";
						descNewDir = Ixberel.VrfDataServerClient.Actions.createTextActionText(Ixberel.VrfDataServerClient.ActionIDs.Create_new_Directory,
																						false,descNewDir,"",ref descNewDirPassive);
						createOK = Ixberel.VrfDataServerClient.VrfDataServerDllClient.createNewDirectory(dirName, descNewDir, descNewDirPassive);
					}
					catch (System.Exception exp)
					{
						// The server exception message is turned into text by GetExeptionMsg and
						// appended to the failure message.
						suffix = BasicFunctions.GetExeptionMsg(exp.Message);
					}
					if (!createOK)
					{
						string msg =
							Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.FileDlgSelf_CreateDirectoryFailed",
							"New Directoy can not be created.", "\n" + suffix);
						
						Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

					}
					reloadFileList();
				}
				else
				{

					try
					{
						System.IO.Directory.CreateDirectory(dirName);
						createOK = true;
					}
					catch (System.Exception exp)
					{
						suffix = exp.Message;
					}
					if (!createOK)
					{
						string msg =
							Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.FileDlgSelf_CreateDirectoryFailed",
							"New Directoy can not be created.", "\n" + suffix);
						
						Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

					}
					reloadFileList();
				}
			}
		}

		/// <summary>
		/// Builds paths for the selected rows, then acts on the action code. Open and multi-select
		/// enter a selected directory instead of returning; otherwise all paths go to
		/// SelectedFiles. Save enters a selected directory unless the name box was last focused;
		/// otherwise canSaveFile decides. Directory picking returns through CurrentDir.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				BrightIdeasSoftware.OLVListItem oneItem = null;
				Ixberel.VrfDataServerClient.SvnListItem item = null;
				System.Collections.Generic.List<string> tempFilesSelected =
					new System.Collections.Generic.List<string>();

				bool newDirSituation = false;
				string newDir = "";
				string modedCurrentDir = _currentDir;
				if (!modedCurrentDir.EndsWith("\\"))
				{
					modedCurrentDir += "\\";
				}
				// In the drive list the displayed drive name is already a full path, so no prefix
				// is added.
				if (_currentDir.CompareTo("System") == 0)
				{
					modedCurrentDir = "";
				}
		
				for (int i=0; i < olvFast.Items.Count; i++)
				{
					if (olvFast.Items[i].Selected)		
					{
						try
						{
							oneItem = olvFast.GetItem(i);
							item = (Ixberel.VrfDataServerClient.SvnListItem) oneItem.RowObject;
							if (item.Type == SVN_DIRECOTRY_TYPE)
							{
								newDir = modedCurrentDir + olvFast.Items[i].SubItems[0].Text;
								
								//if user selects many files including a directory, the directory will be opened
								if ((_actionToDo == dialogOpeningFile) && (olvFast.SelectedIndices.Count > 1))
								{
									newDirSituation = true;
									tempFilesSelected.Add(modedCurrentDir + olvFast.Items[i].SubItems[0].Text);
									break;
								}
							}
							tempFilesSelected.Add(modedCurrentDir + olvFast.Items[i].SubItems[0].Text);
						}
						catch
						{
						}

					}

				}//end of for (int i=0; i < this.olvFast.Items.Count; i++)

				bool hasToReturn = false;
				// Nothing selected: save goes on only with a typed name, directory picking falls
				// back to the current folder, and other actions warn and stay open.
				if (tempFilesSelected.Count == 0)
				{
					if (_actionToDo == dialogSavingMeasuredData)
					{
						hasToReturn = (textBoxFileName.Text.Trim().Length == 0);
					}
					else if (_actionToDo == dialogSelectingDirecotryOnly)
					{
						hasToReturn = false;
						newDir = modedCurrentDir;

					}
					else
					{
						hasToReturn = true;
					}
				}

				if (hasToReturn)
				{
					string message = Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.FileDlgSelf_PleaseSelecteOneFileOrDirectory", "Please select one file or directory first.", "");
					Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(message , Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				// newDir holds the last selected directory, so one selected directory alone is
				// entered without the notice.
				if ((_actionToDo == dialogOpeningFile) || (_actionToDo == 4))
				{
					if (newDir.Length > 0)
					{
                        string msg;
						if (newDirSituation)
						{
							msg = Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.FileDlgSelf_GoToDirectory", "Directoy has been selected. The direcoty will be opened.", "");
							Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(msg, 
								Application.ProductName, 
								MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						CurrentDir = newDir;
						reloadFileList();
						return;
					}
					else
					{
						_selectedFiles = new string[tempFilesSelected.Count];
						for (int i=0; i < _selectedFiles.Length; i++)
						{
							_selectedFiles[i] = tempFilesSelected[i] as string;
						}
						this.DialogResult = DialogResult.OK;
						Close();
					}
				}
				else if (_actionToDo == dialogSavingMeasuredData)
				{
					// A directory selected after typing keeps the typed name as the target,
					// because _hasTextBoxFocus stays set until the list is touched.
					if ((newDir.Length > 0) && (!_hasTextBoxFocus))
					{
						CurrentDir = newDir;
						reloadFileList();
						return;
					}
					
					if (this.canSaveFile())
					{
						DialogResult = DialogResult.OK;
						Close();
					}
					else
					{
						return;
					}
				}
				else if (_actionToDo == dialogSelectingDirecotryOnly)
				{
					// With nothing selected in the drive list newDir is empty, so OK does nothing;
					// otherwise the CurrentDir setter strips the trailing backslash added above.
					if (newDir.Length > 0)
					{
						CurrentDir = newDir;
						DialogResult = DialogResult.OK;
						Close();
					}
				}
			}
			catch (System.Exception exp)
			{
				exp.ToString();
			}
			
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Ignored while _startUp is false. It re-filters the cached listing without fetching, then
		/// re-sorts. When the name box has text whose extension the new pattern lacks, that
		/// extension is replaced. For example, "*.CSV" with "run1.txt" gives "run1" + ".csv" =
		/// "run1.csv".
		/// </summary>
		private void comboBoxFileType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!_startUp)
			{
				return;
			}
			string strInTextBox = this.textBoxFileName.Text.Trim();

			string filter;
			string ext = "";
			_filterIndexSelected = comboBoxFileType.SelectedIndex;

			_currentSortedList.Clear();
			filter = (string)_filtersTobeSelected[_filterIndexSelected];
			_listItems.filterFileList(out _currentSortedList, filter, _actionToDo == dialogSelectingDirecotryOnly);

			doSortList();

			if (strInTextBox.Length == 0)
			{
				return;
			}

			try
			{
				ext = System.IO.Path.GetExtension(strInTextBox).ToUpper();

				if ((ext.Length == 0) || (!(filter.Contains(ext))))
				{
					string tmpT = System.IO.Path.GetFileNameWithoutExtension(strInTextBox);
					filter = filter.Substring(1);
					filter = filter.ToLower();
					textBoxFileName.Text = tmpT + filter;
				}
			}
			catch
			{
			}
		}



		/// <summary>
		/// Any list interaction clears the focus flag, so OK then acts on the selection rather than
		/// the typed name.
		/// </summary>
		private void olvFast_ColumnRightClick(object sender, ColumnClickEventArgs e)
		{
			this._hasTextBoxFocus = false;
		}

		/// <summary>
		/// Clicking the sorted column flips the order. A new column starts ascending, except column
		/// 1, the modified time, which starts newest first. Indexes 0 to 3 are name, modified, type
		/// and size, as doSortList expects.
		/// </summary>
		private void olvFast_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			this._hasTextBoxFocus = false;
			//set the sort colun and order
			if (e.Column == lvwColumnSorter.SortColumn)
			{
				if (lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending)
				{
					lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
				}
			}
			else
			{
				lvwColumnSorter.SortColumn = e.Column;
				if (e.Column == 1)
				{
					lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
				}
			}

			this.doSortList();

		}

		/// <summary>
		/// Records the index only once a listing is complete; olvFast_DoubleClick uses the last
		/// requested row as the clicked one.
		/// </summary>
		private void olvFast_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			if (!_startUp)
			{
				return;
			}
			_lastRetrieveListItemIndex = e.ItemIndex;

		}

		/// <summary>
		/// In save mode clicking a file copies its displayed name into the name box; directories
		/// leave the box unchanged.
		/// </summary>
		private void olvFast_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			this._hasTextBoxFocus = false;

			int currentItemIndex = e.ItemIndex;
			if (_actionToDo == dialogSavingMeasuredData)
			{
				if (currentItemIndex >= 0)
				{
					try
					{
						BrightIdeasSoftware.OLVListItem oneItem = olvFast.GetItem(currentItemIndex);
						Ixberel.VrfDataServerClient.SvnListItem item = (Ixberel.VrfDataServerClient.SvnListItem) oneItem.RowObject;
						string fileName = (string)this.olvFast.Items[currentItemIndex].SubItems[0].Text;
						if (item.Type == SVN_FILE_TYPE)
						{
							textBoxFileName.Text = fileName;
						}
					}
					catch
					{
					}
				}
			}

		}

		/// <summary>
		/// Directories are entered in every mode; in the drive list the drive name itself becomes
		/// the path. A file is saved through canSaveFile in save mode. Otherwise it becomes the
		/// only SelectedFiles entry and the dialog closes with OK.
		/// </summary>
		private void olvFast_DoubleClick(object sender, EventArgs e)
		{
			this._hasTextBoxFocus = false;
			if (_actionToDo == dialogSavingMeasuredData)
			{
				if (_lastRetrieveListItemIndex >= 0)
				{
					try
					{

						BrightIdeasSoftware.OLVListItem oneItem = olvFast.GetItem(_lastRetrieveListItemIndex);
						Ixberel.VrfDataServerClient.SvnListItem item = (Ixberel.VrfDataServerClient.SvnListItem) oneItem.RowObject;
						string fileName = (string)this.olvFast.Items[_lastRetrieveListItemIndex].SubItems[0].Text;
						if (item.Type == SVN_DIRECOTRY_TYPE)
						{
							if (_currentDir.CompareTo("System") == 0)
							{
								CurrentDir = fileName;
							}
							else
							{

								CurrentDir = _currentDir + "\\" + fileName;
							}
							reloadFileList();
						}
						else
						{
							textBoxFileName.Text = fileName;
							if (canSaveFile())
							{
								DialogResult = DialogResult.OK;
								Close();
							}
							else
							{
								return;
							}
						}
					}
					catch
					{
					}
				}
			}
			else
			{
				if (_lastRetrieveListItemIndex >= 0)
				{
					try
					{

						BrightIdeasSoftware.OLVListItem oneItem = olvFast.GetItem(_lastRetrieveListItemIndex);
						Ixberel.VrfDataServerClient.SvnListItem item = (Ixberel.VrfDataServerClient.SvnListItem) oneItem.RowObject;
						string fileName = (string)this.olvFast.Items[_lastRetrieveListItemIndex].SubItems[0].Text;
						if (item.Type == SVN_DIRECOTRY_TYPE)
						{
							if (_currentDir.CompareTo("System") == 0)
							{
								CurrentDir = fileName;
							}
							else
							{

								CurrentDir = _currentDir + "\\" + fileName;
							}
							reloadFileList();
						}
						else
						{
							_selectedFiles = new string[1];
							// A trailing backslash is added only when missing, so "C:\" and
							// "C:\Data" both join cleanly with the file name.
							_selectedFiles[0] = _currentDir;
							if (!_selectedFiles[0].EndsWith("\\"))
							{
								_selectedFiles[0] += "\\";
							}

							_selectedFiles[0] += fileName;
							this.DialogResult = DialogResult.OK;
							Close();
						}
					}
					catch
					{
					}
				}
			}

		}

		/// <summary>
		/// Marks that the user is typing a name, so OK saves rather than entering a selected
		/// directory.
		/// </summary>
		private void textBoxFileName_Enter(object sender, System.EventArgs e)
		{
			this._hasTextBoxFocus = true;
		}


		/// <summary>
		/// Fetches the listing of _currentDir from the source the mode selects. On a fetch error it
		/// shows a message and points CurrentDir back to _lastUsedDir without reloading. On success
		/// it enables OK, clears the selection, filters by the chosen pattern and sorts for
		/// display. _startUp is false throughout and set true on every exit.
		/// </summary>
		private void reloadFileList()
		{
			_startUp = false;
			Cursor.Current = Cursors.WaitCursor;
			string filterForShow = "*.*";
			if (!string.IsNullOrEmpty(GlobalFilters))
			{
				filterForShow = this.GlobalFilters;
			}

			if (Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode)
			{
				// Outside RootDir nothing is fetched: OK, Parent and New Directory are disabled,
				// the label turns red and the list is emptied.
				if (!_enableWinSystem 
					&& (!_currentDir.Contains(_rootDir)))
				{
					string msg =
						Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.FileDlgSelf_DirectoryMustBeUnderRoot", 
						"Directoy should not be set outside root directoy in Audit Trail System.", "");
					Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(msg, 
						Application.ProductName,
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
					buttonOK.Enabled = false;
					buttonParent.Enabled = false;
					buttonNewDir.Enabled = false;
					this.labelCurrentDir.ForeColor = System.Drawing.Color.Red;
					this.olvFast.ClearObjects();
					Cursor.Current = Cursors.Default;
					_startUp = true;
					return;
				}
				bool listOk = false;
				if (!_enableWinSystem)
				{
					string errorMessage = "";
					try
					{
						listOk = Ixberel.VrfDataServerClient.VrfDataServerDllClient.VcomDSClntWrapper_getLS_XmlFormatResult(out _listItems, _currentDir, (int)Ixberel.VrfDataServerClient.FilterTypes.All);
                    }
                    catch (System.Exception exp)
                    {
                        errorMessage = exp.Message;
                        try
                        {
                            // Exception messages that parse as an integer are treated as error
                            // codes and turned into text; other messages are shown as they are.
                            int errorCode = int.Parse(errorMessage);
                            errorMessage = BasicFunctions.GetMorpheuErrorMsg(errorCode);
                        }
						catch
						{
						}
					}
					if (!listOk)
					{
						string msg =
							Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.FileDlgSelf_CannotRetrieveFileInfo",
							"Transwin32 can not get the file and directory information.", "\n" + errorMessage);


						Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(msg, 
							Application.ProductName,
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error);
						// Only the path is restored; the list keeps whatever it showed before.
						if (_lastUsedDir.Length > 0)
						{
							CurrentDir = _lastUsedDir;
						}
						_startUp = true;
						Cursor.Current = Cursors.Default;
						return;
					}
				}
				else
				{
					int errorCode = -1;
					string errorMessage = "";
                    // The server directory call gets an empty pattern, so GlobalFilters does not
                    // apply in this branch.
                    filterForShow = "";
                    try
					{
						errorCode = Ixberel.VrfDataServerClient.VrfDataServerDllClient.VcomDSClntWrapper_getDirXmlResult(out _listItems, _currentDir, filterForShow);
                    }
                    catch (System.Exception exp)
                    {
                        errorMessage = exp.Message;
                        try
                        {
                            int errorCodeV = int.Parse(errorMessage);
                            errorMessage = BasicFunctions.GetMorpheuErrorMsg(errorCodeV);
                        }
						catch
						{
						}
					}
					// New Directory stays hidden while browsing Windows folders in strict mode.
					if (buttonNewDir.Visible)
					{
						buttonNewDir.Visible = false;
					}

					if (errorCode != 0)
					{

						string msg =
							Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.FileDlgSelf_CannotRetrieveFileInfo",
							"Transwin32 can not get the file and directory information.", "\n" + errorMessage);
						Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(msg, 
							Application.ProductName,
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error);

						if (_lastUsedDir.Length > 0)
						{
							CurrentDir = _lastUsedDir;
						}
						_startUp = true;
						Cursor.Current = Cursors.Default;
						return;
					}


					//Remove data, repository and Transwin32 from list if the current directory
					//is process directory because they should not be visible by users.
					string pathData = Ixberel.VrfDataServerClient.VrfDataServerDllClient.DataServerRealPathRoot + "\\*data";
					// Upper-cased full names are compared against the root plus "\*data", the root
					// plus "\*repository", and the configuration path with "*" put before
					// "Transwin32". Matching directory items are removed. The loop runs backwards
					// so that RemoveAt leaves earlier indexes valid.
					string pathRepository = Ixberel.VrfDataServerClient.VrfDataServerDllClient.DataServerRealPathRoot + "\\*repository";
					string pathScr = Ixberel.VrfDataServerClient.VrfDataServerDllClient.TransWin32ConfigDirectoryOriginal;
					pathScr = pathScr.Replace("Transwin32","*Transwin32");
					string p = "";
					for (int i=_listItems.FileFolderList.Count - 1; i >= 0; i--)
					{
						if (_listItems.FileFolderList[i].Type == SVN_DIRECOTRY_TYPE)
						{
							p = _currentDir + "\\" + _listItems.FileFolderList[i].Name;
							p = p.ToUpper();
							if ((p.CompareTo(pathData.ToUpper()) == 0)
								||
								(p.CompareTo(pathRepository.ToUpper()) ==0)
								||
								(p.CompareTo(pathScr.ToUpper()) ==0)
								)
							{
								_listItems.FileFolderList.RemoveAt(i);
							}
						}
					}
				}

				// In strict mode Root and Parent are disabled only at the server's data root
				// directory.
				buttonRoot.Enabled  =!(_currentDir.CompareTo(
					Ixberel.VrfDataServerClient.VrfDataServerDllClient.DataRootDirectory) == 0);
				buttonParent.Enabled  =!(_currentDir.CompareTo(
					Ixberel.VrfDataServerClient.VrfDataServerDllClient.DataRootDirectory) == 0);
			}
			else
			{
				System.Collections.Generic.List<string>  fileListInDir =
					new System.Collections.Generic.List<string>();
				try
				{
					string[] dirList = 
						System.IO.Directory.GetDirectories(this._currentDir, "*.*",
						System.IO.SearchOption.TopDirectoryOnly);
					foreach (string dir in dirList)
					{
						// In strict mode the server's real root folder is left out of Windows
						// listings.
						if (!Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode
							|| (dir.CompareTo(Ixberel.VrfDataServerClient.VrfDataServerDllClient.DataServerRealPathRoot) != 0))
						{
							fileListInDir.Add(dir);	
						}
					}

					string[] fileList = System.IO.Directory.GetFiles(this._currentDir, 
						filterForShow, System.IO.SearchOption.TopDirectoryOnly);
					foreach (string file in fileList)
					{
						fileListInDir.Add(file);	
					}
				}
				catch (System.Exception exp)
				{
					string msg =Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.FileDlgSelf_RetrieveWinFileSystemError", "Retrieve windows file system error.", "\n" + exp.Message);
					Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					if (_lastUsedDir.Length > 0)
					{
						CurrentDir = _lastUsedDir;
					}
					_startUp = true;
					Cursor.Current = Cursors.Default;
					return;
				}
				// Plain paths become list items relative to _currentDir; listing "System" itself
				// fails in GetDirectories and takes the error path above.
				_listItems = new Ixberel.VrfDataServerClient.SvnListItemList(fileListInDir, this._currentDir);
				if (_currentDir.CompareTo("System") == 0)
				{
					buttonNewDir.Visible = false;
                    buttonRoot.Enabled = false;
                    buttonParent.Enabled = false;
                }
				else
				{
					buttonNewDir.Visible = true;
                    buttonRoot.Enabled = true;
                    buttonParent.Enabled = true;
                }
			}

			buttonOK.Enabled = true;
			// Resets the red label set by a refused strict-mode path.
			this.labelCurrentDir.ForeColor = System.Drawing.Color.Black;

			//unselect all.
			this.olvFast.DeselectAll();

			_currentSortedList.Clear();
			string filtering = "";
			try
			{
				filtering = (string)this._filtersTobeSelected[this._filterIndexSelected];
			}
			catch
			{
			}

			_listItems.filterFileList(out _currentSortedList, filtering, _actionToDo == dialogSelectingDirecotryOnly);

			doSortList();
			this._hasTextBoxFocus = false;
			_startUp = true;
			Cursor.Current = Cursors.Default;

		}

		/// <summary>
		/// Sorts _currentSortedList in place by the sorter's column and order and hands it to the
		/// list view. For the time and size columns the first item is probed: a year-1 time or a
		/// size of 0 or less switches to name order. An empty list makes the probe throw; the throw
		/// is caught and the normal sort runs.
		/// </summary>
		private void doSortList()
		{
			if (lvwColumnSorter.SortColumn == 0)
			{
				Ixberel.VrfDataServerClient.SvnListItemList.sortByName(ref _currentSortedList, (lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending));
				this.olvFast.SetObjects(_currentSortedList);
				olvFast.SelectedColumn = olvColumnName;
			}
			else if (lvwColumnSorter.SortColumn == 1)
			{
				try
				{
					if (_currentSortedList[0].CommitDateTime.Year == 1)
					{
						Ixberel.VrfDataServerClient.SvnListItemList.sortByName(ref _currentSortedList, (lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending));
						this.olvFast.SetObjects(_currentSortedList);
						olvFast.SelectedColumn = olvColumnModified;
						return;

					}
				}
				catch
				{
				}

				Ixberel.VrfDataServerClient.SvnListItemList.sortByDateTime(ref _currentSortedList, (lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending));
				this.olvFast.SetObjects(_currentSortedList);
				olvFast.SelectedColumn = olvColumnModified;
			}
			else if (lvwColumnSorter.SortColumn == 2)
			{
				Ixberel.VrfDataServerClient.SvnListItemList.sortByFileType(ref _currentSortedList, (lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending));
				this.olvFast.SetObjects(_currentSortedList);
				olvFast.SelectedColumn = olvColumnFileType;
			}
			else if (lvwColumnSorter.SortColumn == 3)
			{
				try
				{
					if (_currentSortedList[0].Size <= 0)
					{
						Ixberel.VrfDataServerClient.SvnListItemList.sortByName(ref _currentSortedList, (lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending));
						this.olvFast.SetObjects(_currentSortedList);
						olvFast.SelectedColumn = olvColumnModified;
						return;

					}
				}
				catch
				{
				}


				Ixberel.VrfDataServerClient.SvnListItemList.sortByFileSize(ref _currentSortedList, (lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending));
				this.olvFast.SetObjects(_currentSortedList);
				olvFast.SelectedColumn = olvColumnSize;
			}



		}

		/// <summary>
		/// Validates the typed name and on success stores the full path in _fileNameForFileSaving.
		/// It rejects empty names, the drive list and invalid characters, and offers a cleaned name
		/// through OK or Cancel. It appends the selected pattern's extension when that is missing.
		/// Finally it refuses an existing listed file unless AllowOverWrite is set.
		/// </summary>
		private bool canSaveFile()
		{
			bool ret = true;
			string fileName = textBoxFileName.Text.Trim();
			string message;
			if (fileName.Length == 0)
			{
				message =
					Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.InvalidInput_FieldIsEmpty",
					"Invalid input. No input in the field.", "");
				Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			if (this._currentDir.CompareTo("System") == 0)
			{
				message =
					Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.CannotSaveHere",
					"You can not save the file here. Please select another place to save it.", "");
				Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			if (Ixberel.VrfDataServerClient.VrfDataServerDllClient.hasInvalidCharInPath(fileName))
			{
				message =
					Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.InvalidInput_InvalidCharsInPath",
					"Invalid input. Invalid characters for file or directory have been input.", "");
				Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// A name that RemoveInvalidPathChar changes is shown in both forms; Cancel aborts, OK
			// continues with the cleaned name.
			string tmpFileName = Ixberel.VrfDataServerClient.VrfDataServerDllClient.RemoveInvalidPathChar(fileName);
			if (tmpFileName.CompareTo(fileName) != 0)
			{
				string msg =
					Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.InputChangedTo", 
					"The input has been changed from \"{0}\" to \"{1}\"", "");
				try
				{
					msg = string.Format(msg, fileName, tmpFileName);
				}
				catch
				{
				}
				DialogResult dlgResult=
					Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(msg, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

				if (dlgResult != DialogResult.OK)
				{
					return false;
				}
				fileName = tmpFileName;
			}

			//check whether the file exists;
			try
			{
				// Drops the pattern's first character: "*.CSV" gives ".csv", so "run1" becomes
				// "run1.csv"; no selection throws and is caught, leaving the name as typed.
				int tempIndex = comboBoxFileType.SelectedIndex;
				string tempFilterStr = (string)_filtersTobeSelected[tempIndex];
				tempFilterStr = tempFilterStr.Substring(1);
				tempFilterStr = tempFilterStr.ToLower();
				string fileNameToLower = fileName.ToLower();
				if (!(fileNameToLower.EndsWith(tempFilterStr)))
				{
					fileName = fileName + tempFilterStr;
				}
			}
			catch
			{
			}
			bool fileExists = false;

			// Only the filtered, displayed list is searched, comparing the stored item names with
			// the final name ignoring case.
			for (int i=0 ; i < _currentSortedList.Count; i++)
			{
				if (_currentSortedList[i].Type == SVN_FILE_TYPE)
				{
					fileExists = string.Equals(_currentSortedList[i].Name, fileName, StringComparison.OrdinalIgnoreCase);
					if (fileExists)
					{
						break ;
					}
				}
			}

			if ((fileExists) && (!AllowOverWrite))
			{
				string msgTxt = "{0} exists. File overwrite is not allowed. Please select one other file name.";
				msgTxt = Ixberel.IO.Localization.Localizator.TranslateWithMessageID("DocumentManager.ErrorMsg.NotOverWriteFile", 
					msgTxt, "");
				try
				{
					string strToDisplayV = fileName;
					if (Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode
						& !_enableWinSystem)
					{
						strToDisplayV = Ixberel.VrfDataServerClient.VrfDataServerDllClient.getDisplayPathName(fileName);
					}
					msgTxt = string.Format(msgTxt,
						Ixberel.VrfDataServerClient.VrfDataServerDllClient.getDisplayPathName(strToDisplayV));
				}
				catch
				{ }

				BasicFunctions.ShowWindowsMessageBox("None1", msgTxt, "",
					WinMessageBoxDialogType.Ok, WinMessageBoxMessageType.Error);
				return false;
			}

			// Full target path, read back by the caller through FileNameForFileSaving after
			// DialogResult.OK.
			_fileNameForFileSaving = _currentDir;
			if (!_fileNameForFileSaving.EndsWith("\\"))
			{
				_fileNameForFileSaving += "\\";
			}
			_fileNameForFileSaving += fileName;

			return ret;
		}

		/// <summary>
		/// Jumps to DefaultDir and reloads; in strict mode the RootDir check in reloadFileList
		/// still applies.
		/// </summary>
		private void buttonGoToDefault_Click(object sender, EventArgs e)
		{
			CurrentDir = _defaultDir;

			reloadFileList();
		}

		/// <summary>
		/// Applies the path typed into the header box. Without strict mode it checks access with
		/// isDirectoryValid and shows an error when that fails. In strict mode it acts only with
		/// Windows browsing on, and refuses paths starting with the server's data or repository
		/// folder or the configuration path. "System" opens the drive list, and an unchanged path
		/// does nothing.
		/// </summary>
		private void buttonGoToCurrent_Click(object sender, EventArgs e)
		{
			if (!Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode)
			{
				//win 32
				string oldCurrent = this.CurrentDir;
				string currentEneterd = (this.textBoxCurrentDir.Text.Trim());

				if (currentEneterd.CompareTo(oldCurrent) != 0)
				{

					if (currentEneterd.CompareTo("System") == 0)
					{
						this.buttonRoot_Click(this, null);
					}
					else
					{
						string excepMsg = "";
						bool pathOk = false;
						try
						{
							//check whether user has right to access the input path;
							pathOk = Ixberel.VrfDataServerClient.VrfDataServerDllClient.isDirectoryValid(currentEneterd, false);
						}
						catch (System.Exception exp)
						{
							excepMsg = exp.Message;
							pathOk = false;
						}

						if (!pathOk)
						{
							string msgErr = Ixberel.IO.Localization.Localizator.TranslateWithMessageID(
									"TransWin32.ErrorMsg.CannotAccessPath", "Can not access the path", "");
							msgErr = msgErr + " " + currentEneterd;
							if (excepMsg.Length > 0)
							{
								msgErr = msgErr + "\n\nException: " + excepMsg;
							}
							Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(msgErr, 
								Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

							return;

						}

						CurrentDir = currentEneterd;
						reloadFileList();
					}
				}
				
			}
			else
			{
				if (this._enableWinSystem)
				{
					string oldCurrent = this.CurrentDir;
					string currentEneterd = (this.textBoxCurrentDir.Text.Trim());

					//access to Data\Repository\Transwin32 to user is not allowed;
                    string pather1 = Ixberel.VrfDataServerClient.VrfDataServerDllClient.DataServerRealPathRoot + "\\data";
					string pather2 = Ixberel.VrfDataServerClient.VrfDataServerDllClient.DataServerRealPathRoot + "\\repository";
					string pather3 = Ixberel.VrfDataServerClient.VrfDataServerDllClient.TransWin32ConfigDirectoryOriginal;
					
					string currentToUpper = currentEneterd.ToUpper();
					// Checked before the unchanged-path test, so a refused path shows its message
					// even when it equals the current one.
					if ((currentToUpper.StartsWith(pather1.ToUpper()))
						|| (currentToUpper.StartsWith(pather2.ToUpper()))
						|| (currentToUpper.StartsWith(pather3.ToUpper()))
						)
					{
						string msgErr = 
								Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.AccessToTheDirNotAllowed", "Access to this directory is not allowed", "");
						Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(msgErr, 
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					if (currentEneterd.CompareTo(oldCurrent) != 0)
					{

						if (currentEneterd.CompareTo("System") == 0)
						{
							this.buttonRoot_Click(this, null);
						}
						else
						{
							CurrentDir = currentEneterd;
							reloadFileList();
						}
					}
				}

			}

		}

		/// <summary>
		/// Enter in the path box acts like the go button.
		/// </summary>
		private void textBoxCurrentDir_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				this.buttonGoToCurrent_Click(this, null);
			}
		}

		/// <summary>
		/// Disposes the designer container, which owns both image lists, before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Creates, lays out and wires the controls. Both image lists share one key order, which is
		/// the index order the name column's ImageGetter returns. The list runs in virtual mode
		/// with checkboxes that Load turns off. The Cancel button returns DialogResult.Cancel and
		/// is also the form's CancelButton.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileDialogSelf));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelInfo = new System.Windows.Forms.Label();
			this.olvFast = new BrightIdeasSoftware.FastObjectListView();
			this.olvColumnName = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnModified = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnFileType = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnSize = new BrightIdeasSoftware.OLVColumn();
			this.imageListIconLarge = new System.Windows.Forms.ImageList(this.components);
			this.imageListIconSmall = new System.Windows.Forms.ImageList(this.components);
			this.labelCurrentDir = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelFileName = new System.Windows.Forms.Label();
			this.textBoxFileName = new System.Windows.Forms.TextBox();
			this.buttonRoot = new System.Windows.Forms.Button();
			this.buttonParent = new System.Windows.Forms.Button();
			this.buttonNewDir = new System.Windows.Forms.Button();
			this.labelFileType = new System.Windows.Forms.Label();
			this.comboBoxFileType = new System.Windows.Forms.ComboBox();
			this.labelDefaultDirText = new System.Windows.Forms.Label();
			this.buttonGoToDefault = new System.Windows.Forms.Button();
			this.textBoxCurrentDir = new System.Windows.Forms.TextBox();
			this.labelCurrentDirText = new System.Windows.Forms.Label();
			this.buttonGoToCurrent = new System.Windows.Forms.Button();
			this.panelHeader = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.olvFast)).BeginInit();
			this.panelHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonCancel.Location = new System.Drawing.Point(742, 540);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(200, 30);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonOK.Location = new System.Drawing.Point(742, 498);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(200, 30);
			this.buttonOK.TabIndex = 8;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// labelInfo
			// 
			this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelInfo.Location = new System.Drawing.Point(12, 5);
			this.labelInfo.Margin = new System.Windows.Forms.Padding(3);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(925, 30);
			this.labelInfo.TabIndex = 12;
			this.labelInfo.Text = "Select file from the list below:";
			this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// olvFast
			// 
			this.olvFast.AllColumns.Add(this.olvColumnName);
			this.olvFast.AllColumns.Add(this.olvColumnModified);
			this.olvFast.AllColumns.Add(this.olvColumnFileType);
			this.olvFast.AllColumns.Add(this.olvColumnSize);
			this.olvFast.AllowDrop = true;
			this.olvFast.AlternateRowBackColor = System.Drawing.SystemColors.Window;
			this.olvFast.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.olvFast.BackgroundImageTiled = true;
			this.olvFast.CheckBoxes = true;
			this.olvFast.CheckedAspectName = "";
			this.olvFast.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.olvColumnName,
				this.olvColumnModified,
				this.olvColumnFileType,
				this.olvColumnSize});
			this.olvFast.Cursor = System.Windows.Forms.Cursors.Default;
			this.olvFast.EmptyListMsg = "This list is empty";
			this.olvFast.EmptyListMsgFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.olvFast.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.olvFast.FullRowSelect = true;
			this.olvFast.GridLines = true;
			this.olvFast.HasCollapsibleGroups = false;
			this.olvFast.HideSelection = false;
			this.olvFast.LargeImageList = this.imageListIconLarge;
			this.olvFast.Location = new System.Drawing.Point(16, 138);
			this.olvFast.Name = "olvFast";
			this.olvFast.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.olvFast.SelectColumnsOnRightClick = false;
			this.olvFast.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
			this.olvFast.SelectedColumnTint = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
			this.olvFast.ShowGroups = false;
			this.olvFast.ShowImagesOnSubItems = true;
			this.olvFast.ShowItemToolTips = true;
			this.olvFast.Size = new System.Drawing.Size(709, 359);
			this.olvFast.SmallImageList = this.imageListIconSmall;
			this.olvFast.SpaceBetweenGroups = 20;
			this.olvFast.TabIndex = 13;
			this.olvFast.TintSortColumn = true;
			this.olvFast.TriStateCheckBoxes = true;
			this.olvFast.UseAlternatingBackColors = true;
			this.olvFast.UseCompatibleStateImageBehavior = false;
			this.olvFast.UseFilterIndicator = true;
			this.olvFast.UseFiltering = true;
			this.olvFast.View = System.Windows.Forms.View.Details;
			this.olvFast.VirtualMode = true;
			this.olvFast.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.olvFast_ColumnClick);
			this.olvFast.ColumnRightClick += new BrightIdeasSoftware.ColumnRightClickEventHandler(this.olvFast_ColumnRightClick);
			this.olvFast.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.olvFast_ItemSelectionChanged);
			this.olvFast.DoubleClick += new System.EventHandler(this.olvFast_DoubleClick);
			this.olvFast.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.olvFast_RetrieveVirtualItem);
			// 
			// olvColumnName
			// 
			this.olvColumnName.AspectName = "Name";
			this.olvColumnName.Groupable = false;
			this.olvColumnName.Hideable = false;
			this.olvColumnName.Sortable = false;
			this.olvColumnName.Text = "Name";
			this.olvColumnName.Width = 293;
			this.olvColumnName.WordWrap = true;
			// 
			// olvColumnModified
			// 
			this.olvColumnModified.AspectName = "Modified";
			this.olvColumnModified.Groupable = false;
			this.olvColumnModified.Hideable = false;
			this.olvColumnModified.IsEditable = false;
			this.olvColumnModified.IsTileViewColumn = true;
			this.olvColumnModified.Sortable = false;
			this.olvColumnModified.Text = "Modified";
			this.olvColumnModified.Width = 146;
			this.olvColumnModified.WordWrap = true;
			// 
			// olvColumnFileType
			// 
			this.olvColumnFileType.AspectName = "FileType";
			this.olvColumnFileType.Groupable = false;
			this.olvColumnFileType.Hideable = false;
			this.olvColumnFileType.IsEditable = false;
			this.olvColumnFileType.Sortable = false;
			this.olvColumnFileType.Text = "File Type";
			this.olvColumnFileType.Width = 87;
			this.olvColumnFileType.WordWrap = true;
			// 
			// olvColumnSize
			// 
			this.olvColumnSize.AspectName = "Size";
			this.olvColumnSize.Groupable = false;
			this.olvColumnSize.GroupWithItemCountFormat = "";
			this.olvColumnSize.GroupWithItemCountSingularFormat = "";
			this.olvColumnSize.Hideable = false;
			this.olvColumnSize.IsEditable = false;
			this.olvColumnSize.Sortable = false;
			this.olvColumnSize.Text = "Size";
			this.olvColumnSize.Width = 140;
			this.olvColumnSize.WordWrap = true;
			// 
			// imageListIconLarge
			// 
			this.imageListIconLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIconLarge.ImageStream")));
			this.imageListIconLarge.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListIconLarge.Images.SetKeyName(0, "twsFile");
			this.imageListIconLarge.Images.SetKeyName(1, "folder");
			this.imageListIconLarge.Images.SetKeyName(2, "twpfile");
			this.imageListIconLarge.Images.SetKeyName(3, "pcDrive");
			this.imageListIconLarge.Images.SetKeyName(4, "csvIcon");
			this.imageListIconLarge.Images.SetKeyName(5, "pdfIcon");
			this.imageListIconLarge.Images.SetKeyName(6, "txtIcon");
			this.imageListIconLarge.Images.SetKeyName(7, "xmlFile");
			this.imageListIconLarge.Images.SetKeyName(8, "bmpIcon");
			this.imageListIconLarge.Images.SetKeyName(9, "pngFile");
			this.imageListIconLarge.Images.SetKeyName(10, "zipFile");
			this.imageListIconLarge.Images.SetKeyName(11, "normalFile");
			this.imageListIconLarge.Images.SetKeyName(12, "zipFileV1.png");
			// 
			// imageListIconSmall
			// 
			this.imageListIconSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIconSmall.ImageStream")));
			this.imageListIconSmall.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListIconSmall.Images.SetKeyName(0, "twsFile");
			this.imageListIconSmall.Images.SetKeyName(1, "folder");
			this.imageListIconSmall.Images.SetKeyName(2, "twpfile");
			this.imageListIconSmall.Images.SetKeyName(3, "pcDrive");
			this.imageListIconSmall.Images.SetKeyName(4, "csvIcon");
			this.imageListIconSmall.Images.SetKeyName(5, "pdfIcon");
			this.imageListIconSmall.Images.SetKeyName(6, "txtIcon");
			this.imageListIconSmall.Images.SetKeyName(7, "xmlFile");
			this.imageListIconSmall.Images.SetKeyName(8, "bmpIcon");
			this.imageListIconSmall.Images.SetKeyName(9, "pngFile");
			this.imageListIconSmall.Images.SetKeyName(10, "zipFile");
			this.imageListIconSmall.Images.SetKeyName(11, "normalFile");
			this.imageListIconSmall.Images.SetKeyName(12, "zipFileV1.png");
			// 
			// labelCurrentDir
			// 
			this.labelCurrentDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCurrentDir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCurrentDir.Location = new System.Drawing.Point(11, 55);
			this.labelCurrentDir.Margin = new System.Windows.Forms.Padding(3);
			this.labelCurrentDir.Name = "labelCurrentDir";
			this.labelCurrentDir.Size = new System.Drawing.Size(181, 30);
			this.labelCurrentDir.TabIndex = 14;
			this.labelCurrentDir.Text = "Current Directory:";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label2.Location = new System.Drawing.Point(11, 15);
			this.label2.Margin = new System.Windows.Forms.Padding(3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(180, 30);
			this.label2.TabIndex = 15;
			this.label2.Text = "Default Directory:";
			// 
			// labelFileName
			// 
			this.labelFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFileName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelFileName.Location = new System.Drawing.Point(12, 539);
			this.labelFileName.Margin = new System.Windows.Forms.Padding(3);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Size = new System.Drawing.Size(121, 30);
			this.labelFileName.TabIndex = 16;
			this.labelFileName.Text = "File Name:";
			// 
			// textBoxFileName
			// 
			this.textBoxFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxFileName.Location = new System.Drawing.Point(139, 539);
			this.textBoxFileName.Name = "textBoxFileName";
			this.textBoxFileName.Size = new System.Drawing.Size(586, 26);
			this.textBoxFileName.TabIndex = 17;
			this.textBoxFileName.Enter += new System.EventHandler(this.textBoxFileName_Enter);
			// 
			// buttonRoot
			// 
			this.buttonRoot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRoot.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonRoot.Location = new System.Drawing.Point(742, 138);
			this.buttonRoot.Name = "buttonRoot";
			this.buttonRoot.Size = new System.Drawing.Size(200, 50);
			this.buttonRoot.TabIndex = 18;
			this.buttonRoot.Text = "Root Directory";
			this.buttonRoot.UseVisualStyleBackColor = true;
			this.buttonRoot.Click += new System.EventHandler(this.buttonRoot_Click);
			// 
			// buttonParent
			// 
			this.buttonParent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonParent.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonParent.Location = new System.Drawing.Point(742, 203);
			this.buttonParent.Name = "buttonParent";
			this.buttonParent.Size = new System.Drawing.Size(200, 50);
			this.buttonParent.TabIndex = 19;
			this.buttonParent.Text = "Parent Directory";
			this.buttonParent.UseVisualStyleBackColor = true;
			this.buttonParent.Click += new System.EventHandler(this.buttonParent_Click);
			// 
			// buttonNewDir
			// 
			this.buttonNewDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNewDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonNewDir.Location = new System.Drawing.Point(742, 272);
			this.buttonNewDir.Name = "buttonNewDir";
			this.buttonNewDir.Size = new System.Drawing.Size(200, 50);
			this.buttonNewDir.TabIndex = 20;
			this.buttonNewDir.Text = "New Directory";
			this.buttonNewDir.UseVisualStyleBackColor = true;
			this.buttonNewDir.Click += new System.EventHandler(this.buttonNewDir_Click);
			// 
			// labelFileType
			// 
			this.labelFileType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelFileType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFileType.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelFileType.Location = new System.Drawing.Point(12, 503);
			this.labelFileType.Margin = new System.Windows.Forms.Padding(3);
			this.labelFileType.Name = "labelFileType";
			this.labelFileType.Size = new System.Drawing.Size(121, 30);
			this.labelFileType.TabIndex = 21;
			this.labelFileType.Text = "File Type:";
			// 
			// comboBoxFileType
			// 
			this.comboBoxFileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFileType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxFileType.FormattingEnabled = true;
			this.comboBoxFileType.Location = new System.Drawing.Point(139, 503);
			this.comboBoxFileType.Name = "comboBoxFileType";
			this.comboBoxFileType.Size = new System.Drawing.Size(586, 28);
			this.comboBoxFileType.TabIndex = 22;
			this.comboBoxFileType.SelectedIndexChanged += new System.EventHandler(this.comboBoxFileType_SelectedIndexChanged);
			// 
			// labelDefaultDirText
			// 
			this.labelDefaultDirText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelDefaultDirText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelDefaultDirText.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelDefaultDirText.Location = new System.Drawing.Point(194, 15);
			this.labelDefaultDirText.Margin = new System.Windows.Forms.Padding(3);
			this.labelDefaultDirText.Name = "labelDefaultDirText";
			this.labelDefaultDirText.Size = new System.Drawing.Size(609, 26);
			this.labelDefaultDirText.TabIndex = 23;
			this.labelDefaultDirText.Text = "###";
			// 
			// buttonGoToDefault
			// 
			this.buttonGoToDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonGoToDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonGoToDefault.Location = new System.Drawing.Point(813, 7);
			this.buttonGoToDefault.Name = "buttonGoToDefault";
			this.buttonGoToDefault.Size = new System.Drawing.Size(104, 34);
			this.buttonGoToDefault.TabIndex = 24;
			this.buttonGoToDefault.UseVisualStyleBackColor = true;
			this.buttonGoToDefault.Click += new System.EventHandler(this.buttonGoToDefault_Click);
			// 
			// textBoxCurrentDir
			// 
			this.textBoxCurrentDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxCurrentDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxCurrentDir.Location = new System.Drawing.Point(198, 51);
			this.textBoxCurrentDir.Name = "textBoxCurrentDir";
			this.textBoxCurrentDir.Size = new System.Drawing.Size(605, 26);
			this.textBoxCurrentDir.TabIndex = 25;
			this.textBoxCurrentDir.Visible = false;
			this.textBoxCurrentDir.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCurrentDir_KeyDown);
			// 
			// labelCurrentDirText
			// 
			this.labelCurrentDirText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelCurrentDirText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCurrentDirText.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCurrentDirText.Location = new System.Drawing.Point(194, 55);
			this.labelCurrentDirText.Margin = new System.Windows.Forms.Padding(3);
			this.labelCurrentDirText.Name = "labelCurrentDirText";
			this.labelCurrentDirText.Size = new System.Drawing.Size(609, 26);
			this.labelCurrentDirText.TabIndex = 26;
			this.labelCurrentDirText.Text = "###";
			// 
			// buttonGoToCurrent
			// 
			this.buttonGoToCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonGoToCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonGoToCurrent.Location = new System.Drawing.Point(812, 47);
			this.buttonGoToCurrent.Name = "buttonGoToCurrent";
			this.buttonGoToCurrent.Size = new System.Drawing.Size(104, 34);
			this.buttonGoToCurrent.TabIndex = 27;
			this.buttonGoToCurrent.UseVisualStyleBackColor = true;
			this.buttonGoToCurrent.Click += new System.EventHandler(this.buttonGoToCurrent_Click);
			// 
			// panelHeader
			// 
			this.panelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelHeader.Controls.Add(this.label2);
			this.panelHeader.Controls.Add(this.buttonGoToCurrent);
			this.panelHeader.Controls.Add(this.buttonGoToDefault);
			this.panelHeader.Controls.Add(this.labelCurrentDir);
			this.panelHeader.Controls.Add(this.labelDefaultDirText);
			this.panelHeader.Controls.Add(this.textBoxCurrentDir);
			this.panelHeader.Controls.Add(this.labelCurrentDirText);
			this.panelHeader.Location = new System.Drawing.Point(16, 41);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(921, 90);
			this.panelHeader.TabIndex = 28;
			// 
			// FileDialogSelf
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(949, 582);
			this.Controls.Add(this.panelHeader);
			this.Controls.Add(this.comboBoxFileType);
			this.Controls.Add(this.labelFileType);
			this.Controls.Add(this.buttonNewDir);
			this.Controls.Add(this.buttonParent);
			this.Controls.Add(this.buttonRoot);
			this.Controls.Add(this.textBoxFileName);
			this.Controls.Add(this.labelFileName);
			this.Controls.Add(this.olvFast);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(2000, 2000);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(500, 500);
			this.Name = "FileDialogSelf";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "File Dialog";
			this.Load += new System.EventHandler(this.FileDialogSelf_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FileDialogSelf_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.olvFast)).EndInit();
			this.panelHeader.ResumeLayout(false);
			this.panelHeader.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
