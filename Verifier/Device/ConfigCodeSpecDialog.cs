/*
 * Edits barcode verification settings held in the XmlDocument given through Config, using a modal
 * Windows Forms dialog. On load it reads CONFIGVERIFY/GENERAL and DETAIL into the general controls
 * and builds a tree from the children of CONFIGCODESPEC, tagging each node with its XML path. One
 * shared set of detail controls serves every parameter: selecting a node fills them from that
 * path, and leaving the node writes them back, with _oldTreeNode recording whose values they hold.
 * OK writes the general settings, flushes the current node, then writes rounding, code-content and
 * ADB settings and closes, while Cancel only closes. Features must be set before loading for the
 * licensed comparison entries to appear.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Verifier.SymbolResult;
using System.Xml;
using Verifier.Device;
namespace Verifier.Device
{
	public class ConfigCodeSpecDialog : System.Windows.Forms.Form
	{
		private System.Xml.XmlDocument _config;

		/// <summary>
		/// Licence flags tested with LicencedFeature.Contains for the Compare feature. They gate
		/// both the comparison tree entries built on load and the matching writes on OK.
		/// </summary>
		private LicencedFeatures _licencedfeatures;

		/// <summary>
		/// The regular tree node whose values the detail controls currently hold. It stays null
		/// until the first regular node is selected, and BeforeSelect uses its tag to decide where
		/// to write before the selection moves.
		/// </summary>
		private System.Windows.Forms.TreeNode _oldTreeNode;

		/// <summary>
		/// Set during load from the CONTRAST/RS probe and read only by the tree-building filters.
		/// </summary>
		private bool _isNewVersionRsRb;

		/// <summary>
		/// True when GENERAL's USESYMBOLOGYMODSIZEACTION parses above zero. It stays false when the
		/// attribute is missing or not a number.
		/// </summary>
		private bool _isIndividualSetting;

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button buttonCancel;

		private System.Windows.Forms.Button buttonOK;

		private System.Windows.Forms.Label labelSelectedGrade;

		private System.Windows.Forms.ComboBox comboBoxAction;

		private System.Windows.Forms.Panel panelGeneralSpec;

		private System.Windows.Forms.Panel panelDetailSpec;

		private System.Windows.Forms.Label labelToleranceType;

		private System.Windows.Forms.Label labelAction;

		private System.Windows.Forms.ComboBox comboBoxTolerance;

		private System.Windows.Forms.Label labelUserMax;

		private System.Windows.Forms.Label labelUserMin;

		/// <summary>
		/// Shared by every parameter. Its range, decimal places and increment are reset each time a
		/// node is loaded, so values from one parameter never keep another's format.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownMax;

		private System.Windows.Forms.NumericUpDown numericUpDownMin;

		private System.Windows.Forms.Label labelParameterName;

		private System.Windows.Forms.TreeView treeViewParameters;

		private System.Windows.Forms.Label labelUnitMax;

		private System.Windows.Forms.Label labelUnitMin;

		private System.Windows.Forms.Panel panelCompareCodeContent;

		private System.Windows.Forms.RichTextBox textCodeContent;

		private System.Windows.Forms.Label labelCompareCodeContent;

		private System.Windows.Forms.Label labelCompareCodeContentAction;

		private System.Windows.Forms.ComboBox comboBoxCompareCodeContentAction;

		private System.Windows.Forms.Label labelCodeContent;

		private System.Windows.Forms.CheckBox checkBoxUserMax;

		private System.Windows.Forms.CheckBox checkBoxUserMin;

		private System.Windows.Forms.ComboBox comboBoxEvaluationType;

		private System.Windows.Forms.Panel panelCalculateDetails;

		private System.Windows.Forms.Label labelUnit;

		private System.Windows.Forms.ComboBox comboBoxRounded;

		private System.Windows.Forms.Label labelDetailRounded;

		private System.Windows.Forms.CheckBox checkDetailsRelative;

		private System.Windows.Forms.Label labelCalculateDetails;

		private System.Windows.Forms.Panel panelCompareADB;

		private System.Windows.Forms.Label labelCompareADB;

		private System.Windows.Forms.Label labelCompareADBAction;

		private System.Windows.Forms.ComboBox comboBoxCompareADBAction;

		private System.Windows.Forms.Label labelEvaluationType2D;

		private System.Windows.Forms.Label labelEvaluationType1D;

		private System.Windows.Forms.ComboBox comboBoxEvaluation2DType;

		private System.Windows.Forms.CheckBox checkBoxCoordinateTransformation;

		private System.Windows.Forms.CheckBox checkBoxReflectanceTransformation;

		private System.Windows.Forms.Label labelSelectedGradeANSI;

		/// <summary>
		/// Shows the nominal grade as one tenth of the stored GRADE attribute, in steps of 0.1
		/// between the designer limits.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownSelectedGrade;

		/// <summary>
		/// The dialog edits this document in place and must be set before the form loads. Switching
		/// tree nodes already writes the previous node's values, so those stay in the document even
		/// when the dialog is cancelled.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Xml.XmlDocument Config
		{
			set
			{
				this._config = value;
			}
			get
			{
				return this._config;
			}
		}

		/// <summary>
		/// Write-only. The dialog reads licences only from the value set here, and the
		/// constructor's default of zero leaves Compare off.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public LicencedFeatures Features
		{
			set
			{
				this._licencedfeatures = value;
			}
		}

		/// <summary>
		/// Only builds the controls and resets state. All reading of the XML waits for the Load
		/// event, by which time Config and Features must already be set.
		/// </summary>
		public ConfigCodeSpecDialog()
		{
			this.InitializeComponent();
			this._config = null;
			// With no features set, the code-content and ADB comparisons stay out of the tree.
			this._licencedfeatures = 0;
			this._oldTreeNode = null;
			this._isIndividualSetting = false;
		}

		private void ConfigCodeSpecDialog_Load(object sender, System.EventArgs e)
		{
			try
			{
				if (Configuration.User.PermissionNode["DEVELOPER"] != null)
				{
					XmlNode xmlNode = Configuration.User.PermissionNode["SUPPORTTEST"];
				}
			}
			catch (System.Exception)
			{
			}
			try
			{
				// When individual symbology settings are on, RATIO, ZMODULE, the quiet zones and
				// module size are left out of the tree.
				int useSymbologyModSizeAction = int.Parse(this.Config.DocumentElement.SelectSingleNode("CONFIGVERIFY/GENERAL").Attributes["USESYMBOLOGYMODSIZEACTION"].Value);
				// A missing GENERAL node or attribute throws before this line, so the flag keeps
				// its constructor value of false.
				this._isIndividualSetting = (useSymbologyModSizeAction > 0);
			}
			catch
			{
			}
			// Translates the form's controls before the combo items below are added. Those items
			// get their own Translate calls with their own keys.
			Localizator.Translate(this);
			System.Xml.XmlNode xmlNode2 = null;
			// The ANSI attribute stores 0 = ISO 2000, 1 = ANSI, 2 = GB/T and 3 = ISO 2016. Optional
			// standards are appended only when their flag is set.
			this.comboBoxEvaluationType.Items.Clear();
			this.comboBoxEvaluationType.Items.Add("ISO/IEC 15416:2000");
			this.comboBoxEvaluationType.Items.Add("ANSI X3.182");
			bool gbtAvailable = false;
			bool iso2016Available = false;
			// If CONFIGVERIFY or GENERAL is missing, the indexer chain throws or yields null and
			// the error is swallowed, leaving GB/T unavailable and xmlNode2 null.
			try
			{
				xmlNode2 = this._config.DocumentElement["CONFIGVERIFY"]["GENERAL"];
				if (xmlNode2 != null)
				{
					try
					{
						if (xmlNode2.Attributes["GBT"].Value == "1")
						{
							gbtAvailable = true;
						}
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
			if (gbtAvailable)
			{
				this.comboBoxEvaluationType.Items.Add("GB/T 14258-2003");
			}
			try
			{
				// With xmlNode2 null this line throws and is caught, so ISO 2016 is then not
				// offered.
				if (xmlNode2.Attributes["ISO15416_2016"].Value == "1")
				{
					iso2016Available = true;
				}
			}
			catch
			{
			}
			if (iso2016Available)
			{
				this.comboBoxEvaluationType.Items.Add("ISO/IEC 15416:2016");
			}
			// Index 0 is the fallback when the ANSI attribute is missing or matches none of the
			// cases handled below.
			this.comboBoxEvaluationType.SelectedIndex = 0;
			this.comboBoxEvaluation2DType.Items.Clear();
			this.comboBoxEvaluation2DType.Items.Add("ISO/IEC 15415");
			bool dpmActive = false;
			try
			{
				// DPM is offered only when the user configuration's DPM element has an ACTIVE
				// attribute that parses as true. A missing node or non-boolean text leaves it out.
				dpmActive = bool.Parse(Configuration.User.Xml["DPM"].Attributes["ACTIVE"].Value);
			}
			catch (System.Exception)
			{
			}
			if (dpmActive)
			{
				this.comboBoxEvaluation2DType.Items.Add("DPM");
			}
			this.comboBoxEvaluation2DType.SelectedIndex = 0;
			// This is outside any try, so Config must contain CONFIGVERIFY or loading throws.
			xmlNode2 = this._config.DocumentElement["CONFIGVERIFY"]["GENERAL"];
			if (xmlNode2 != null)
			{
				try
				{
					// Value 1 picks ANSI by index because it always sits at position 1. GB/T and
					// ISO 2016 are picked by text because their index depends on which optional
					// items exist. For example, without GB/T the 2016 item sits at index 2.
					if (xmlNode2.Attributes["ANSI"].Value == "1")
					{
						this.comboBoxEvaluationType.SelectedIndex = 1;
					}
					// Values 2 and 3 are chosen only when the matching optional item was added
					// above.
					if (gbtAvailable && xmlNode2.Attributes["ANSI"].Value == "2")
					{
						this.comboBoxEvaluationType.SelectedItem = "GB/T 14258-2003";
					}
					if (iso2016Available && xmlNode2.Attributes["ANSI"].Value == "3")
					{
						this.comboBoxEvaluationType.SelectedItem = "ISO/IEC 15416:2016";
					}
				}
				catch
				{
				}
				try
				{
					// The checkbox is made visible first, so a missing DPM attribute leaves it
					// shown.
					this.checkBoxReflectanceTransformation.Visible = true;
					if (xmlNode2.Attributes["DPM"].Value == "1")
					{
						this.checkBoxReflectanceTransformation.Visible = false;
						// DPM hides reflectance transformation, and OK then always writes
						// REFL_TRANS as 0.
						this.comboBoxEvaluation2DType.SelectedItem = "DPM";
					}
				}
				catch (System.Exception)
				{
				}
				// Both transformation boxes are cleared before reading, so a missing attribute, or
				// any value other than "1", reads as off.
				this.checkBoxCoordinateTransformation.Checked = false;
				try
				{
					if (xmlNode2.Attributes["COORD_TRANS"].Value == "1")
					{
						this.checkBoxCoordinateTransformation.Checked = true;
					}
				}
				catch (System.Exception)
				{
				}
				this.checkBoxReflectanceTransformation.Checked = false;
				try
				{
					if (xmlNode2.Attributes["REFL_TRANS"].Value == "1")
					{
						this.checkBoxReflectanceTransformation.Checked = true;
					}
				}
				catch (System.Exception)
				{
				}
			}
			try
			{
				xmlNode2 = this._config.DocumentElement["CONFIGCODESPEC"]["NOMINAL"];
				// GRADE is stored in tenths, so "25" shows as 2.5. A value outside the control's
				// range of 0.1 to 4 throws and leaves the designer default.
				float nominalGrade = float.Parse(xmlNode2.Attributes["GRADE"].Value);
				nominalGrade /= 10f;
				this.numericUpDownSelectedGrade.Value = (decimal)nominalGrade;
			}
			catch (System.Exception)
			{
			}
			string text = "";
			// The item order here fixes the index that SetActionToXml maps to a stored code: 0 =
			// ON, 1 = Display, 2 = Off. GetActionFromXml must return these same translated strings
			// for SelectedItem to match.
			this.comboBoxAction.Items.Clear();
			this.comboBoxCompareCodeContentAction.Items.Clear();
			this.comboBoxCompareADBAction.Items.Clear();
			text = "ON";
			Localizator.Translate("SymbolResult.Text.ConfigParameterOn", ref text);
			this.comboBoxAction.Items.Add(text);
			this.comboBoxCompareCodeContentAction.Items.Add(text);
			this.comboBoxCompareADBAction.Items.Add(text);
			text = "Display";
			Localizator.Translate("SymbolResult.Text.ConfigParameterDisplay", ref text);
			this.comboBoxAction.Items.Add(text);
			this.comboBoxCompareCodeContentAction.Items.Add(text);
			this.comboBoxCompareADBAction.Items.Add(text);
			text = "Off";
			Localizator.Translate("SymbolResult.Text.ConfigParameterOff", ref text);
			this.comboBoxAction.Items.Add(text);
			this.comboBoxCompareCodeContentAction.Items.Add(text);
			this.comboBoxCompareADBAction.Items.Add(text);
			// This drops the designer's three placeholder items before the translated Norm and
			// user-specification items are added.
			this.comboBoxTolerance.Items.Clear();
			// Index 0 is Norm and index 1 is user specification. The tolerance handlers and
			// SetDetailSpecFromGUIToXML rely on these positions.
			text = "Norm";
			Localizator.Translate("SymbolResult.Text.Norm", ref text);
			this.comboBoxTolerance.Items.Add(text);
			// On a drop-down list, setting Text selects the matching item, so Norm starts selected
			// before any node is loaded.
			this.comboBoxTolerance.Text = text;
			text = "User specification";
			Localizator.Translate("SymbolResult.Text.UserSpecification", ref text);
			this.comboBoxTolerance.Items.Add(text);
			this._isNewVersionRsRb = false;
			try
			{
				// SelectSingleNode gives null when CONFIGCODESPEC is missing. The CONTRAST probe
				// then throws and is caught, and the tree loop below is skipped.
				xmlNode2 = this._config.DocumentElement.SelectSingleNode("CONFIGCODESPEC");
				try
				{
					// The presence of CONTRAST/RS decides the layout. Without it, CONTRAST is
					// skipped. With it, IXRORIO_SC and IXRORIO_EC appear without child nodes.
					if (xmlNode2["CONTRAST"]["RS"] != null)
					{
						this._isNewVersionRsRb = true;
					}
				}
				catch
				{
				}
				if (xmlNode2 != null)
				{
					// Each top-level child becomes a root node unless a filter below skips it. An
					// exception on one child is swallowed and drops only that child.
					foreach (System.Xml.XmlNode xmlNode3 in xmlNode2.ChildNodes)
					{
						try
						{
							// NOMINAL never appears in the tree because its grade is edited
							// through the grade field above.
							if (xmlNode3.Name == "CODEWORDPRINTQUALITY")
							{
								continue;
							}
							if (xmlNode3.Name == "NOMINAL")
							{
								continue;
							}
							if (xmlNode3.Name == "PARAMETER2D")
							{
								continue;
							}
							// The GENERAL flag hides the whole RATIO and ZMODULE branches. The
							// child filter below hides the quiet zones and module size inside
							// other branches.
							if (this._isIndividualSetting && (xmlNode3.Name == "RATIO" || xmlNode3.Name == "ZMODULE"))
							{
								continue;
							}
							if (!this._isNewVersionRsRb && xmlNode3.Name == "CONTRAST")
							{
								continue;
							}
							if (xmlNode3 != null)
							{
								text = xmlNode3.Name;
								ConfigEvaluationDetailedControl.GetParameterName(ref text);
								System.Windows.Forms.TreeNode treeNode = new System.Windows.Forms.TreeNode(text);
								// The tag holds the raw path relative to CONFIGCODESPEC, which is
								// used for XPath lookups and unit selection. The node text is only
								// the display name.
								treeNode.Tag = xmlNode3.Name;
								foreach (System.Xml.XmlNode xmlNode4 in xmlNode3.ChildNodes)
								{
									// A child is skipped in two cases: individual settings hide
									// the quiet zones and module size, or the RS/RB layout is
									// active and the parent is IXRORIO_SC or IXRORIO_EC. With both
									// flags false, every child carrying ACTION is added.
									if ((!this._isIndividualSetting || (!(xmlNode4.Name == "QUIETZONELEFT") && !(xmlNode4.Name == "QUIETZONERIGHT") && !(xmlNode4.Name == "MODULESIZE"))) && (!this._isNewVersionRsRb || (!(xmlNode3.Name == "IXRORIO_SC") && !(xmlNode3.Name == "IXRORIO_EC"))))
									{
										try
										{
											// Only children that carry an ACTION attribute become
											// selectable leaves.
											if (xmlNode4.Attributes["ACTION"] != null)
											{
												text = xmlNode3.Name + "/" + xmlNode4.Name;
												ConfigEvaluationDetailedControl.GetParameterName(ref text);
												System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode(text);
												treeNode2.Tag = xmlNode3.Name + "/" + xmlNode4.Name;
												treeNode.Nodes.Add(treeNode2);
											}
										}
										catch (System.Exception)
										{
										}
									}
								}
								if (xmlNode3.Name == "DECODE")
								{
									// The code-content leaf needs CONTENTACTION, a NOMCONTENT
									// element and the licence. Its tag is a pseudo path with no
									// detail spec of its own.
									if (xmlNode3.Attributes["CONTENTACTION"] != null && xmlNode3["NOMCONTENT"] != null && LicencedFeature.Contains(this._licencedfeatures, LicencedFeatures.Compare))
									{
										text = xmlNode3.Name + "/CODECONTENT";
										ConfigEvaluationDetailedControl.GetParameterName(ref text);
										System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode(text);
										treeNode3.Tag = xmlNode3.Name + "/CODECONTENT";
										treeNode.Nodes.Add(treeNode3);
										try
										{
											// The action is loaded while the tree is built because
											// AfterSelect only swaps panels for this node. An
											// unrecognised code shows as Off.
											this.comboBoxCompareCodeContentAction.SelectedItem = this.GetActionFromXml(xmlNode3.Attributes["CONTENTACTION"].Value);
										}
										catch (System.Exception)
										{
										}
										// Content is editable only for ON or Display. With nothing
										// selected the index is -1, and the box is disabled.
										this.textCodeContent.Enabled = (this.comboBoxCompareCodeContentAction.SelectedIndex == 0 || this.comboBoxCompareCodeContentAction.SelectedIndex == 1);
										try
										{
											// The text is loaded after the action because choosing
											// Off fires the handler that clears the text box.
											// Loaded in the other order, the stored content would
											// be lost before it was shown.
											if (xmlNode3["NOMCONTENT"] != null && xmlNode3["NOMCONTENT"].FirstChild != null)
											{
												this.textCodeContent.Text = xmlNode3["NOMCONTENT"].FirstChild.Value;
											}
										}
										catch (System.Exception)
										{
										}
									}
									// The ADB action lives under CONFIGCONTROL, not
									// CONFIGCODESPEC, so DECODE/ADB is only a display tag.
									System.Xml.XmlNode xmlNode5 = this._config.DocumentElement.SelectSingleNode("CONFIGCONTROL");
									// Unlike code content, the ADB entry needs no nominal element.
									// Its combo is filled here because selecting its node never
									// reads the XML.
									if (xmlNode5 != null && xmlNode5["ADB"] != null && xmlNode5["ADB"].Attributes["ACTION"] != null && LicencedFeature.Contains(this._licencedfeatures, LicencedFeatures.Compare))
									{
										text = xmlNode3.Name + "/ADB";
										ConfigEvaluationDetailedControl.GetParameterName(ref text);
										System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode(text);
										treeNode4.Tag = xmlNode3.Name + "/ADB";
										treeNode.Nodes.Add(treeNode4);
										try
										{
											this.comboBoxCompareADBAction.SelectedItem = this.GetActionFromXml(xmlNode5["ADB"].Attributes["ACTION"].Value);
										}
										catch (System.Exception)
										{
										}
									}
								}
								// Root nodes are added even when no child qualified, so a
								// parameter with no sub-entries is itself selectable.
								this.treeViewParameters.Nodes.Add(treeNode);
							}
						}
						catch (System.Exception)
						{
						}
					}
				}
				// Selecting the first node raises AfterSelect, which loads that parameter into the
				// detail panel.
				if (this.treeViewParameters.Nodes.Count > 0)
				{
					this.treeViewParameters.SelectedNode = this.treeViewParameters.Nodes[0];
					this.panelCompareCodeContent.Visible = false;
					this.panelDetailSpec.Visible = true;
				}
			}
			catch (System.Exception)
			{
			}
			xmlNode2 = this._config.DocumentElement["CONFIGVERIFY"]["DETAIL"];
			if (xmlNode2 != null)
			{
				try
				{
					// Any RELATIV value other than "0" counts as relative. A missing attribute
					// leaves the checkbox unchanged.
					this.checkDetailsRelative.Checked = (xmlNode2.Attributes["RELATIV"].Value != "0");
				}
				catch (System.Exception)
				{
				}
				if (this.checkDetailsRelative.Checked)
				{
					this.labelUnit.Text = "%";
				}
				else
				{
					this.labelUnit.Text = Verifier.SymbolResult.ResultNode.MicrometerSymbol;
				}
			}
			// Rounding is read after the relative flag because that flag decides whether the
			// stored value is scaled by 1000.
			if (xmlNode2 != null)
			{
				this.comboBoxRounded.Text = "1";
				try
				{
					if (this.checkDetailsRelative.Checked)
					{
						this.comboBoxRounded.Text = xmlNode2.Attributes["ROUNDING"].Value;
					}
					else
					{
						// In absolute mode ROUNDING is stored at 1000 times the shown step, so
						// 2000 shows as 2. Values below 1000 give 0 and keep the default "1". In
						// relative mode the value is used as is.
						int roundingStep = int.Parse(xmlNode2.Attributes["ROUNDING"].Value) / 1000;
						if (roundingStep > 0)
						{
							this.comboBoxRounded.Text = roundingStep.ToString();
						}
					}
				}
				catch (System.Exception)
				{
				}
			}
			// The overlay panels share the detail panel's bounds. Their height follows the tree
			// height minus 80.
			this.panelDetailSpec.Height = this.treeViewParameters.Height - 80;
			this.panelCompareADB.SetBounds(this.panelDetailSpec.Left, this.panelDetailSpec.Top, this.panelDetailSpec.Width, this.panelDetailSpec.Height);
			this.panelCompareCodeContent.SetBounds(this.panelDetailSpec.Left, this.panelDetailSpec.Top, this.panelDetailSpec.Width, this.panelDetailSpec.Height);
			this.panelCalculateDetails.SetBounds(this.panelDetailSpec.Left, this.panelDetailSpec.Top, this.panelDetailSpec.Width, this.panelDetailSpec.Height);
		}

		private void comboBoxEvaluationType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// This keeps min ≤ max. It is enforced only while the other limit is enabled, and raising
		/// min pushes max up with it.
		/// </summary>
		private void numericUpDownMin_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.numericUpDownMax.Enabled && this.numericUpDownMin.Value > this.numericUpDownMax.Value)
			{
				this.numericUpDownMax.Value = this.numericUpDownMin.Value;
			}
		}

		private void numericUpDownMax_ValueChanged(object sender, System.EventArgs e)
		{
			// Lowering max below min drags min down with it. Each assignment re-enters the other
			// handler, which then finds the pair in order and stops.
			if (this.numericUpDownMin.Enabled && this.numericUpDownMin.Value > this.numericUpDownMax.Value)
			{
				this.numericUpDownMin.Value = this.numericUpDownMax.Value;
			}
		}

		private void comboBoxTolerance_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The index is found from the displayed text rather than SelectedIndex. Text that is
			// not in the list gives -1, which is handled like Norm.
			int toleranceIndex = this.comboBoxTolerance.Items.IndexOf(this.comboBoxTolerance.Text);
			if (toleranceIndex == 1)
			{
				// Under user specification the boxes are only enabled. Their checked state and the
				// numeric fields are left as they are.
				this.checkBoxUserMin.Enabled = true;
				this.checkBoxUserMax.Enabled = true;
			}
			else
			{
				// Unchecking the boxes runs their handlers, which disable both numeric fields.
				this.checkBoxUserMin.Checked = false;
				this.checkBoxUserMax.Checked = false;
				this.checkBoxUserMin.Enabled = false;
				this.checkBoxUserMax.Enabled = false;
			}
		}

		/// <summary>
		/// Before the selection moves, the outgoing node's control values are written into the XML.
		/// Code-content and ADB targets return early and never move _oldTreeNode. The last regular
		/// node's values therefore stay in the detail controls and are written when the next
		/// regular node is chosen or on OK. Tags are compared as object references, which in effect
		/// tests for a different node.
		/// </summary>
		private void treeViewParameters_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			string text = e.Node.Tag as string;
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			if (text == "DECODE/CODECONTENT" || text == "DECODE/ADB")
			{
				return;
			}
			if (this._oldTreeNode != null && this._oldTreeNode.Tag != e.Node.Tag)
			{
				this.SetDetailSpecFromGUIToXML(this._oldTreeNode.Tag as string);
			}
		}

		private void treeViewParameters_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			string text = e.Node.Tag as string;
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			if (text == "DECODE/CODECONTENT")
			{
				this.panelCompareCodeContent.Visible = true;
				this.panelCompareADB.Visible = false;
				this.panelDetailSpec.Visible = false;
				this.panelCalculateDetails.Visible = false;
				this.labelCompareCodeContent.Text = e.Node.Parent.Text + " -> " + e.Node.Text;
				return;
			}
			if (text == "DECODE/ADB")
			{
				this.panelCompareADB.Visible = true;
				this.panelCompareCodeContent.Visible = false;
				this.panelDetailSpec.Visible = false;
				this.panelCalculateDetails.Visible = false;
				this.labelCompareADB.Text = e.Node.Parent.Text + " -> " + e.Node.Text;
				return;
			}
			this.panelCompareCodeContent.Visible = false;
			this.panelCompareADB.Visible = false;
			this.panelDetailSpec.Visible = true;
			// Only BAR, SPACE, EVALUE and PVALUE show the rounding panel. The rounding and
			// relative settings themselves are global to CONFIGVERIFY/DETAIL, not per parameter.
			if (text.CompareTo("BAR") == 0 || text.CompareTo("SPACE") == 0 || text.CompareTo("EVALUE") == 0 || text.CompareTo("PVALUE") == 0)
			{
				this.panelCalculateDetails.Visible = true;
			}
			else
			{
				this.panelCalculateDetails.Visible = false;
			}
			// Controls are reloaded only when a different node is selected. Reselecting the same
			// node keeps unsaved edits.
			if (this._oldTreeNode == null || this._oldTreeNode.Tag != e.Node.Tag)
			{
				if (e.Node.Parent != null)
				{
					this.labelParameterName.Text = e.Node.Parent.Text + " -> " + e.Node.Text;
				}
				else
				{
					this.labelParameterName.Text = e.Node.Text;
				}
				// Both unit labels come from the same tag and are set before the values are
				// loaded.
				string parameterUnit = this.GetParameterUnit(text);
				this.labelUnitMax.Text = parameterUnit;
				this.labelUnitMin.Text = parameterUnit;
				// _oldTreeNode moves only after loading, so the next BeforeSelect writes these
				// controls back under this node's tag.
				this.SetDetailSpecFromXMLToGUI(text);
				this._oldTreeNode = e.Node;
			}
		}

		private void checkBoxUserMin_CheckedChanged(object sender, System.EventArgs e)
		{
			this.numericUpDownMin.Enabled = this.checkBoxUserMin.Checked;
			// When both limits are cleared, the tolerance falls back to Norm.
			if (!this.checkBoxUserMin.Checked && !this.checkBoxUserMax.Checked)
			{
				// Selecting Norm runs the tolerance handler. That handler finds both boxes already
				// clear, so the calls go no deeper.
				this.comboBoxTolerance.SelectedIndex = 0;
			}
		}

		private void checkBoxUserMax_CheckedChanged(object sender, System.EventArgs e)
		{
			this.numericUpDownMax.Enabled = this.checkBoxUserMax.Checked;
			if (!this.checkBoxUserMin.Checked && !this.checkBoxUserMax.Checked)
			{
				this.comboBoxTolerance.SelectedIndex = 0;
			}
		}

		private void checkDetailsRelative_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.checkDetailsRelative.Checked)
			{
				this.labelUnit.Text = "%";
				return;
			}
			// Only the unit label changes. The rounding text is kept, and on OK it is scaled by
			// 1000 only in absolute mode.
			this.labelUnit.Text = Verifier.SymbolResult.ResultNode.MicrometerSymbol;
		}

		private void comboBoxCompareCodeContentAction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bool compareContent = this.comboBoxCompareCodeContentAction.SelectedIndex == 0 || this.comboBoxCompareCodeContentAction.SelectedIndex == 1;
			if (!compareContent)
			{
				// Off clears the nominal content, so OK then stores empty content.
				this.textCodeContent.Text = "";
			}
			this.textCodeContent.Enabled = compareContent;
		}

		private void comboBoxEvaluation2DType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reflectance transformation is offered only for ISO/IEC 15415 or when nothing is
			// selected.
			this.checkBoxReflectanceTransformation.Visible = (this.comboBoxEvaluation2DType.SelectedIndex <= 0);
		}

		/// <summary>
		/// Each attribute is written only if it already exists. A missing one is skipped without
		/// error.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// General settings are written first. A missing GENERAL element skips all of them.
			System.Xml.XmlNode xmlNode = this._config.DocumentElement.SelectSingleNode("CONFIGVERIFY/GENERAL");
			if (xmlNode != null)
			{
				try
				{
					// ISO 2016 is matched by text because its index shifts with GB/T, and every
					// other choice stores its index. For example, without GB/T the 2016 item is
					// index 2 but is still stored as 3, and GB/T at index 2 stores 2.
					xmlNode.Attributes["ANSI"].Value = "ISO/IEC 15416:2016".Equals(this.comboBoxEvaluationType.SelectedItem) ? "3" : this.comboBoxEvaluationType.SelectedIndex.ToString();
				}
				catch
				{
				}
				try
				{
					xmlNode.Attributes["COORD_TRANS"].Value = (this.checkBoxCoordinateTransformation.Checked ? "1" : "0");
				}
				catch
				{
				}
				try
				{
					if (this.comboBoxEvaluation2DType.SelectedItem.ToString().CompareTo("DPM") == 0)
					{
						xmlNode.Attributes["DPM"].Value = "1";
						xmlNode.Attributes["REFL_TRANS"].Value = "0";
					}
					else
					{
						// Any non-DPM choice clears DPM and stores the checkbox state for
						// reflectance transformation.
						xmlNode.Attributes["DPM"].Value = "0";
						xmlNode.Attributes["REFL_TRANS"].Value = (this.checkBoxReflectanceTransformation.Checked ? "1" : "0");
					}
				}
				catch
				{
				}
			}
			try
			{
				xmlNode = this._config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/NOMINAL");
				if (xmlNode != null)
				{
					// This converts back to tenths by truncation, so 2.5 is stored as 25.
					int gradeTenths = (int)((float)this.numericUpDownSelectedGrade.Value * 10f);
					xmlNode.Attributes["GRADE"].Value = gradeTenths.ToString();
				}
			}
			catch (System.Exception)
			{
			}
			// The values shown for the current node have not been saved yet, so they are written
			// before the remaining settings.
			if (this._oldTreeNode != null)
			{
				string parametername = this._oldTreeNode.Tag as string;
				if (parametername != null)
				{
					this.SetDetailSpecFromGUIToXML(parametername);
				}
			}
			xmlNode = this._config.DocumentElement["CONFIGVERIFY"]["DETAIL"];
			if (xmlNode != null)
			{
				try
				{
					xmlNode.Attributes["RELATIV"].Value = (this.checkDetailsRelative.Checked ? "1" : "0");
				}
				catch (System.Exception)
				{
				}
				try
				{
					bool relative = this.checkDetailsRelative.Checked;
					if (this.comboBoxRounded.Text != string.Empty)
					{
						if (relative)
						{
							// Relative rounding is stored exactly as the shown text, with no
							// scaling.
							xmlNode.Attributes["ROUNDING"].Value = this.comboBoxRounded.Text;
						}
						else
						{
							// This is the inverse of the load scaling: "5" is stored as 5000. An
							// empty rounding text writes nothing.
							int roundingValue = int.Parse(this.comboBoxRounded.Text) * 1000;
							xmlNode.Attributes["ROUNDING"].Value = roundingValue.ToString();
						}
					}
				}
				catch (System.Exception)
				{
				}
			}
			xmlNode = this._config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/DECODE");
			// Without the licence, code-content settings are left untouched in the XML.
			if (LicencedFeature.Contains(this._licencedfeatures, LicencedFeatures.Compare) && xmlNode != null)
			{
				// CONTENTACTION and NOMCONTENT are each updated only if already present. Neither
				// is created here.
				if (xmlNode.Attributes["CONTENTACTION"] != null)
				{
					try
					{
						// With no action selected, the index is -1 and this stores 1, the same as
						// Off.
						xmlNode.Attributes["CONTENTACTION"].Value = this.SetActionToXml(this.comboBoxCompareCodeContentAction.SelectedIndex);
					}
					catch (System.Exception)
					{
					}
				}
				if (xmlNode["NOMCONTENT"] != null)
				{
					try
					{
						if (xmlNode["NOMCONTENT"].FirstChild != null)
						{
							xmlNode["NOMCONTENT"].FirstChild.Value = this.textCodeContent.Text;
						}
						else
						{
							// If NOMCONTENT has no text yet, a text node is added to hold the
							// content.
							xmlNode["NOMCONTENT"].AppendChild(this._config.CreateTextNode(this.textCodeContent.Text));
						}
					}
					catch (System.Exception)
					{
					}
				}
			}
			// ADB is written under CONFIGCONTROL, where load read it, and only when its ACTION
			// attribute already exists.
			System.Xml.XmlNode xmlNode2 = this._config.DocumentElement.SelectSingleNode("CONFIGCONTROL");
			if (LicencedFeature.Contains(this._licencedfeatures, LicencedFeatures.Compare) && xmlNode2 != null && xmlNode2["ADB"] != null && xmlNode2["ADB"].Attributes["ACTION"] != null)
			{
				try
				{
					xmlNode2["ADB"].Attributes["ACTION"].Value = this.SetActionToXml(this.comboBoxCompareADBAction.SelectedIndex);
				}
				catch (System.Exception)
				{
				}
			}
			// DialogResult is set here because the designer gives the OK button Cancel.
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
			base.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			base.Close();
		}

		private void numericUpDownSelectedGrade_ValueChanged(object sender, System.EventArgs e)
		{
			// Runs whenever the grade value changes, including the assignment made during load.
			float selectedGrade = (float)this.numericUpDownSelectedGrade.Value;
			// Shows the ANSI letter that matches the numeric grade next to the field.
			string text = BasicFunctions.ToAnsiGrade(selectedGrade);
			this.labelSelectedGradeANSI.Text = "(" + text + ")";
		}

		/// <summary>
		/// Maps the stored tenths strings 5, 15, 25 and 35 to a label. It uses a letter when
		/// Evaluationtype is 1 and a digit otherwise, followed by the value formatted with the
		/// current culture. Any other input is treated like 15. For example, ("25", 1) gives "B
		/// (2.5)" and ("7", 0) gives "2 (1.5)".
		/// </summary>
		private string GetGradeStringFromGrade(string Grade, int Evaluationtype)
		{
			string result;
			float gradeValue;
			if (Grade == "5")
			{
				gradeValue = 0.5f;
				if (Evaluationtype == 1)
				{
					result = "D (" + gradeValue.ToString() + ")";
				}
				else
				{
					result = "1 (" + gradeValue.ToString() + ")";
				}
			}
			else
			{
				if (Grade == "15")
				{
					gradeValue = 1.5f;
					if (Evaluationtype == 1)
					{
						result = "C (" + gradeValue.ToString() + ")";
					}
					else
					{
						result = "2 (" + gradeValue.ToString() + ")";
					}
					return result;
				}
				if (Grade == "25")
				{
					gradeValue = 2.5f;
					if (Evaluationtype == 1)
					{
						result = "B (" + gradeValue.ToString() + ")";
					}
					else
					{
						result = "3 (" + gradeValue.ToString() + ")";
					}
					return result;
				}
				if (Grade == "35")
				{
					gradeValue = 3.5f;
					if (Evaluationtype == 1)
					{
						result = "A (" + gradeValue.ToString() + ")";
					}
					else
					{
						result = "4 (" + gradeValue.ToString() + ")";
					}
					return result;
				}
				gradeValue = 1.5f;
				if (Evaluationtype == 1)
				{
					result = "C (" + gradeValue.ToString() + ")";
				}
				else
				{
					result = "2 (" + gradeValue.ToString() + ")";
				}
			}
			return result;
		}

		/// <summary>
		/// Inverse lookup for combo indexes 0 to 3, giving "5", "15", "25" or "35". Any other
		/// index, including -1, gives an empty string.
		/// </summary>
		private string SetGradeToXml(int comboBoxIndex)
		{
			string result = "";
			if (comboBoxIndex == 0)
			{
				result = "5";
			}
			else
			{
				if (comboBoxIndex == 1)
				{
					result = "15";
					return result;
				}
				if (comboBoxIndex == 2)
				{
					result = "25";
					return result;
				}
				if (comboBoxIndex == 3)
				{
					result = "35";
				}
			}
			return result;
		}

		/// <summary>
		/// Codes other than 127 and 123 are shown as Off.
		/// </summary>
		private string GetActionFromXml(string xmlaction)
		{
			string result = "";
			// This is an exact string match, so " 127" or "0127" is shown as Off.
			if (xmlaction == 127.ToString())
			{
				result = "ON";
				Localizator.Translate("SymbolResult.Text.ConfigParameterOn", ref result);
			}
			else
			{
				if (xmlaction == 123.ToString())
				{
					result = "Display";
					Localizator.Translate("SymbolResult.Text.ConfigParameterDisplay", ref result);
				}
				else
				{
					result = "Off";
					Localizator.Translate("SymbolResult.Text.ConfigParameterOff", ref result);
				}
			}
			return result;
		}

		/// <summary>
		/// Index 0 maps to 127 and index 1 to 123. Every other index, including -1, maps to 1.
		/// </summary>
		private string SetActionToXml(int comboBoxIndex)
		{
			if (comboBoxIndex == 0)
			{
				int actionCode = 127;
				return actionCode.ToString();
			}
			if (comboBoxIndex == 1)
			{
				int actionCode = 123;
				return actionCode.ToString();
			}
			return 1.ToString();
		}

		private void SetDetailSpecFromXMLToGUI(string parametername)
		{
			// Every lookup uses the tag as a path under CONFIGCODESPEC. A path that finds nothing
			// leaves the action disabled and the tolerance controls untouched beyond the resets
			// below.
			System.Xml.XmlNode xmlNode = this._config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/" + parametername);
			string text;
			// The action combo is disabled first, so it stays disabled when the node or its ACTION
			// attribute is missing.
			this.comboBoxAction.Enabled = false;
			try
			{
				if (xmlNode != null)
				{
					text = xmlNode.Attributes["ACTION"].Value;
					this.comboBoxAction.SelectedItem = this.GetActionFromXml(text);
					this.comboBoxAction.Enabled = true;
				}
			}
			catch (System.Exception)
			{
			}
			// All tolerance controls start disabled and are enabled only once the node is known to
			// exist.
			this.comboBoxTolerance.Enabled = false;
			this.numericUpDownMax.Enabled = false;
			this.numericUpDownMin.Enabled = false;
			// The check digit keeps its action visible but locked, and it has no tolerance.
			if (parametername.CompareTo("DECODE/CHECKDIGIT") == 0)
			{
				this.comboBoxAction.Enabled = false;
				return;
			}
			// DECODE itself has only an action and no tolerance limits.
			if (!(parametername == "DECODE"))
			{
				try
				{
					if (xmlNode != null)
					{
						this.comboBoxTolerance.Enabled = true;
						// Stored limits are integers divided by the parameter's base, with integer
						// division for all but RATIO. For example, with a base of 100, ERRMAX 250
						// shows as 2.
						int parameterValueBase = ConfigEvaluationDetailedControl.GetParameterValueBase(parametername);
						// These start values are passed by reference to SetParameterRange, which
						// may replace them for the given path.
						int rangeMin = 3000;
						int rangeMax = -3000;
						ConfigEvaluationDetailedControl.SetParameterRange(ref rangeMin, ref rangeMax, parametername);
						// The range is set before Value. A stored value outside it throws, and the
						// catch then skips reading the tolerance mask below.
						this.numericUpDownMax.Minimum = rangeMin;
						this.numericUpDownMax.Maximum = rangeMax;
						this.numericUpDownMin.Minimum = rangeMin;
						this.numericUpDownMin.Maximum = rangeMax;
						// The other branch resets DecimalPlaces and Increment because the same
						// controls serve RATIO and every integer parameter.
						if (parametername.CompareTo("RATIO") == 0)
						{
							this.numericUpDownMax.DecimalPlaces = 3;
							this.numericUpDownMax.Increment = System.Convert.ToDecimal(0.01f);
							this.numericUpDownMin.DecimalPlaces = 3;
							this.numericUpDownMin.Increment = System.Convert.ToDecimal(0.01f);
							// RATIO is parsed as float with the device culture and shown with
							// three decimals, so fractional ratios survive the round trip.
							this.numericUpDownMax.Value = System.Convert.ToDecimal(float.Parse(xmlNode.Attributes["ERRMAX"].Value, Verifier.Device.MorpheusDevice.Culture) / (float)parameterValueBase);
							this.numericUpDownMin.Value = System.Convert.ToDecimal(float.Parse(xmlNode.Attributes["ERRMIN"].Value, Verifier.Device.MorpheusDevice.Culture) / (float)parameterValueBase);
						}
						else
						{
							this.numericUpDownMax.DecimalPlaces = 0;
							this.numericUpDownMax.Increment = new decimal(1);
							this.numericUpDownMin.DecimalPlaces = 0;
							this.numericUpDownMin.Increment = new decimal(1);
							// Integer division truncates toward zero. With base 100, ERRMAX 250
							// shows 2 and -250 shows -2, and saving then writes 200 and -200.
							this.numericUpDownMax.Value = (decimal)(int.Parse(xmlNode.Attributes["ERRMAX"].Value) / parameterValueBase);
							this.numericUpDownMin.Value = (decimal)(int.Parse(xmlNode.Attributes["ERRMIN"].Value) / parameterValueBase);
						}
						// Any TOO_HIGH or TOO_LOW bit selects "User specification" and ticks the
						// matching boxes. Otherwise the limits are shown read-only under Norm.
						ToleranceStati toleranceStati = ToleranceStatus.Parse(xmlNode.Attributes["MASK"].Value);
						if (ToleranceStatus.Intersect(toleranceStati, ToleranceStati.EUserErrMax | ToleranceStati.EUserErrMin))
						{
							// The previous parameter's boxes are cleared first, before the
							// selection, since clearing both falls back to Norm.
							this.checkBoxUserMax.Checked = false;
							this.checkBoxUserMin.Checked = false;
							text = "User specification";
							Localizator.Translate("SymbolResult.Text.UserSpecification", ref text);
							// Selecting user specification fires the tolerance handler, which
							// enables both boxes before they are re-checked from the mask.
							this.comboBoxTolerance.SelectedItem = text;
							if (ToleranceStatus.Contains(toleranceStati, ToleranceStati.EUserErrMax))
							{
								this.checkBoxUserMax.Checked = true;
							}
							if (ToleranceStatus.Contains(toleranceStati, ToleranceStati.EUserErrMin))
							{
								this.checkBoxUserMin.Checked = true;
							}
							this.numericUpDownMin.Enabled = this.checkBoxUserMin.Checked;
							this.numericUpDownMax.Enabled = this.checkBoxUserMax.Checked;
						}
						else
						{
							text = "Norm";
							Localizator.Translate("SymbolResult.Text.Norm", ref text);
							// Selecting Norm runs the tolerance handler, which clears and disables
							// both boxes.
							this.comboBoxTolerance.SelectedItem = text;
							this.numericUpDownMin.Enabled = false;
							this.numericUpDownMax.Enabled = false;
						}
					}
				}
				catch (System.Exception)
				{
				}
			}
		}

		/// <summary>
		/// Only attributes that already exist are updated. A missing ACTION, ERRMAX, ERRMIN or MASK
		/// makes that block stop silently, and nothing is created.
		/// </summary>
		private void SetDetailSpecFromGUIToXML(string parametername)
		{
			// Writes go to the node found by the tag. A tag that finds no node writes nothing at
			// all.
			System.Xml.XmlNode xmlNode = this._config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/" + parametername);
			try
			{
				if (xmlNode != null)
				{
					// If nothing is selected, the index is -1 and is stored like Off.
					int index = this.comboBoxAction.Items.IndexOf(this.comboBoxAction.SelectedItem);
					string value = this.SetActionToXml(index);
					xmlNode.Attributes["ACTION"].Value = value;
				}
			}
			catch (System.Exception)
			{
			}
			try
			{
				if (xmlNode != null)
				{
					// This inverts the scaling done on load and truncates to int. For example,
					// with a base of 1000, a display value of 2.5 is stored as 2500.
					int parameterValueBase = ConfigEvaluationDetailedControl.GetParameterValueBase(parametername);
					// Limits are written even under Norm, so the values shown for a Norm parameter
					// are saved back after rescaling. For example, with base 1000 a RATIO shown as
					// 1.234 is stored as 1234.
					decimal d = (decimal)parameterValueBase * this.numericUpDownMax.Value;
					xmlNode.Attributes["ERRMAX"].Value = ((int)d).ToString();
					d = (decimal)parameterValueBase * this.numericUpDownMin.Value;
					xmlNode.Attributes["ERRMIN"].Value = ((int)d).ToString();
					ToleranceStati toleranceStati = 0;
					// User limits count only when "User specification" (index 1) is selected.
					// Under Norm the mask ignores the checkboxes.
					if (this.comboBoxTolerance.Items.IndexOf(this.comboBoxTolerance.Text) == 1)
					{
						if (this.checkBoxUserMax.Checked)
						{
							toleranceStati |= ToleranceStati.EUserErrMax;
						}
						if (this.checkBoxUserMin.Checked)
						{
							toleranceStati |= ToleranceStati.EUserErrMin;
						}
					}
					// When no user limit is chosen, the fixed mask 51 is written instead of zero.
					if (toleranceStati == 0)
					{
						toleranceStati = (ToleranceStati)51;
					}
					xmlNode.Attributes["MASK"].Value = ((int)toleranceStati).ToString();
				}
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Maps a tag path to the unit label shown next to the limits. Unknown paths give a single
		/// space so the label keeps its height.
		/// </summary>
		private string GetParameterUnit(string parameterNode)
		{
			string result = parameterNode;
			switch (result)
			{
			case "CONTRAST/RMAX":
			case "CONTRAST/RMIN":
			case "CONTRAST/RS":
			case "CONTRAST/RB":
			case "CONTRAST/GLOBALTHRESHOLD":
			case "SC":
			case "EC":
			case "MOD":
			case "RMIN":
			case "DEFECT":
			case "DECODABILITY":
			case "PRINTGROWTH":
			case "IXRORIO_SC":
			case "IXRORIO_SC/RB":
			case "IXRORIO_SC/RS":
			case "IXRORIO_EC":
			case "IXRORIO_EC/RB":
			case "IXRORIO_EC/RS":
			case "SIZE":
			case "UECSTACKED":
			case "CODEWORDYIELD":
			case "PARAMETER2D/CONTRASTUNIFORMITY":
			case "PARAMETER2D/DOTOFFSET":
			case "PARAMETER2D/DOTOVALITY":
			case "PARAMETER2D/DOTSIZE":
				result = "%";
				break;
			case "BAR":
			case "SPACE":
			case "EVALUE":
			case "PVALUE":
			case "MEANVALUE":
			case "DECODE/QUIETZONELEFT":
			case "DECODE/QUIETZONERIGHT":
			case "CODELENGTH":
			case "ZMODULE":
			case "ROWHEIGHT":
			case "PARAMETER2D/MODULESIZE":
				// Length parameters use the short micrometre symbol. The rounding label uses
				// ResultNode.MicrometerSymbol instead.
				result = Verifier.SymbolResult.ResultNode.MicrometerShort;
				break;
			case "PARAMETER2D/ANGLEOFDISTORTION":
				result = Verifier.SymbolResult.ResultNode.GradeSymbol;
				break;
			default:
				result = " ";
				break;
			}
			return result;
		}

		/// <summary>
		/// Disposes the designer's component container before the base form releases its own
		/// resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout and event wiring. The detail and overlay panel sizes set here are
		/// overridden at the end of load, and the tolerance combo's three items are replaced there.
		/// </summary>
		private void InitializeComponent()
		{
            this.labelSelectedGrade = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.comboBoxAction = new System.Windows.Forms.ComboBox();
            this.panelGeneralSpec = new System.Windows.Forms.Panel();
            this.checkBoxReflectanceTransformation = new System.Windows.Forms.CheckBox();
            this.checkBoxCoordinateTransformation = new System.Windows.Forms.CheckBox();
            this.comboBoxEvaluation2DType = new System.Windows.Forms.ComboBox();
            this.labelEvaluationType2D = new System.Windows.Forms.Label();
            this.labelEvaluationType1D = new System.Windows.Forms.Label();
            this.comboBoxEvaluationType = new System.Windows.Forms.ComboBox();
            this.panelDetailSpec = new System.Windows.Forms.Panel();
            this.checkBoxUserMax = new System.Windows.Forms.CheckBox();
            this.checkBoxUserMin = new System.Windows.Forms.CheckBox();
            this.labelUnitMax = new System.Windows.Forms.Label();
            this.labelUnitMin = new System.Windows.Forms.Label();
            this.labelParameterName = new System.Windows.Forms.Label();
            this.numericUpDownMax = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMin = new System.Windows.Forms.NumericUpDown();
            this.labelUserMax = new System.Windows.Forms.Label();
            this.labelUserMin = new System.Windows.Forms.Label();
            this.labelToleranceType = new System.Windows.Forms.Label();
            this.labelAction = new System.Windows.Forms.Label();
            this.comboBoxTolerance = new System.Windows.Forms.ComboBox();
            this.treeViewParameters = new System.Windows.Forms.TreeView();
            this.panelCompareCodeContent = new System.Windows.Forms.Panel();
            this.textCodeContent = new System.Windows.Forms.RichTextBox();
            this.labelCompareCodeContent = new System.Windows.Forms.Label();
            this.labelCompareCodeContentAction = new System.Windows.Forms.Label();
            this.comboBoxCompareCodeContentAction = new System.Windows.Forms.ComboBox();
            this.labelCodeContent = new System.Windows.Forms.Label();
            this.panelCalculateDetails = new System.Windows.Forms.Panel();
            this.labelUnit = new System.Windows.Forms.Label();
            this.comboBoxRounded = new System.Windows.Forms.ComboBox();
            this.labelDetailRounded = new System.Windows.Forms.Label();
            this.checkDetailsRelative = new System.Windows.Forms.CheckBox();
            this.labelCalculateDetails = new System.Windows.Forms.Label();
            this.panelCompareADB = new System.Windows.Forms.Panel();
            this.labelCompareADB = new System.Windows.Forms.Label();
            this.labelCompareADBAction = new System.Windows.Forms.Label();
            this.comboBoxCompareADBAction = new System.Windows.Forms.ComboBox();
            this.labelSelectedGradeANSI = new System.Windows.Forms.Label();
            this.numericUpDownSelectedGrade = new System.Windows.Forms.NumericUpDown();
            this.panelGeneralSpec.SuspendLayout();
            this.panelDetailSpec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMin)).BeginInit();
            this.panelCompareCodeContent.SuspendLayout();
            this.panelCalculateDetails.SuspendLayout();
            this.panelCompareADB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelectedGrade)).BeginInit();
            this.SuspendLayout();
            // labelSelectedGrade
            this.labelSelectedGrade.Location = new System.Drawing.Point(0, 49);
            this.labelSelectedGrade.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelSelectedGrade.Name = "labelSelectedGrade";
            this.labelSelectedGrade.Size = new System.Drawing.Size(191, 13);
            this.labelSelectedGrade.TabIndex = 3;
            this.labelSelectedGrade.Text = "Selected Grade:";
            this.labelSelectedGrade.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // buttonCancel
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(511, 370);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(112, 24);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // buttonOK
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOK.Location = new System.Drawing.Point(511, 340);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(112, 24);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // comboBoxAction
            this.comboBoxAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAction.Enabled = false;
            this.comboBoxAction.FormattingEnabled = true;
            this.comboBoxAction.Location = new System.Drawing.Point(131, 30);
            this.comboBoxAction.Name = "comboBoxAction";
            this.comboBoxAction.Size = new System.Drawing.Size(147, 21);
            this.comboBoxAction.TabIndex = 2;
            // panelGeneralSpec
            this.panelGeneralSpec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelGeneralSpec.Controls.Add(this.labelSelectedGradeANSI);
            this.panelGeneralSpec.Controls.Add(this.numericUpDownSelectedGrade);
            this.panelGeneralSpec.Controls.Add(this.checkBoxReflectanceTransformation);
            this.panelGeneralSpec.Controls.Add(this.checkBoxCoordinateTransformation);
            this.panelGeneralSpec.Controls.Add(this.comboBoxEvaluation2DType);
            this.panelGeneralSpec.Controls.Add(this.labelEvaluationType2D);
            this.panelGeneralSpec.Controls.Add(this.labelEvaluationType1D);
            this.panelGeneralSpec.Controls.Add(this.comboBoxEvaluationType);
            this.panelGeneralSpec.Controls.Add(this.labelSelectedGrade);
            this.panelGeneralSpec.Location = new System.Drawing.Point(12, 6);
            this.panelGeneralSpec.Name = "panelGeneralSpec";
            this.panelGeneralSpec.Size = new System.Drawing.Size(623, 76);
            this.panelGeneralSpec.TabIndex = 0;
            // checkBoxReflectanceTransformation
            this.checkBoxReflectanceTransformation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxReflectanceTransformation.Location = new System.Drawing.Point(324, 29);
            this.checkBoxReflectanceTransformation.Name = "checkBoxReflectanceTransformation";
            this.checkBoxReflectanceTransformation.Size = new System.Drawing.Size(294, 18);
            this.checkBoxReflectanceTransformation.TabIndex = 10;
            this.checkBoxReflectanceTransformation.Text = "Reflectance Transformation (only for 2D Codes)";
            this.checkBoxReflectanceTransformation.UseVisualStyleBackColor = true;
            // checkBoxCoordinateTransformation
            this.checkBoxCoordinateTransformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxCoordinateTransformation.Location = new System.Drawing.Point(324, 8);
            this.checkBoxCoordinateTransformation.Name = "checkBoxCoordinateTransformation";
            this.checkBoxCoordinateTransformation.Size = new System.Drawing.Size(290, 18);
            this.checkBoxCoordinateTransformation.TabIndex = 9;
            this.checkBoxCoordinateTransformation.Text = "Coordinate Transformation (only for 2D Codes)";
            this.checkBoxCoordinateTransformation.UseVisualStyleBackColor = true;
            // comboBoxEvaluation2DType
            this.comboBoxEvaluation2DType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEvaluation2DType.FormattingEnabled = true;
            this.comboBoxEvaluation2DType.Location = new System.Drawing.Point(197, 28);
            this.comboBoxEvaluation2DType.Name = "comboBoxEvaluation2DType";
            this.comboBoxEvaluation2DType.Size = new System.Drawing.Size(121, 21);
            this.comboBoxEvaluation2DType.TabIndex = 5;
            this.comboBoxEvaluation2DType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEvaluation2DType_SelectedIndexChanged);
            // labelEvaluationType2D
            this.labelEvaluationType2D.Location = new System.Drawing.Point(0, 28);
            this.labelEvaluationType2D.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelEvaluationType2D.Name = "labelEvaluationType2D";
            this.labelEvaluationType2D.Size = new System.Drawing.Size(191, 17);
            this.labelEvaluationType2D.TabIndex = 2;
            this.labelEvaluationType2D.Text = "Evaluation type for 2D:";
            // labelEvaluationType1D
            this.labelEvaluationType1D.Location = new System.Drawing.Point(0, 7);
            this.labelEvaluationType1D.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelEvaluationType1D.Name = "labelEvaluationType1D";
            this.labelEvaluationType1D.Size = new System.Drawing.Size(191, 13);
            this.labelEvaluationType1D.TabIndex = 0;
            this.labelEvaluationType1D.Text = "Evaluation type for 1D:";
            // comboBoxEvaluationType
            this.comboBoxEvaluationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEvaluationType.FormattingEnabled = true;
            this.comboBoxEvaluationType.Location = new System.Drawing.Point(197, 5);
            this.comboBoxEvaluationType.Name = "comboBoxEvaluationType";
            this.comboBoxEvaluationType.Size = new System.Drawing.Size(121, 21);
            this.comboBoxEvaluationType.TabIndex = 1;
            this.comboBoxEvaluationType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEvaluationType_SelectedIndexChanged);
            // panelDetailSpec
            this.panelDetailSpec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDetailSpec.Controls.Add(this.checkBoxUserMax);
            this.panelDetailSpec.Controls.Add(this.checkBoxUserMin);
            this.panelDetailSpec.Controls.Add(this.labelUnitMax);
            this.panelDetailSpec.Controls.Add(this.labelUnitMin);
            this.panelDetailSpec.Controls.Add(this.labelParameterName);
            this.panelDetailSpec.Controls.Add(this.numericUpDownMax);
            this.panelDetailSpec.Controls.Add(this.numericUpDownMin);
            this.panelDetailSpec.Controls.Add(this.labelUserMax);
            this.panelDetailSpec.Controls.Add(this.labelUserMin);
            this.panelDetailSpec.Controls.Add(this.labelToleranceType);
            this.panelDetailSpec.Controls.Add(this.labelAction);
            this.panelDetailSpec.Controls.Add(this.comboBoxTolerance);
            this.panelDetailSpec.Controls.Add(this.comboBoxAction);
            this.panelDetailSpec.Location = new System.Drawing.Point(341, 88);
            this.panelDetailSpec.Name = "panelDetailSpec";
            this.panelDetailSpec.Size = new System.Drawing.Size(291, 33);
            this.panelDetailSpec.TabIndex = 2;
            // checkBoxUserMax
            this.checkBoxUserMax.AutoSize = true;
            this.checkBoxUserMax.Location = new System.Drawing.Point(131, 113);
            this.checkBoxUserMax.Name = "checkBoxUserMax";
            this.checkBoxUserMax.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUserMax.TabIndex = 10;
            this.checkBoxUserMax.UseVisualStyleBackColor = true;
            this.checkBoxUserMax.CheckedChanged += new System.EventHandler(this.checkBoxUserMax_CheckedChanged);
            // checkBoxUserMin
            this.checkBoxUserMin.AutoSize = true;
            this.checkBoxUserMin.Location = new System.Drawing.Point(131, 88);
            this.checkBoxUserMin.Name = "checkBoxUserMin";
            this.checkBoxUserMin.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUserMin.TabIndex = 6;
            this.checkBoxUserMin.UseVisualStyleBackColor = true;
            this.checkBoxUserMin.CheckedChanged += new System.EventHandler(this.checkBoxUserMin_CheckedChanged);
            // labelUnitMax
            this.labelUnitMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUnitMax.AutoSize = true;
            this.labelUnitMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnitMax.ForeColor = System.Drawing.Color.Black;
            this.labelUnitMax.Location = new System.Drawing.Point(260, 113);
            this.labelUnitMax.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUnitMax.Name = "labelUnitMax";
            this.labelUnitMax.Size = new System.Drawing.Size(14, 13);
            this.labelUnitMax.TabIndex = 12;
            this.labelUnitMax.Text = "#";
            // labelUnitMin
            this.labelUnitMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUnitMin.AutoSize = true;
            this.labelUnitMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnitMin.ForeColor = System.Drawing.Color.Black;
            this.labelUnitMin.Location = new System.Drawing.Point(259, 89);
            this.labelUnitMin.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUnitMin.Name = "labelUnitMin";
            this.labelUnitMin.Size = new System.Drawing.Size(14, 13);
            this.labelUnitMin.TabIndex = 8;
            this.labelUnitMin.Text = "#";
            // labelParameterName
            this.labelParameterName.AutoSize = true;
            this.labelParameterName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParameterName.ForeColor = System.Drawing.Color.Blue;
            this.labelParameterName.Location = new System.Drawing.Point(3, 8);
            this.labelParameterName.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelParameterName.Name = "labelParameterName";
            this.labelParameterName.Size = new System.Drawing.Size(15, 13);
            this.labelParameterName.TabIndex = 0;
            this.labelParameterName.Text = "#";
            // numericUpDownMax
            this.numericUpDownMax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownMax.Enabled = false;
            this.numericUpDownMax.Location = new System.Drawing.Point(160, 110);
            this.numericUpDownMax.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownMax.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.numericUpDownMax.Name = "numericUpDownMax";
            this.numericUpDownMax.Size = new System.Drawing.Size(88, 20);
            this.numericUpDownMax.TabIndex = 11;
            this.numericUpDownMax.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMax.ValueChanged += new System.EventHandler(this.numericUpDownMax_ValueChanged);
            // numericUpDownMin
            this.numericUpDownMin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownMin.Enabled = false;
            this.numericUpDownMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.numericUpDownMin.Location = new System.Drawing.Point(160, 84);
            this.numericUpDownMin.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownMin.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.numericUpDownMin.Name = "numericUpDownMin";
            this.numericUpDownMin.Size = new System.Drawing.Size(88, 20);
            this.numericUpDownMin.TabIndex = 7;
            this.numericUpDownMin.ValueChanged += new System.EventHandler(this.numericUpDownMin_ValueChanged);
            // labelUserMax
            this.labelUserMax.AutoSize = true;
            this.labelUserMax.Location = new System.Drawing.Point(13, 112);
            this.labelUserMax.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUserMax.Name = "labelUserMax";
            this.labelUserMax.Size = new System.Drawing.Size(55, 13);
            this.labelUserMax.TabIndex = 9;
            this.labelUserMax.Text = "User Max:";
            // labelUserMin
            this.labelUserMin.AutoSize = true;
            this.labelUserMin.Location = new System.Drawing.Point(13, 86);
            this.labelUserMin.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUserMin.Name = "labelUserMin";
            this.labelUserMin.Size = new System.Drawing.Size(52, 13);
            this.labelUserMin.TabIndex = 5;
            this.labelUserMin.Text = "User Min:";
            // labelToleranceType
            this.labelToleranceType.AutoSize = true;
            this.labelToleranceType.Location = new System.Drawing.Point(10, 60);
            this.labelToleranceType.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelToleranceType.Name = "labelToleranceType";
            this.labelToleranceType.Size = new System.Drawing.Size(58, 13);
            this.labelToleranceType.TabIndex = 3;
            this.labelToleranceType.Text = "Tolerance:";
            // labelAction
            this.labelAction.AutoSize = true;
            this.labelAction.Location = new System.Drawing.Point(13, 33);
            this.labelAction.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelAction.Name = "labelAction";
            this.labelAction.Size = new System.Drawing.Size(40, 13);
            this.labelAction.TabIndex = 1;
            this.labelAction.Text = "Action:";
            // comboBoxTolerance
            this.comboBoxTolerance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxTolerance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTolerance.Enabled = false;
            this.comboBoxTolerance.FormattingEnabled = true;
            this.comboBoxTolerance.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxTolerance.Location = new System.Drawing.Point(131, 57);
            this.comboBoxTolerance.Name = "comboBoxTolerance";
            this.comboBoxTolerance.Size = new System.Drawing.Size(147, 21);
            this.comboBoxTolerance.TabIndex = 4;
            this.comboBoxTolerance.SelectedIndexChanged += new System.EventHandler(this.comboBoxTolerance_SelectedIndexChanged);
            // treeViewParameters
            this.treeViewParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewParameters.HideSelection = false;
            this.treeViewParameters.Location = new System.Drawing.Point(12, 88);
            this.treeViewParameters.Name = "treeViewParameters";
            this.treeViewParameters.Size = new System.Drawing.Size(320, 306);
            this.treeViewParameters.TabIndex = 1;
            this.treeViewParameters.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewParameters_AfterSelect);
            this.treeViewParameters.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewParameters_BeforeSelect);
            // panelCompareCodeContent
            this.panelCompareCodeContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCompareCodeContent.Controls.Add(this.textCodeContent);
            this.panelCompareCodeContent.Controls.Add(this.labelCompareCodeContent);
            this.panelCompareCodeContent.Controls.Add(this.labelCompareCodeContentAction);
            this.panelCompareCodeContent.Controls.Add(this.comboBoxCompareCodeContentAction);
            this.panelCompareCodeContent.Controls.Add(this.labelCodeContent);
            this.panelCompareCodeContent.Location = new System.Drawing.Point(338, 177);
            this.panelCompareCodeContent.Name = "panelCompareCodeContent";
            this.panelCompareCodeContent.Size = new System.Drawing.Size(294, 51);
            this.panelCompareCodeContent.TabIndex = 5;
            this.panelCompareCodeContent.Visible = false;
            // textCodeContent
            this.textCodeContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCodeContent.Location = new System.Drawing.Point(27, 76);
            this.textCodeContent.Name = "textCodeContent";
            this.textCodeContent.Size = new System.Drawing.Size(179, 0);
            this.textCodeContent.TabIndex = 4;
            this.textCodeContent.Text = "";
            // labelCompareCodeContent
            this.labelCompareCodeContent.AutoSize = true;
            this.labelCompareCodeContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCompareCodeContent.ForeColor = System.Drawing.Color.Blue;
            this.labelCompareCodeContent.Location = new System.Drawing.Point(3, 8);
            this.labelCompareCodeContent.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelCompareCodeContent.Name = "labelCompareCodeContent";
            this.labelCompareCodeContent.Size = new System.Drawing.Size(15, 13);
            this.labelCompareCodeContent.TabIndex = 0;
            this.labelCompareCodeContent.Text = "#";
            // labelCompareCodeContentAction
            this.labelCompareCodeContentAction.AutoSize = true;
            this.labelCompareCodeContentAction.Location = new System.Drawing.Point(13, 33);
            this.labelCompareCodeContentAction.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelCompareCodeContentAction.Name = "labelCompareCodeContentAction";
            this.labelCompareCodeContentAction.Size = new System.Drawing.Size(100, 13);
            this.labelCompareCodeContentAction.TabIndex = 1;
            this.labelCompareCodeContentAction.Text = "Use code compare:";
            // comboBoxCompareCodeContentAction
            this.comboBoxCompareCodeContentAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCompareCodeContentAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCompareCodeContentAction.FormattingEnabled = true;
            this.comboBoxCompareCodeContentAction.Location = new System.Drawing.Point(187, 30);
            this.comboBoxCompareCodeContentAction.Name = "comboBoxCompareCodeContentAction";
            this.comboBoxCompareCodeContentAction.Size = new System.Drawing.Size(87, 21);
            this.comboBoxCompareCodeContentAction.TabIndex = 2;
            this.comboBoxCompareCodeContentAction.SelectedIndexChanged += new System.EventHandler(this.comboBoxCompareCodeContentAction_SelectedIndexChanged);
            // labelCodeContent
            this.labelCodeContent.AutoSize = true;
            this.labelCodeContent.Location = new System.Drawing.Point(13, 60);
            this.labelCodeContent.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelCodeContent.Name = "labelCodeContent";
            this.labelCodeContent.Size = new System.Drawing.Size(75, 13);
            this.labelCodeContent.TabIndex = 3;
            this.labelCodeContent.Text = "Code Content:";
            // panelCalculateDetails
            this.panelCalculateDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCalculateDetails.Controls.Add(this.labelUnit);
            this.panelCalculateDetails.Controls.Add(this.comboBoxRounded);
            this.panelCalculateDetails.Controls.Add(this.labelDetailRounded);
            this.panelCalculateDetails.Controls.Add(this.checkDetailsRelative);
            this.panelCalculateDetails.Controls.Add(this.labelCalculateDetails);
            this.panelCalculateDetails.Location = new System.Drawing.Point(338, 237);
            this.panelCalculateDetails.Name = "panelCalculateDetails";
            this.panelCalculateDetails.Size = new System.Drawing.Size(291, 85);
            this.panelCalculateDetails.TabIndex = 3;
            // labelUnit
            this.labelUnit.AutoSize = true;
            this.labelUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnit.Location = new System.Drawing.Point(226, 47);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(14, 13);
            this.labelUnit.TabIndex = 4;
            this.labelUnit.Text = "#";
            // comboBoxRounded
            this.comboBoxRounded.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRounded.FormattingEnabled = true;
            this.comboBoxRounded.Items.AddRange(new object[] {
            "1",
            "2",
            "5"});
            this.comboBoxRounded.Location = new System.Drawing.Point(140, 44);
            this.comboBoxRounded.Name = "comboBoxRounded";
            this.comboBoxRounded.Size = new System.Drawing.Size(80, 21);
            this.comboBoxRounded.TabIndex = 3;
            // labelDetailRounded
            this.labelDetailRounded.AutoSize = true;
            this.labelDetailRounded.Location = new System.Drawing.Point(13, 47);
            this.labelDetailRounded.Name = "labelDetailRounded";
            this.labelDetailRounded.Size = new System.Drawing.Size(121, 13);
            this.labelDetailRounded.TabIndex = 2;
            this.labelDetailRounded.Text = "Rounding up or down to";
            // checkDetailsRelative
            this.checkDetailsRelative.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkDetailsRelative.Location = new System.Drawing.Point(13, 22);
            this.checkDetailsRelative.Name = "checkDetailsRelative";
            this.checkDetailsRelative.Size = new System.Drawing.Size(230, 17);
            this.checkDetailsRelative.TabIndex = 1;
            this.checkDetailsRelative.Text = "As relative values (%)";
            this.checkDetailsRelative.UseVisualStyleBackColor = true;
            this.checkDetailsRelative.CheckedChanged += new System.EventHandler(this.checkDetailsRelative_CheckedChanged);
            // labelCalculateDetails
            this.labelCalculateDetails.Location = new System.Drawing.Point(13, 0);
            this.labelCalculateDetails.Name = "labelCalculateDetails";
            this.labelCalculateDetails.Size = new System.Drawing.Size(184, 13);
            this.labelCalculateDetails.TabIndex = 0;
            this.labelCalculateDetails.Text = "Calculating Details";
            // panelCompareADB
            this.panelCompareADB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCompareADB.Controls.Add(this.labelCompareADB);
            this.panelCompareADB.Controls.Add(this.labelCompareADBAction);
            this.panelCompareADB.Controls.Add(this.comboBoxCompareADBAction);
            this.panelCompareADB.Location = new System.Drawing.Point(341, 127);
            this.panelCompareADB.Name = "panelCompareADB";
            this.panelCompareADB.Size = new System.Drawing.Size(291, 43);
            this.panelCompareADB.TabIndex = 4;
            this.panelCompareADB.Visible = false;
            // labelCompareADB
            this.labelCompareADB.AutoSize = true;
            this.labelCompareADB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCompareADB.ForeColor = System.Drawing.Color.Blue;
            this.labelCompareADB.Location = new System.Drawing.Point(3, 8);
            this.labelCompareADB.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelCompareADB.Name = "labelCompareADB";
            this.labelCompareADB.Size = new System.Drawing.Size(15, 13);
            this.labelCompareADB.TabIndex = 0;
            this.labelCompareADB.Text = "#";
            // labelCompareADBAction
            this.labelCompareADBAction.AutoSize = true;
            this.labelCompareADBAction.Location = new System.Drawing.Point(13, 33);
            this.labelCompareADBAction.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelCompareADBAction.Name = "labelCompareADBAction";
            this.labelCompareADBAction.Size = new System.Drawing.Size(107, 13);
            this.labelCompareADBAction.TabIndex = 1;
            this.labelCompareADBAction.Text = "Use article database:";
            // comboBoxCompareADBAction
            this.comboBoxCompareADBAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCompareADBAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCompareADBAction.FormattingEnabled = true;
            this.comboBoxCompareADBAction.Location = new System.Drawing.Point(173, 30);
            this.comboBoxCompareADBAction.Name = "comboBoxCompareADBAction";
            this.comboBoxCompareADBAction.Size = new System.Drawing.Size(105, 21);
            this.comboBoxCompareADBAction.TabIndex = 2;
            // labelSelectedGradeANSI
            this.labelSelectedGradeANSI.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelectedGradeANSI.Location = new System.Drawing.Point(275, 51);
            this.labelSelectedGradeANSI.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelSelectedGradeANSI.Name = "labelSelectedGradeANSI";
            this.labelSelectedGradeANSI.Size = new System.Drawing.Size(43, 21);
            this.labelSelectedGradeANSI.TabIndex = 22;
            this.labelSelectedGradeANSI.Text = "##";
            this.labelSelectedGradeANSI.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // numericUpDownSelectedGrade
            this.numericUpDownSelectedGrade.DecimalPlaces = 1;
            this.numericUpDownSelectedGrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.numericUpDownSelectedGrade.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownSelectedGrade.Location = new System.Drawing.Point(197, 51);
            this.numericUpDownSelectedGrade.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDownSelectedGrade.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownSelectedGrade.Name = "numericUpDownSelectedGrade";
            this.numericUpDownSelectedGrade.Size = new System.Drawing.Size(72, 22);
            this.numericUpDownSelectedGrade.TabIndex = 21;
            this.numericUpDownSelectedGrade.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownSelectedGrade.Value = new decimal(new int[] {
            25,
            0,
            0,
            65536});
            this.numericUpDownSelectedGrade.ValueChanged += new System.EventHandler(this.numericUpDownSelectedGrade_ValueChanged);
            // ConfigCodeSpecDialog
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(635, 410);
            this.Controls.Add(this.panelCompareADB);
            this.Controls.Add(this.panelCompareCodeContent);
            this.Controls.Add(this.panelDetailSpec);
            this.Controls.Add(this.panelCalculateDetails);
            this.Controls.Add(this.treeViewParameters);
            this.Controls.Add(this.panelGeneralSpec);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(641, 438);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(641, 438);
            this.Name = "ConfigCodeSpecDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure barcode specification";
            this.Load += new System.EventHandler(this.ConfigCodeSpecDialog_Load);
            this.panelGeneralSpec.ResumeLayout(false);
            this.panelDetailSpec.ResumeLayout(false);
            this.panelDetailSpec.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMin)).EndInit();
            this.panelCompareCodeContent.ResumeLayout(false);
            this.panelCompareCodeContent.PerformLayout();
            this.panelCalculateDetails.ResumeLayout(false);
            this.panelCalculateDetails.PerformLayout();
            this.panelCompareADB.ResumeLayout(false);
            this.panelCompareADB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelectedGrade)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
