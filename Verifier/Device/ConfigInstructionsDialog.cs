/*
 * Edits the INSTRUCTIONS element of a caller-supplied XmlDocument: where results are stored
 * (directory and filename) and optional messages shown before and after a job. The caller must set
 * Xml, and should set JobFile, before the dialog loads. Load finds or creates INSTRUCTIONS and its
 * STORAGE, PRE and POST children, wraps them in data objects using Base64 value encoding, and
 * fills the controls. The checkbox and radio handlers enable panels and refill the text boxes from
 * the job-derived path. OK writes the controls back into the XML, where "*" means "same as the
 * job", and removes elements left empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;

using Ixberel.IO.Localization;


namespace Verifier.Device
{
    internal partial class ConfigInstructionsDialog : Form
    {
        #region Data

        /// <summary>
        /// Document edited in place; Load dereferences its DocumentElement, so it must be non-null
        /// when the form loads.
        /// </summary>
        private XmlDocument _xml = null;

        /// <summary>
        /// Wrappers created in Load and written back in buttonOK_Click; OK relies on Load having
        /// built them.
        /// </summary>
        private InstructionStorageData _storagedata = null;
        private InstructionMsgData _preinstructiondata = null;
        private InstructionMsgData _postinstructiondata = null;

        /// <summary>
        /// Path derived from JobFile; it stays empty if JobFile is never set, and the handlers then
        /// show empty path parts.
        /// </summary>
        private string _similarfile = "";

        #endregion

        #region Verwaltung

        public ConfigInstructionsDialog()
        {
            InitializeComponent();

            _xml = null;

            _storagedata = null;
            _preinstructiondata = null;
            _postinstructiondata = null;
            
            _similarfile = "";
        }

        #endregion


        #region Eingaben

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlDocument Xml
        {
            get { return _xml; }
            set { _xml = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string JobFile
        {
            // Replaces the job file's extension with .tws, e.g. "C:\jobs\a.job" gives "C:\jobs" +
            // "\" + "a" + ".tws" = "C:\jobs\a.tws".
            set { _similarfile  = Path.GetDirectoryName(value) + "\\" + Path.GetFileNameWithoutExtension(value) + ".tws"; }
        }

        #endregion

        #region Ereignisse

        private void ConfigInstructionsDialog_Load(object sender, EventArgs e)
        {
            // The XmlNode indexer returns the first child element with this name, or null, which
            // triggers the append below.
            XmlNode instructionsnode = _xml.DocumentElement["INSTRUCTIONS"];

            if (instructionsnode == null)
                instructionsnode = _xml.DocumentElement.AppendChild(_xml.CreateElement("INSTRUCTIONS"));

            // Any exception in this block is swallowed, leaving the storage controls in whatever
            // state they had reached.
            try
            {
                if (instructionsnode["STORAGE"] == null)
                    instructionsnode.AppendChild(_xml.CreateElement("STORAGE"));

                _storagedata = new InstructionStorageData("STORAGE", instructionsnode);
                _storagedata.ValueEncoding = XmlValueEncodings.Base64;
                
                // Format - Verzeichnis

                bool usevalue = _storagedata.UseDirectory.Length > 0;
                
                // Checking the box can raise checkDirectToDirectory_CheckedChanged, which
                // overwrites the text box; the stored value is written to it afterwards.
                checkDirectToDirectory.Checked = usevalue;
                panelDirectToDirectory.Enabled = usevalue;

                if (usevalue)
                {
                    // "*" marks "same directory as the job"; it is replaced by the job's actual
                    // directory for display, and OK writes "*" back while that radio stays
                    // checked.
                    bool samedir = _storagedata.UseDirectory.CompareTo("*") == 0;

                    if (samedir == true)
                        _storagedata.UseDirectory = Path.GetDirectoryName(_similarfile);

                    // These assignments raise the radio handlers, which reset the text to the job
                    // directory, so the stored directory is assigned last.
                    radioDirectoryAsJob.Checked = samedir;
                    radioDirectToDirectory.Checked = !samedir;

                    textUseDirectory.Enabled = !samedir;
                    textUseDirectory.Text = _storagedata.UseDirectory;
                }
                else
                {
                    textUseDirectory.Text = "";
                }

                // Format - Filename

                usevalue = _storagedata.UseFilename.Length > 0;

                checkDirectToFilename.Checked = usevalue;
                panelDirectToFilename.Enabled = usevalue;

                if (usevalue)
                {
                    // Same "*" convention as the directory, e.g. with _similarfile "C:\jobs\a.tws"
                    // the box shows "a.tws".
                    bool samename = _storagedata.UseFilename.CompareTo("*") == 0;

                    if (samename == true)
                        _storagedata.UseFilename = Path.GetFileName(_similarfile);

                    radioFilenameAsJob.Checked = samename;
                    radioDirectToFilename.Checked = !samename;

                    textUseFilename.Enabled = !samename;
                    textUseFilename.Text = _storagedata.UseFilename;
                }
                else
                {
                    textUseFilename.Text = "";
                }
            }
            catch (Exception) { }

            try
            {
                // Presence of PRE decides the checkbox before the element is appended below, so an
                // absent element loads as unchecked.
                checkShowPreInstruction.Checked = (instructionsnode["PRE"] != null);
                panelPreInstruction.Enabled = (instructionsnode["PRE"] != null);

                // Appended so the wrapper has a node to bind to; OK removes it again if export
                // leaves it empty.
                if (instructionsnode["PRE"] == null)
                    instructionsnode.AppendChild(_xml.CreateElement("PRE"));

                _preinstructiondata = new InstructionMsgData("PRE", instructionsnode);
                _preinstructiondata.ValueEncoding = XmlValueEncodings.Base64;

                textPreInstructionCaption.Text = _preinstructiondata.Caption;
                textPreInstructionText.Text = _preinstructiondata.Text;
            }
            catch (Exception) { }

            try
            {
                checkShowPostInstruction.Checked = (instructionsnode["POST"] != null);
                panelPostInstruction.Enabled = (instructionsnode["POST"] != null);

                if (instructionsnode["POST"] == null)
                    instructionsnode.AppendChild(_xml.CreateElement("POST"));

                _postinstructiondata = new InstructionMsgData("POST", instructionsnode);
                _postinstructiondata.ValueEncoding = XmlValueEncodings.Base64;

                textPostInstructionCaption.Text = _postinstructiondata.Caption;
                textPostInstructionText.Text = _postinstructiondata.Text;
            }
            catch (Exception) { }

            // Runs last, after every control has been filled.
            Localizator.Translate(this);
        }


        #region Format - Directory

        private void checkDirectToDirectory_CheckedChanged(object sender, EventArgs e)
        {
            panelDirectToDirectory.Enabled = checkDirectToDirectory.Checked;

            if (panelDirectToDirectory.Enabled == true)
            {
                // The text box is editable only when an explicit directory is chosen; any typed
                // directory is replaced by the job's directory on each toggle.
                textUseDirectory.Enabled = radioDirectToDirectory.Checked;
                textUseDirectory.Text = Path.GetDirectoryName(_similarfile);
            }
            else
            {
                textUseDirectory.Text = "";
            }
        }

        /// <summary>
        /// Unchecking a radio also raises CheckedChanged, so each radio handler acts only when its
        /// own button became checked.
        /// </summary>
        private void radioDirectoryAsJob_CheckedChanged(object sender, EventArgs e)
        {
            if (radioDirectoryAsJob.Checked == true)
            {
                textUseDirectory.Enabled = radioDirectToDirectory.Checked;
                textUseDirectory.Text = Path.GetDirectoryName(_similarfile);
            }
        }

        private void radioDirectToDirectory_CheckedChanged(object sender, EventArgs e)
        {
            if (radioDirectToDirectory.Checked == true)
            {
                textUseDirectory.Enabled = radioDirectToDirectory.Checked;
                textUseDirectory.Text = Path.GetDirectoryName(_similarfile);
            }
        }
        
        #endregion

        #region Format - Filename

        /// <summary>
        /// Mirrors checkDirectToDirectory_CheckedChanged for the filename panel.
        /// </summary>
        private void checkDirectToFilename_CheckedChanged(object sender, EventArgs e)
        {
            panelDirectToFilename.Enabled = checkDirectToFilename.Checked;

            if (panelDirectToFilename.Enabled == true)
            {
                textUseFilename.Enabled = radioDirectToFilename.Checked;
                textUseFilename.Text =  Path.GetFileName(_similarfile);
            }
            else
            {
                textUseFilename.Text = "";
            }
        }

        private void radioFilenameAsJob_CheckedChanged(object sender, EventArgs e)
        {
            if (radioFilenameAsJob.Checked == true)
            {
                textUseFilename.Enabled = radioDirectToFilename.Checked;
                textUseFilename.Text = Path.GetFileName(_similarfile);
            }
        }

        private void radioDirectToFilename_CheckedChanged(object sender, EventArgs e)
        {
            if (radioDirectToFilename.Checked == true)
            {
                textUseFilename.Enabled = radioDirectToFilename.Checked;
                textUseFilename.Text = Path.GetFileName(_similarfile);
            }
        }

        #endregion

        /// <summary>
        /// Only enables the panel; the caption and text are cleared when OK runs with the box
        /// unchecked.
        /// </summary>
        private void checkShowPreInstruction_CheckedChanged(object sender, EventArgs e)
        {
            panelPreInstruction.Enabled = checkShowPreInstruction.Checked;
        }

        private void checkShowPostInstruction_CheckedChanged(object sender, EventArgs e)
        {
            panelPostInstruction.Enabled = checkShowPostInstruction.Checked;
        }


        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Load ensured INSTRUCTIONS and its children exist, so these lookups are not
            // null-checked.
            XmlNode instructionsnode = _xml.DocumentElement["INSTRUCTIONS"];

            // convert data
            _storagedata.UseDirectory = 
                    (checkDirectToDirectory.Checked == false) ? "" :
                    (radioDirectoryAsJob.Checked == true) ? "*" : textUseDirectory.Text;

            // Encoded like the directory: unchecked gives "", "as job" gives "*", otherwise the
            // typed filename.
            _storagedata.UseFilename = 
                    (checkDirectToFilename.Checked == false) ? "" :
                    (radioFilenameAsJob.Checked == true) ? "*" : textUseFilename.Text;

            // After export, a STORAGE element with neither children nor attributes is removed from
            // the document.
            _storagedata.ExportNode(instructionsnode["STORAGE"]);
            if ((instructionsnode["STORAGE"].ChildNodes.Count == 0) && (instructionsnode["STORAGE"].Attributes.Count == 0))
                instructionsnode.RemoveChild(instructionsnode["STORAGE"]);


            // An unchecked box clears caption and text so the export can leave PRE empty and have
            // it removed.
            _preinstructiondata.Caption = (checkShowPreInstruction.Checked == false) ? "" : textPreInstructionCaption.Text;
            _preinstructiondata.Text = (checkShowPreInstruction.Checked == false) ? "" : textPreInstructionText.Text;

            _preinstructiondata.ExportNode(instructionsnode["PRE"]);
            if ((instructionsnode["PRE"].ChildNodes.Count == 0) && (instructionsnode["PRE"].Attributes.Count == 0))
                instructionsnode.RemoveChild(instructionsnode["PRE"]);


            _postinstructiondata.Caption = (checkShowPostInstruction.Checked == false) ? "" : textPostInstructionCaption.Text;
            _postinstructiondata.Text = (checkShowPostInstruction.Checked == false) ? "" : textPostInstructionText.Text;

            _postinstructiondata.ExportNode(instructionsnode["POST"]);
            if ((instructionsnode["POST"].ChildNodes.Count == 0) && (instructionsnode["POST"].Attributes.Count == 0))
                instructionsnode.RemoveChild(instructionsnode["POST"]);


            // INSTRUCTIONS itself is removed once all its children are gone and it has no
            // attributes.
            if ((instructionsnode.ChildNodes.Count == 0) && (instructionsnode.Attributes.Count == 0))
                _xml.DocumentElement.RemoveChild(instructionsnode);


            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Elements that Load appended stay in the document after Cancel; the designer also sets
        /// this button's DialogResult to Cancel.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
