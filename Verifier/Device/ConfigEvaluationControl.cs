using System;
using System.ComponentModel;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

using Symbologies = Verifier.SymbolResult.Symbologies;


using Ixberel.Drawing;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;

using DCM = Ixberel.IO.Configuration.SettingFile;
using DLS = Ixberel.IO.Localization.Localizator;



namespace Verifier.Device
{
	/// <summary> Summary description for Configuration.</summary>
    internal class ConfigEvaluationControl : System.Windows.Forms.UserControl
    {
        #region members
        private System.ComponentModel.IContainer components = null;

        private System.Xml.XmlDocument _config = null;
        protected DeviceTypes _devType;

        /// <summary>
        /// Static, so one value is shared by every instance of every derived panel.
        /// </summary>
        public static bool IsMilSelected = false;

        public System.Version VeriferVersion;

        #endregion

        #region public functions
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region private functions
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ConfigEvaluationControl
            // 
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ConfigEvaluationControl";
            this.Size = new System.Drawing.Size(463, 266);
            this.ResumeLayout(false);

        }
        #endregion

        #region public properties

        /// <summary> Gets or sets the xml configuration node of the control. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlDocument Config   
        {
            get { return _config; }
            // Stores the reference only. The derived panels read and write this document in place.
            set { _config = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DeviceTypes DevType
        {
            get { return _devType; }
            set { _devType = value; }
        }

        #endregion
        #region constructor/destructor
        /// <summary> Constructor. </summary>
        public ConfigEvaluationControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Config must be set before a derived panel loads or becomes visible, because their
            // handlers dereference Config.DocumentElement.
            _config = null;
        }
        #endregion
        #region protected functions

        /// <summary>
        /// Grades are stored as tenths, so "25" means 2.5. An Evaluationtype of 1 gives the letter
        /// form and any other value gives the digit form: "15" becomes "C (1.5)" or "2 (1.5)". Any
        /// other string, including "-1", returns a single space.
        /// </summary>
        protected string GetGradeStringFromGrade(string Grade, int Evaluationtype)
        {
            if (Grade == "5")
            {
                if (Evaluationtype == 1)
                    return "D (0.5)";
                return "1 (0.5)";
            }
            else if (Grade == "25")
            {
                if (Evaluationtype == 1)
                    return "B (2.5)";
                return "3 (2.5)";
            }
            else if (Grade == "35")
            {
                if (Evaluationtype == 1)
                    return "A (3.5)";
                return "4 (3.5)";
            }
            else if (Grade == "15")
            {
                if (Evaluationtype == 1)
                    return "C (1.5)";
                return "2 (1.5)";
            }
            else
                return " ";
        }

        /// <summary>
        /// Combo indices 0..3 map in ascending order to "5", "15", "25" and "35". Any other index,
        /// including -1 for no selection, writes "-1".
        /// </summary>
        protected string SetGradeToXml(int comboBoxIndex)
        {
            if (comboBoxIndex == 0)
                return "5";
            else if (comboBoxIndex == 1)
                return "15";
            else if (comboBoxIndex == 2)
                return "25";
            else if (comboBoxIndex == 3)
                return "35";
            else
                return "-1";
        }


        #endregion

        #region static functions 

		/// <summary> Gets the action from the xml text . </summary>
		public static string GetActionFromXml(string xmlaction)
		{
			// This is the reverse of SetActionToXml: "127" is ON (index 0) and "123" is Display
			// (index 1). Every other value, including "1", reads as Off. The result is translated
			// text. It only selects a combo item if that combo was filled with the same
			// translation keys.
			string translatedaction="";
			// is set "127" --> "state ON"
			if (xmlaction=="127")
			{

				translatedaction = "ON";
				Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ConfigParameterOn", ref translatedaction);
			}
				// is set "123"  --> "state Display"
			else if (xmlaction=="123")
			{
				translatedaction ="Display";		
				Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ConfigParameterDisplay", ref translatedaction);

			}
            else
            {
                translatedaction = "Off";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ConfigParameterOff", ref translatedaction);
           }
            return translatedaction;
		}

		/// <summary> Sets the action to  xml text . </summary>
		public static string SetActionToXml(int comboBoxIndex)
		{
			// Index==0 --> state ON
			if (comboBoxIndex==0)
				return "127";
				// Index==1 --> state Display
			else if (comboBoxIndex==1)
				return "123";
				// otherwise --> state Off
			else 
				return "1";
		}
       
        #endregion

    }
}
