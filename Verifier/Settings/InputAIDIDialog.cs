/*
 * Dialog that asks for one identifier. The caller sets IsAI, which shows one of two labels placed
 * at the same spot, and may preset InputValue; after OK it reads the trimmed InputValue. OK goes
 * through AcceptInput of the base dialog, so an empty value shows a message and the dialog stays
 * open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Settings
{
    /// <summary>
    /// Asks for the application identifier (AI) or data identifier (DI) that replaces the "xx" of
    /// a file name macro such as "%#AIxx%".
    /// </summary>
    public class InputAIDIDialog : InputDialog
    {
        private Label labelAI;
        private Label labelDI;
        private TextBox textInput;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// True asks for an AI, false for a DI.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsAI
        {
            set
            {
                // Exactly one label is visible after a call; without one, the designer's setting
                // shows the AI label.
                labelAI.Visible = value;
                labelDI.Visible = !value;
            }
        }

        /// <summary>
        /// The identifier, trimmed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string InputValue
        {
            // Trimmed, so input of only spaces counts as empty in buttonOK_Click, and the caller
            // never gets outer spaces.
            get { return textInput.Text.Trim(); }
            set { textInput.Text = value; }
        }

        public InputAIDIDialog()
        {
            InitializeComponent();
        }

        private void InputAIDIDialog_Load(object sender, EventArgs e)
        {
            Localizator.Translate(this);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // An empty identifier would leave an empty macro; the dialog stays open.
            string msg = "";
            if (InputValue.Length == 0)
                msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.InvalidInput_FieldIsEmpty", "Invalid input. No input in the field.", "");
            AcceptInput(msg, textInput);
        }

        private void InitializeComponent()
        {
            this.labelAI = new System.Windows.Forms.Label();
            this.labelDI = new System.Windows.Forms.Label();
            this.textInput = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelAI
            // 
            this.labelAI.Location = new System.Drawing.Point(12, 15);
            this.labelAI.Name = "labelAI";
            this.labelAI.Size = new System.Drawing.Size(150, 16);
            this.labelAI.TabIndex = 0;
            this.labelAI.Text = "Application Identifier (AI):";
            // 
            // labelDI
            // 
            this.labelDI.Location = new System.Drawing.Point(12, 15);
            this.labelDI.Name = "labelDI";
            this.labelDI.Size = new System.Drawing.Size(150, 16);
            this.labelDI.TabIndex = 1;
            this.labelDI.Text = "Data Identifier (DI):";
            this.labelDI.Visible = false;
            // 
            // textInput
            // 
            this.textInput.Location = new System.Drawing.Point(168, 12);
            this.textInput.Name = "textInput";
            this.textInput.Size = new System.Drawing.Size(100, 20);
            this.textInput.TabIndex = 2;
            // 
            // buttonOK, buttonCancel
            // 
            InitializeButtonsOKCancel(this.buttonOK, this.buttonCancel, 60, 48, 100, 3);
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // InputAIDIDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 86);
            this.Controls.Add(this.labelAI);
            this.Controls.Add(this.labelDI);
            this.Controls.Add(this.textInput);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            InitializeFixedDialog(this.buttonOK, this.buttonCancel);
            this.Name = "InputAIDIDialog";
            this.Text = "File Name";
            this.Load += new System.EventHandler(this.InputAIDIDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
