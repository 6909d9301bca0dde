/*
 * Lets the user edit per-parameter verification tolerances held in the shared XML configuration. A
 * tree lists the CONFIGCODESPEC elements and their children that carry an ACTION attribute, and
 * the panels beside it show one parameter's action, tolerance mode and min/max limits, plus the
 * detail rounding settings. BeforeSelect writes the parameter shown so far back to XML,
 * AfterSelect loads the new one into the controls, and Validated flushes the last one together
 * with RELATIV, ROUNDING and MILPRECISION. XML limits are scaled numbers; GetParameterValueBase
 * gives the divisor to the shown value, and in mil mode length parameters are also converted to
 * and from micrometres. Controls share state through their Tag properties, and
 * _ignoreSetNumberValue silences the value handlers while code sets values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using System.Xml;
using System.Xml.XPath;

using Verifier.Device;
using Verifier.SymbolResult;

using Localization = Ixberel.IO.Localization;

namespace Verifier.Device
{
	internal partial class ConfigEvaluationDetailedControl : ConfigEvaluationControl
	{
		/// <summary>
		/// Tree node whose values the detail panel currently shows and has not yet written back. It
		/// is null until the first AfterSelect and again after Validated, which forces the next
		/// selection to reload.
		/// </summary>
		TreeNode _oldTreeNode;
		/// <summary>
		/// True when CONFIGCODESPEC/CONTRAST has an RS child. This decides whether CONTRAST is
		/// listed and how the IXRORIO_SC/IXRORIO_EC actions are stored.
		/// </summary>
		bool _isNewVersionRsRb;
		/// <summary>
		/// True when USESYMBOLOGYMODSIZEACTION is above zero. The tree then leaves out RATIO,
		/// ZMODULE and the QUIETZONELEFT, QUIETZONERIGHT and MODULESIZE children.
		/// </summary>
		bool _isIndividualSetting;
		/// <summary>
		/// True when lengths are shown in mils rather than micrometres. Load sets it, and
		/// ReloadMetricalParameterConfigure refreshes it.
		/// </summary>
		bool _isUnitSelectionMil;
		/// <summary>
		/// Set while code assigns NumericUpDown values, so the ValueChanged handlers neither
		/// recompute the Tags nor push the other box's value.
		/// </summary>
		bool _ignoreSetNumberValue;

		public ConfigEvaluationDetailedControl()
		{
			InitializeComponent();

			_oldTreeNode = null;
			_isIndividualSetting = false;
		}

		void ConfigEvaluationDetailedControl_Load( object sender, EventArgs e )
		{
			//Boolean
			_isNewVersionRsRb = false;

			// Stays 0 when the attribute is missing or not numeric, because the exception is
			// swallowed and _isIndividualSetting keeps its earlier value.
			int nUseSymbologyModsizeAction = 0;
			try
			{
				nUseSymbologyModsizeAction = int.Parse( Config.DocumentElement.SelectSingleNode("CONFIGVERIFY/GENERAL").Attributes["USESYMBOLOGYMODSIZEACTION"].Value );
				_isIndividualSetting = nUseSymbologyModsizeAction > 0;
			}
			catch {}

			//----------------------------------------------------------
			//資源配置が新バージョンのものか確認してフラグをセット
			//----------------------------------------------------------
			XmlNode configCodeSpec = null;
			try
			{
				// Any missing element in this chain throws and is ignored, which leaves the old
				// layout selected.
				configCodeSpec = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC");
				if ( configCodeSpec["CONTRAST"]["RS"] != null )
				{
				      _isNewVersionRsRb  = true;
				}
			}
			catch {}

			// The action list is rebuilt in the order ON, Display, Off. SetDetailSpecFromGUIToXML
			// relies on these indices, and SetDetailSpecFromXMLToGUI later removes and reinserts
			// ON and Off per parameter.
			comboBoxAction.Items.Clear();

			//Strings
			String str = "ON";
			Localization.Localizator.Translate( "SymbolResult.Text.ConfigParameterOn", ref str );
			comboBoxAction.Items.Add( str );

			str = "Display";
			Localization.Localizator.Translate( "SymbolResult.Text.ConfigParameterDisplay", ref str );
			comboBoxAction.Items.Add( str );

			str = "Off";
			Localization.Localizator.Translate( "SymbolResult.Text.ConfigParameterOff", ref str );
			comboBoxAction.Items.Add( str );

			// Index 0 is Norm and index 1 is User specification. The tolerance handler and the
			// MASK writer both test for index 1.
			comboBoxTolerance.Items.Clear();

			str = "Norm";
			Localization.Localizator.Translate( "SymbolResult.Text.Norm", ref str );
			comboBoxTolerance.Items.Add( str );
			comboBoxTolerance.Text = str;

			str = "User specification";
			Localization.Localizator.Translate( "SymbolResult.Text.UserSpecification", ref str );
			comboBoxTolerance.Items.Add( str );

			try
			{
				// DETAIL/UNIT above zero selects mils. A missing node or attribute falls back to
				// micrometres.
				int nUnitMil = int.Parse(Config.DocumentElement["CONFIGVERIFY"]["DETAIL"].Attributes["UNIT"].Value);
				_isUnitSelectionMil = 0 < nUnitMil ? true : false;
			}
			catch
			{
				//value is not existed
				_isUnitSelectionMil = false;
			}
		}

		/// <summary>
		/// Runs on every visibility change, both show and hide, and rebuilds the whole tree from
		/// the XML each time.
		/// </summary>
		void ConfigEvaluationDetailedControl_VisibleChanged( object sender, EventArgs e )
		{
			if ( Config == null )
			{
				return;
			}
			XmlNode configCodeSpec = null;

			bool is2D = DeviceType.is2DDevice( _devType );
			
			try
			{
				// Nodes are cleared, but _oldTreeNode is kept. On the first new selection,
				// BeforeSelect can still write the pending parameter back using its tag path.
				treeViewParameters.Nodes.Clear();

				configCodeSpec = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC");
				if ( null != configCodeSpec )
				{
					foreach ( XmlNode node1 in configCodeSpec.ChildNodes )
					{
						try
						{
							if ( "CODEWORDPRINTQUALITY" == node1.Name )
							{
								continue;
							}
							if ( "NOMINAL" == node1.Name )
							{
								continue;
							}
							if ( "PARAMETER2D" == node1.Name )
							{
								continue;
							}
							if ( "MODULEPIXEL" == node1.Name )
							{
								continue;
							}

							// With individual symbology settings, RATIO and ZMODULE are not edited
							// here.
							if ( _isIndividualSetting )
							{
								if ( ( "RATIO" == node1.Name ) || ( "ZMODULE" == node1.Name ) )
								{
									continue;
								}
							}
							// CODEHEIGHT is listed only for 2D devices.
							if ( "CODEHEIGHT" == node1.Name )
							{
								if ( !is2D )
								{
									continue;
								}
							}
							// In the old layout the CONTRAST group is left out entirely.
							if ( !_isNewVersionRsRb )
							{
								if ( "CONTRAST" == node1.Name )
								{
									continue;
								}
							}
							
							if ( null != node1 )
							{
								string parameterName = node1.Name;

								// The label is localized, but the Tag keeps the raw element name,
								// so it can be used directly as an XPath under CONFIGCODESPEC. A
								// name without a case in GetParameterName is shown unchanged.
								GetParameterName( ref parameterName );

								TreeNode tn = new TreeNode( parameterName );
								tn.Tag = node1.Name;

								foreach ( XmlNode node2 in node1.ChildNodes )
								{
									try
									{
										// This tests the parent's name, so CONTENT and NOMCONTENT
										// always appear as leaves without children.
										if ( "CONTENT" == node1.Name || "NOMCONTENT" == node1.Name )
										{
											continue;
										}
										if ( _isNewVersionRsRb )
										{
											// In the new layout IXRORIO_SC and IXRORIO_EC are edited as a
											// whole, without their RB/RS children.
											if ( ("IXRORIO_SC" == node1.Name) || ("IXRORIO_EC" == node1.Name) )
											{
												continue;
											}
										}
										if ( _isIndividualSetting )
										{
											if ( ("QUIETZONELEFT" == node2.Name) || ("QUIETZONERIGHT" == node2.Name) || ("MODULESIZE" == node2.Name) )
											{
												continue;
											}
										}

										// Only children with an ACTION attribute become tree
										// entries. Their Tag is the "PARENT/CHILD" path, for
										// example "CONTRAST/RS", which the other methods match
										// against.
										if ( null != node2.Attributes["ACTION"] )
										{
											parameterName = node1.Name + "/" + node2.Name;

											GetParameterName( ref parameterName );

											TreeNode tnChild = new TreeNode( parameterName );
											tnChild.Tag = node1.Name + "/" + node2.Name;
											tn.Nodes.Add( tnChild );
										}
									}
									catch ( Exception )
									{
									}
								}

								// A group is added even when none of its children qualify.
								treeViewParameters.Nodes.Add( tn );
							}
						}
						catch ( Exception )
						{
						}
					}
				}

				// Selecting the first node raises BeforeSelect and AfterSelect, which loads that
				// parameter into the detail panel.
				if ( ( 0 < treeViewParameters.Nodes.Count ) )
				{
					treeViewParameters.SelectedNode = treeViewParameters.Nodes[0];
				}
			}
			catch ( Exception )
			{
			}
			XmlNode configDetail = null;
			try
			{
				configDetail = Config.DocumentElement["CONFIGVERIFY"]["DETAIL"];
			}
			catch {}
			// Defaults to 2 decimal places when MILPRECISION is missing. The rounding list below
			// then preselects "0.01" in mil mode.
			int accuracy = 2;	//for mils calc
			if ( null != configDetail )
			{
				//if relative values
				try
				{
					// Setting Checked can raise checkDetailsRelative_CheckedChanged, which resets
					// the rounding list to device defaults. The block below runs afterwards and
					// overrides that with the stored ROUNDING.
					checkDetailsRelative.Checked = configDetail.Attributes["RELATIV"].Value == "0" ? false : true;
				}
				catch {}

				//Mil Accuracy
				try
				{
					accuracy = int.Parse( configDetail.Attributes["MILPRECISION"].Value );
				}
				catch{}

				if ( checkDetailsRelative.Checked )
				{
					labelUnit.Text = "%";
				}
				else if (_isUnitSelectionMil == false)
				{
					labelUnit.Text = ResultNode.MicrometerShort;
				}
				else
				{
					labelUnit.Text = ResultNode.MilSymbol;
				}
			}

			// Any value other than "0" counts as relative. A missing attribute leaves the box as
			// it was.
			if ( null != configDetail )
			{
				try
				{
					string roundedValue = configDetail.Attributes["ROUNDING"].Value;
				
					// Relative mode shows ROUNDING as stored, for example "5".
					if ( checkDetailsRelative.Checked )
					{
						comboBoxRounded.Items.Clear();
						comboBoxRounded.Items.Add( "1" );
						comboBoxRounded.Items.Add( "5" );
						comboBoxRounded.Text = roundedValue;
					}
					else
					{
						comboBoxRounded.Items.Clear();
						// Mil mode shows MILPRECISION rather than ROUNDING. An accuracy of 2
						// preselects "0.01"; any other value preselects "0.1".
						if (_isUnitSelectionMil == true)
						{
							float rminMaxDigit = 0.1f;
							string posMinFormat = rminMaxDigit.ToString();
							comboBoxRounded.Items.Add( posMinFormat );

							rminMaxDigit = 0.01f;
							string posMaxFormat = rminMaxDigit.ToString();
							comboBoxRounded.Items.Add( posMaxFormat );

							string configParse = (2 == accuracy ? posMaxFormat : posMinFormat);
							comboBoxRounded.Text = configParse;
						}
						else
						{
							comboBoxRounded.Items.Add( "1" );
							comboBoxRounded.Items.Add( "5" );

							// Micrometre mode stores ROUNDING scaled by 1000, so "5000" shows as
							// 5. A result of 0, such as from "500", leaves the current selection.
							int rv = int.Parse( roundedValue ) / 1000;
							if ( 0 < rv )
							{
								comboBoxRounded.Text = rv.ToString();
							}
						}
					}

				}
				catch {}
			}
		}

		/// <summary>
		/// Flushes the pending parameter first, then the global detail attributes. Clearing
		/// _oldTreeNode at the end makes the next AfterSelect reload even the same node.
		/// </summary>
		void ConfigEvaluationDetailedControl_Validated( object sender, EventArgs e )
		{
			XmlNode configDetail = null;

			if ( null != _oldTreeNode )
			{
				if ( _oldTreeNode.Tag is string )
				{
					SetDetailSpecFromGUIToXML( _oldTreeNode.Tag as string );
				}
			}

			try
			{
				configDetail = Config.DocumentElement["CONFIGVERIFY"]["DETAIL"];
			}
			catch {}
			if ( null != configDetail )
			{
				try
				{
					configDetail.Attributes["RELATIV"].Value = checkDetailsRelative.Checked ? "1" : "0";
				}
				catch ( Exception )
				{
				}

				try
				{
					// An empty selection writes nothing. Each branch reverses the read in
					// VisibleChanged: relative mode writes the text as is, micrometre mode writes
					// "5" as "5000", and mil mode writes MILPRECISION "1" for "0.1" and "2"
					// otherwise.
					if ( string.Empty != comboBoxRounded.Text )
					{
						if ( checkDetailsRelative.Checked )
						{
							configDetail.Attributes["ROUNDING"].Value = comboBoxRounded.Text;
						}
						else
						{
							if (_isUnitSelectionMil == false)
							{
								configDetail.Attributes["ROUNDING"].Value = (int.Parse( comboBoxRounded.Text ) * 1000).ToString();
							}
							else
							{
								//Round off mode.
								float roundMode = float.Parse( comboBoxRounded.Text );
								configDetail.Attributes["MILPRECISION"].Value = (0.1f == roundMode) ? "1" : "2"; 
							}
						}
					}
				}
				catch ( Exception )
				{
				}
			}

			_oldTreeNode = null;
		}

		/// <summary>
		/// Runs while the old values are still in the controls, so the previous parameter is saved
		/// before AfterSelect overwrites them. Nodes without a string tag are ignored.
		/// </summary>
		void treeViewParameters_BeforeSelect( object sender, TreeViewCancelEventArgs e )
		{
			string parameterNode = e.Node.Tag as string;
			if ( string.IsNullOrEmpty( parameterNode ) )
			{
				return;
			}

			if ( null != _oldTreeNode )
			{
				if ( _oldTreeNode.Tag != e.Node.Tag )
				{
					SetDetailSpecFromGUIToXML( _oldTreeNode.Tag as string );
				}
			}
		}

		void treeViewParameters_AfterSelect( object sender, TreeViewEventArgs e )
		{
			string parameterNode = e.Node.Tag as string;
			if ( string.IsNullOrEmpty( parameterNode ) )
			{
				return;
			}

			// The rounding panel is shown only for these four parameters, whose limits are
			// lengths.
			if ( "BAR" == parameterNode || "SPACE" == parameterNode || "EVALUE" == parameterNode || "PVALUE" == parameterNode )
			{
				panelCalculateDetails.Visible = true;
			}
			else
			{
				panelCalculateDetails.Visible = false;
			}

			// Reselecting the node already shown does not reload it, so unsaved edits survive.
			if ( ( null == _oldTreeNode ) || _oldTreeNode.Tag != e.Node.Tag )
			{
				if ( null != e.Node.Parent )
				{
					labelParameterName.Text = e.Node.Parent.Text + " -> " + e.Node.Text;
				}
				else
				{
					labelParameterName.Text = e.Node.Text;
				}
				
				// Must come before _oldTreeNode is updated, because the load reads the parameter
				// path rather than the node.
				SetDetailSpecFromXMLToGUI( parameterNode );

				_oldTreeNode = e.Node;
			}
		}

		/// <summary>
		/// Looks the index up by text, because the list contents are rebuilt from localized
		/// strings.
		/// </summary>
		void comboBoxTolerance_SelectedIndexChanged( object sender, EventArgs e )
		{
			int index = comboBoxTolerance.Items.IndexOf( comboBoxTolerance.Text );
			if ( 1 == index )// User selecition
			{
				checkBoxUserMin.Enabled = true;
				checkBoxUserMax.Enabled = true;
				return;
			}
			// Clearing the boxes raises their CheckedChanged handlers, which disable the numeric
			// boxes and select Norm (index 0).
			checkBoxUserMin.Checked = false;
			checkBoxUserMax.Checked = false;
			checkBoxUserMin.Enabled = false;
			checkBoxUserMax.Enabled = false;
		}

		/// <summary>
		/// Unchecking both user limits falls back to Norm.
		/// </summary>
		void checkBoxUserMin_CheckedChanged( object sender, EventArgs e )
		{
			numericUpDownMin.Enabled = checkBoxUserMin.Checked;

			if ( !checkBoxUserMin.Checked && !checkBoxUserMax.Checked )
				comboBoxTolerance.SelectedIndex = 0;
		}

		/// <summary>
		/// Keeps min ≤ max: with min 30 and max 20, max is raised to 30. That raises max's
		/// ValueChanged, which updates max's Tag as well.
		/// </summary>
		void numericUpDownMin_ValueChanged( object sender, EventArgs e )
		{
			if ( _ignoreSetNumberValue )
				return;

			if ( ( numericUpDownMax.Enabled ) && ( numericUpDownMin.Value > numericUpDownMax.Value ) )
			{
				numericUpDownMax.Value = numericUpDownMin.Value;
			}

			// The current parameter path comes from panelDetailSpec.Tag, which
			// SetDetailSpecFromXMLToGUI sets.
			string parameterNode = ( string )panelDetailSpec.Tag;

			int base1 = GetParameterValueBase( parameterNode );
			decimal value = numericUpDownMin.Value;

			bool isMil = false;
			try
			{
				// "HASMIL" is set by GetParameterUnit only for length parameters. A null Tag
				// throws here and leaves isMil false.
				string tagData = ( string )labelUnitMax.Tag;
				isMil = ( 0 == tagData.CompareTo( "HASMIL" ) );
			}
			catch
			{
				// tag is null
			}

			if ( ( isMil ) && ( true == _isUnitSelectionMil ) )
			{
				value = (decimal)BasicFunctions.MilToMicrometer( (float)value );
			}

			// The Tag holds the value in XML units. For BAR (base 1000) in micrometre mode, 25
			// becomes 25000, and CheckMericalParametersMil converts back from that.
			value *= base1;

			numericUpDownMin.Tag = value;
		}

		void checkBoxUserMax_CheckedChanged( object sender, EventArgs e )
		{
			numericUpDownMax.Enabled = checkBoxUserMax.Checked;

			if ( !checkBoxUserMin.Checked && !checkBoxUserMax.Checked )
				comboBoxTolerance.SelectedIndex = 0;
		}

		/// <summary>
		/// Mirrors numericUpDownMin_ValueChanged. Here the min box is lowered to max when it is
		/// enabled and above max.
		/// </summary>
		void numericUpDownMax_ValueChanged( object sender, EventArgs e )
		{
			if ( _ignoreSetNumberValue )
				return;

			if ( ( numericUpDownMin.Enabled ) && ( numericUpDownMin.Value > numericUpDownMax.Value ) )
			{
				numericUpDownMin.Value = numericUpDownMax.Value;
			}

			string parameterNode = ( string )panelDetailSpec.Tag;

			int base1 = GetParameterValueBase( parameterNode );
			decimal value = numericUpDownMax.Value;

			bool isMil = false;
			try
			{
				string str = ( string )labelUnitMax.Tag;
				isMil = ( 0 == str.CompareTo( "HASMIL" ) );
			}
			catch
			{
			}

			if ( isMil && _isUnitSelectionMil )
			{
				value = (decimal)BasicFunctions.MilToMicrometer( ( float )value );
			}

			value *= base1;

			numericUpDownMax.Tag = value;
		}

		/// <summary>
		/// Resets the rounding list and unit label to defaults whenever the relative flag changes.
		/// The four listed device types default to the finer step ("1", or "0.1" in mil mode);
		/// others default to "5" or "0.01".
		/// </summary>
		void checkDetailsRelative_CheckedChanged( object sender, EventArgs e )
		{
			bool supportDevice = (_devType == DeviceTypes.NbaMorpheusUpcA)
								|| (_devType == DeviceTypes.NbaMorpheusUpcE)
								|| (_devType == DeviceTypes.NbaMorpheusPlusUpcA)
								|| (_devType == DeviceTypes.NbaMorpheusPlusUpcE);

			if ( checkDetailsRelative.Checked )
			{
				labelUnit.Text = "%";

				comboBoxRounded.Items.Clear();
				comboBoxRounded.Items.Add( "1" );
				comboBoxRounded.Items.Add( "5" );
				comboBoxRounded.Text = supportDevice ? "1" : "5";
			}
			else
			{
				comboBoxRounded.Items.Clear();
				if (false == _isUnitSelectionMil)
				{
					labelUnit.Text = ResultNode.MicrometerShort;

					comboBoxRounded.Items.Add( "1" );
					comboBoxRounded.Items.Add( "5" );
					comboBoxRounded.Text = supportDevice ? "1" : "5";
				}
				else
				{
					labelUnit.Text = ResultNode.MilSymbol;

					float rminMaxDigit = 0.1f;
					string posFormat = rminMaxDigit.ToString();
					comboBoxRounded.Items.Add( posFormat );

					rminMaxDigit = 0.01f;
					string posMaxFormat = rminMaxDigit.ToString();
					comboBoxRounded.Items.Add( posMaxFormat );
				
					comboBoxRounded.Text = (supportDevice ? posFormat : posMaxFormat );
				}
			}
		}
		public void ReloadMetricalParameterConfigure()
		{
			_isUnitSelectionMil = IsMilSelected;

			// The pending parameter is shown again in the current unit, as BeforeSelect writes it
			// back in that unit. Without one, "CONTRAST" is a group node, so the detail panel ends
			// up hidden.
			SetDetailSpecFromXMLToGUI( null != _oldTreeNode ? _oldTreeNode.Tag as string : "CONTRAST" );
		}

		/// <summary>
		/// Loads one parameter's action, tolerance mode and limits from CONFIGCODESPEC into the
		/// panel. It also stores the path in panelDetailSpec.Tag and comboBoxAction.Tag, which the
		/// value handlers and CheckMericalParametersMil read later.
		/// </summary>
		void SetDetailSpecFromXMLToGUI( string parametername )
		{
			panelDetailSpec.Visible = true;

			// Also sets labelUnitMax.Tag (cleared or "HASMIL") and the unit label visibility. The
			// mil checks in this class read that Tag afterwards.
			string unit = GetParameterUnit( parametername );

			panelDetailSpec.Tag = parametername;

			labelUnitMax.Text = unit;
			labelUnitMin.Text = unit;

			int minvalue = -3000;
			int maxvalue = 3000;
			int valuebase = 1;

			//Localization: "ON", "Off"
			string on = Localization.Localizator.Translate( "SymbolResult.Text.ConfigParameterOn", "ON" );
			string off = Localization.Localizator.Translate( "SymbolResult.Text.ConfigParameterOff", "Off" );

			//非表示の項目は"ON"をコンボから削除
			if ( parametername.CompareTo( "CONTRAST/RS" ) == 0
				|| parametername.CompareTo( "CONTRAST/RB" ) == 0
				|| parametername.CompareTo( "CONTRAST/RMIN" ) == 0
				|| parametername.CompareTo( "CONTRAST/RMAX" ) == 0
				|| parametername.CompareTo( "CODEHEIGHT" ) == 0 )
			{
				// With ON removed, index 0 becomes Display. SetDetailSpecFromGUIToXML adds 1 back
				// for exactly these parameters.
				if ( comboBoxAction.Items.Contains( on ) == true )
				{
					//"ON"を削除する
					comboBoxAction.Items.Remove( on );
				}
			}
			else
			{
				if ( comboBoxAction.Items.Contains( on ) == false )
				{
					//先頭に"ON"を追加する
					comboBoxAction.Items.Insert( 0, on );
				}
			}

			// The quiet zones drop Off, so only ON and Display remain.
			comboBoxAction.Tag = parametername;

			if ( ( parametername.CompareTo( "DECODE/QUIETZONELEFT" ) == 0 ) || ( parametername.CompareTo( "DECODE/QUIETZONERIGHT" ) == 0 ) )
			{
				if ( comboBoxAction.Items.Contains( off ) == true )
				{
					comboBoxAction.Items.Remove( off );
				}
			}
			else
			{
				if ( comboBoxAction.Items.Contains( off ) == false )
				{
					comboBoxAction.Items.Add( off );
				}
			}

			XmlNode detailSpec = Config.DocumentElement.SelectSingleNode( "CONFIGCODESPEC/" + parametername );

			// The action box stays disabled when the element or its ACTION attribute is missing.
			comboBoxAction.Enabled = false;
			try
			{
				if ( null != detailSpec )
				{
					string str = detailSpec.Attributes["ACTION"].Value;
					comboBoxAction.SelectedItem = GetActionFromXml( str );

					comboBoxAction.Enabled = true;
				}
			}
			catch ( Exception )
			{
			}

			comboBoxTolerance.Enabled = false;

			numericUpDownMax.Enabled = false;
			numericUpDownMin.Enabled = false;

			// The check digit is view only: its action is locked, and its tolerance and limit
			// controls were disabled just above.
			if ( 0 == parametername.CompareTo( "DECODE/CHECKDIGIT" ) )
			{
				comboBoxAction.Enabled = false;
				return;
			}
			// DECODE and CONTRAST are group nodes with no limits of their own, so the panel is
			// hidden.
			if ( 0 == parametername.CompareTo( "DECODE" ) || 0 == parametername.CompareTo( "CONTRAST" ) )
			{
				panelDetailSpec.Visible = false;
				return;
			}

			try
			{
				if ( null != detailSpec )
				{
					comboBoxTolerance.Enabled = true;

					valuebase = GetParameterValueBase( parametername );

					// The range is set before the values, because a NumericUpDown rejects a Value
					// outside Minimum..Maximum.
					SetParameterRange( ref minvalue, ref maxvalue, parametername );
					numericUpDownMax.Minimum = minvalue;
					numericUpDownMax.Maximum = maxvalue;
					numericUpDownMin.Minimum = minvalue;
					numericUpDownMin.Maximum = maxvalue;

					if ( 0 == parametername.CompareTo( "RATIO" ) || 0 == parametername.CompareTo( "MODULEPIXEL" )
								|| 0 == parametername.CompareTo( "MAGFAC" ) || 0 == parametername.CompareTo( "CPI" ) )
					{
						numericUpDownMax.DecimalPlaces = 2;
						numericUpDownMax.Increment = Convert.ToDecimal( 0.01f );
						numericUpDownMin.DecimalPlaces = 2;
						numericUpDownMin.Increment = Convert.ToDecimal( 0.01f );
					}
					else
					{
						numericUpDownMax.DecimalPlaces = 0;
						numericUpDownMax.Increment = 1;
						numericUpDownMin.DecimalPlaces = 0;
						numericUpDownMin.Increment = 1;
					}

					_ignoreSetNumberValue = true;
					// The Tag gets the raw XML value and the box gets it divided by the base. For
					// example, MOD (base 100) with ERRMAX "5000" shows 50, and CONTRAST/RS (base
					// 2) with "100" shows 50.
					decimal value = decimal.Parse( detailSpec.Attributes["ERRMAX"].Value, ResultNode.Culture );
					numericUpDownMax.Tag = value;
					value /= valuebase;
					numericUpDownMax.Value = value;

					value = decimal.Parse( detailSpec.Attributes["ERRMIN"].Value, ResultNode.Culture );
					numericUpDownMin.Tag = value;
					value /= valuebase;
					numericUpDownMin.Value = value;
					_ignoreSetNumberValue = false;

					// MASK is stored as the integer value of ToleranceStati flags. Only the user
					// flags select User specification here.
					ToleranceStati mask = ToleranceStatus.Parse( detailSpec.Attributes["MASK"].Value );
					if ( ToleranceStatus.Intersect( mask, ToleranceStati.EMaskUser ) )
					{
						// The previous parameter's boxes are cleared first, before the selection,
						// since clearing both falls back to Norm.
						checkBoxUserMax.Checked = false;
						checkBoxUserMin.Checked = false;
						string strUser = "User specification";
						Localization.Localizator.Translate( "SymbolResult.Text.UserSpecification", ref strUser );
						comboBoxTolerance.SelectedItem = strUser;

						if ( ToleranceStatus.Contains( mask, ToleranceStati.EUserErrMax ) )
							checkBoxUserMax.Checked = true;

						if ( ToleranceStatus.Contains( mask, ToleranceStati.EUserErrMin ) )
							checkBoxUserMin.Checked = true;

						numericUpDownMin.Enabled = checkBoxUserMin.Checked;
						numericUpDownMax.Enabled = checkBoxUserMax.Checked;
					}
					else
					{
						string strNorm = "Norm";
						Localization.Localizator.Translate( "SymbolResult.Text.Norm", ref strNorm );
						comboBoxTolerance.SelectedItem = strNorm;

						numericUpDownMin.Enabled = false;
						numericUpDownMax.Enabled = false;
					}
					// For length parameters this replaces the range and values just set, using the
					// Tags, with micrometre or mil units.
					CheckMericalParametersMil(parametername);
				}
			}
			catch ( Exception )
			{
			}
		}

		/// <summary>
		/// Writes the controls back to the element at CONFIGCODESPEC/parametername. It assumes the
		/// controls still show that parameter, since the unit Tag and values are read from them.
		/// Missing elements or attributes are skipped silently.
		/// </summary>
		void SetDetailSpecFromGUIToXML( string parametername )
		{
			XmlNode detailSpec = null;
			int valuebase = 1;

			try
			{
				detailSpec = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/" + parametername);
			}
			catch {}
			try
			{
				if ( null != detailSpec )
				{
					if ( (0 == parametername.CompareTo("IXRORIO_SC")) || (0 == parametername.CompareTo("IXRORIO_EC")) ||
						(0 == parametername.CompareTo("IXRORIO_SC/RB")) || (0 == parametername.CompareTo("IXRORIO_EC/RB")) ||
						(0 == parametername.CompareTo("IXRORIO_SC/RS")) || (0 == parametername.CompareTo("IXRORIO_EC/RS")) )
					{
						// In the older layout the IXRORIO group and its RB/RS children share one
						// action, which CheckConsistent writes to all three.
						if ( false == _isNewVersionRsRb )
						{
							CheckConsistent(parametername);
						}
						else
						{
							// In the new layout the IXRORIO entries are stored individually, like
							// any other parameter.
							detailSpec.Attributes["ACTION"].Value = SetActionToXml(comboBoxAction.SelectedIndex);
						}
					}
					else if ( (0 == parametername.CompareTo("CONTRAST/RMAX")) || (0 == parametername.CompareTo("CONTRAST/RMIN")) ||
						(0 == parametername.CompareTo("CONTRAST/RS")) || (0 == parametername.CompareTo("CONTRAST/RB")) ||
						(0 == parametername.CompareTo("CODEHEIGHT")) )
					{
						// These parameters have no ON entry, so index 0 means Display and is
						// stored as 1. With no selection (-1), the value stays 1.
						int config = 1; // set ON
						if ( 0 <= comboBoxAction.SelectedIndex )
						{
							config = comboBoxAction.SelectedIndex + 1; // skip 0
						}
						detailSpec.Attributes["ACTION"].Value = SetActionToXml(config);
					}
					else
					{
						int config = comboBoxAction.SelectedIndex;
						// Choosing index 0 for one of these four runs CheckConsistent, which
						// updates the other three before this element's own ACTION is written.
						if ( 0 == config && ( 0 == parametername.CompareTo("ZMODULE") || 0 == parametername.CompareTo("SIZE") || 0 == parametername.CompareTo("MAGFAC") || 0 == parametername.CompareTo("CPI") ) )
						{
							CheckConsistent(parametername);
						}
						detailSpec.Attributes["ACTION"].Value = SetActionToXml(config);
					}
				}
			}
			catch ( Exception )
			{
			}

			try
			{
				if ( null != detailSpec )
				{
					valuebase = GetParameterValueBase( parametername );

					decimal value = numericUpDownMax.Value;
					//for Mil
					bool isMil = false;
					string strTag;
					try
					{
						strTag = ( string )labelUnitMax.Tag;
						isMil = ( 0 == strTag.CompareTo( "HASMIL" ) );
					}
					catch
					{
					}
					bool setDecode = false;
					// Mil mode converts the shown value to micrometres and applies the base, then
					// keeps three decimals with ResultNode.Culture, the same culture used for
					// reading.
					if ( ( isMil ) && ( _isUnitSelectionMil ) )
					{
						value = (decimal)BasicFunctions.MilToMicrometer( ( float )value );
						value *= valuebase;
						detailSpec.Attributes["ERRMAX"].Value = value.ToString( "F3", ResultNode.Culture );
						setDecode = true;
					}
					if ( !setDecode )
					{
						// Micrometre mode truncates to an integer. For MAGFAC (base 1000), 1.25 is
						// written as "1250".
						value *= valuebase;
						detailSpec.Attributes["ERRMAX"].Value = ( ( int )value ).ToString();
					}

					value = numericUpDownMin.Value;
					//for Mil
					setDecode = false;
					if ( ( isMil ) && ( _isUnitSelectionMil ) )
					{
						value = (decimal)BasicFunctions.MilToMicrometer( ( float )value );
						value *= valuebase;
						detailSpec.Attributes["ERRMIN"].Value = value.ToString( "F3", ResultNode.Culture );
						setDecode = true;
					}
					if ( !setDecode )
					{
						value *= valuebase;
						detailSpec.Attributes["ERRMIN"].Value = ( ( int )value ).ToString();
					}

					ToleranceStati mask = ToleranceStati.EEmpty;
					// User flags are written only when User specification is selected. Norm always
					// writes the empty mask, even if boxes are checked.
					if ( 1 == comboBoxTolerance.Items.IndexOf( comboBoxTolerance.Text ) )
					{
						if ( checkBoxUserMax.Checked )
							mask |= ToleranceStati.EUserErrMax;

						if ( checkBoxUserMin.Checked )
							mask |= ToleranceStati.EUserErrMin;
					}

					detailSpec.Attributes["MASK"].Value = ( ( int )mask ).ToString();
				}
			}
			catch ( Exception )
			{
			}
		}

		/// <summary>
		/// For an IXRORIO group or its RB/RS child, copies the selected action to the group and
		/// both children. Among ZMODULE, SIZE, MAGFAC and CPI, each one other than parametername
		/// whose ACTION is "127" is changed to "123". For IXRORIO names, all four are checked.
		/// </summary>
		void CheckConsistent( string parametername )
		{
			if ( ( 0 == parametername.CompareTo( "IXRORIO_SC" ) )
				|| ( 0 == parametername.CompareTo( "IXRORIO_SC/RB" ) )
				|| ( 0 == parametername.CompareTo( "IXRORIO_SC/RS" ) ) )
			{
				try
				{
					XmlNode detailSpec = Config.DocumentElement.SelectSingleNode( "CONFIGCODESPEC/IXRORIO_SC" );
					detailSpec.Attributes["ACTION"].Value = SetActionToXml( comboBoxAction.SelectedIndex );
					detailSpec["RB"].Attributes["ACTION"].Value = SetActionToXml( comboBoxAction.SelectedIndex );
					detailSpec["RS"].Attributes["ACTION"].Value = SetActionToXml( comboBoxAction.SelectedIndex );
				}
				catch ( Exception )
				{
				}
			}

			if ( ( 0 == parametername.CompareTo( "IXRORIO_EC" ) )
				|| ( 0 == parametername.CompareTo( "IXRORIO_EC/RB" ) )
				|| ( 0 == parametername.CompareTo( "IXRORIO_EC/RS" ) ) )
			{
				try
				{
					XmlNode detailSpec = Config.DocumentElement.SelectSingleNode( "CONFIGCODESPEC/IXRORIO_EC" );
					detailSpec.Attributes["ACTION"].Value = SetActionToXml( comboBoxAction.SelectedIndex );
					detailSpec["RB"].Attributes["ACTION"].Value = SetActionToXml( comboBoxAction.SelectedIndex );
					detailSpec["RS"].Attributes["ACTION"].Value = SetActionToXml( comboBoxAction.SelectedIndex );
				}
				catch ( Exception )
				{
				}
			}

			//--- ZMODULE Check begin ---
			if(0 != parametername.CompareTo("ZMODULE"))
			{
				try
				{
					XmlNode detailSpec = Config.DocumentElement.SelectSingleNode( "CONFIGCODESPEC/ZMODULE" );
					string str = detailSpec.Attributes["ACTION"].Value;
					if(0 == str.CompareTo(127.ToString()))
					{
						detailSpec.Attributes["ACTION"].Value = 123.ToString();
					}
				}
				catch{}
			}
			//--- ZMODULE Check end ---

			//--- SIZE Check begin ---
			if(0 != parametername.CompareTo("SIZE"))
			{
				try
				{
					XmlNode detailSpec = Config.DocumentElement.SelectSingleNode( "CONFIGCODESPEC/SIZE" );
					string str = detailSpec.Attributes["ACTION"].Value;
					if(0 == str.CompareTo(127.ToString()))
					{
						detailSpec.Attributes["ACTION"].Value = 123.ToString();
					}
				}
				catch{}
			}
			//--- SIZE Check end ---

			//--- MAGFAC Check begin ---
			if(0 != parametername.CompareTo("MAGFAC"))
			{
				try
				{
					XmlNode detailSpec = Config.DocumentElement.SelectSingleNode( "CONFIGCODESPEC/MAGFAC" );
					string str = detailSpec.Attributes["ACTION"].Value;
					if(0 == str.CompareTo(127.ToString()))
					{
						detailSpec.Attributes["ACTION"].Value = 123.ToString();
					}
				}
				catch{}
			}
			//--- MAGFAC Check end ---

			//--- CPI Check begin ---
			if(0 != parametername.CompareTo("CPI"))
			{
				try
				{
					XmlNode detailSpec = Config.DocumentElement.SelectSingleNode( "CONFIGCODESPEC/CPI" );
					string str = detailSpec.Attributes["ACTION"].Value;
					if(0 == str.CompareTo(127.ToString()))
					{
						detailSpec.Attributes["ACTION"].Value = 123.ToString();
					}
				}
				catch{}
			}
			//--- CPI Check end ---
		}

		/// <summary>
		/// Re-displays length parameters from their NumericUpDown Tags in the current unit. The
		/// range comes from SetParameterRange for comboBoxAction.Tag, with 0..3000 used only until
		/// that call.
		/// </summary>
		private void CheckMericalParametersMil( string parameterNode )
		{
			//Norm value
			int normValueMin = 0;
			int normValueMax = 3000;

			// Returns early when no parameter has been loaded yet.
			string strTag = ( string )comboBoxAction.Tag;
			if (strTag == null)
			{
				return;
			}
			SetParameterRange( ref normValueMin, ref normValueMax, strTag );

			try
			{
				switch ( parameterNode )
				{
					case "BAR":
					case "SPACE":
					case "EVALUE":
					case "PVALUE":
					case "MEANVALUE":
					case "DECODE/QUIETZONELEFT":
					case "DECODE/QUIETZONERIGHT":
					case "CODELENGTH":
					case "CODEHEIGHT":
					case "ZMODULE":
					case "ROWHEIGHT":
					case "PARAMETER2D/MODULESIZE":
					{
						_ignoreSetNumberValue = true;
						if ( true == _isUnitSelectionMil )
						{
							numericUpDownMin.DecimalPlaces = 2;
							numericUpDownMin.Increment = Convert.ToDecimal( 0.01f );
							// The Tag is in XML units. Dividing by 1000 twice gives millimetres
							// for MillimeterToMil; for example, 25000 gives 0.025. The bounds get
							// the same millimetre conversion.
							decimal calcValue = (decimal)numericUpDownMin.Tag / 1000;
							calcValue /= 1000;
							// Zeroing first, and setting the final value only after both bounds,
							// keeps each assignment inside the range being replaced.
							numericUpDownMin.Value = 0;
							
							float normValue = normValueMin / 1000.0f;
							numericUpDownMin.Minimum = (decimal)BasicFunctions.MillimeterToMil( normValue );
							normValue = normValueMax / 1000.0f;
							numericUpDownMin.Maximum = (decimal)BasicFunctions.MillimeterToMil( normValue );
							numericUpDownMin.Value = (decimal)BasicFunctions.MillimeterToMil( (float)calcValue );
							
							numericUpDownMax.DecimalPlaces = 2;
							numericUpDownMax.Increment = Convert.ToDecimal( 0.01f );
							calcValue = (decimal)numericUpDownMax.Tag / 1000;
							calcValue /= 1000;
							numericUpDownMax.Value = 0;
							normValue = normValueMin / 1000.0f;
							numericUpDownMax.Minimum = (decimal)BasicFunctions.MillimeterToMil( normValue );
							normValue = normValueMax / 1000.0f;
							numericUpDownMax.Maximum = (decimal)BasicFunctions.MillimeterToMil( normValue );
							numericUpDownMax.Value = (decimal)BasicFunctions.MillimeterToMil( (float)calcValue );
						}
						else
						{
							numericUpDownMax.DecimalPlaces = 0;
							numericUpDownMax.Increment = 1;
							numericUpDownMin.DecimalPlaces = 0;
							numericUpDownMin.Increment = 1;
							// In micrometre mode the range is used as is, for example -3000..3000
							// for BAR, and the Tag divided by 1000 is shown, so 25000 shows as 25.
							decimal calcValue = (decimal)numericUpDownMax.Tag / 1000;
							numericUpDownMax.Value = 0;
							numericUpDownMax.Minimum = normValueMin;
							numericUpDownMax.Maximum = normValueMax;
							numericUpDownMax.Value = calcValue;
							calcValue = (decimal)numericUpDownMin.Tag / 1000;
							numericUpDownMin.Value = 0;
							numericUpDownMin.Minimum = normValueMin;
							numericUpDownMin.Maximum = normValueMax;
							numericUpDownMin.Value = calcValue;
						}
						break;
					}
				}
				_ignoreSetNumberValue = false;
			}
			catch ( Exception err1 )
			{
				err1.ToString();
			}
		}

		/// <summary>
		/// Returns the unit text for a parameter path and, as a side effect, sets the unit label
		/// visibility. It marks labelUnitMax.Tag "HASMIL" only for length parameters, which the mil
		/// conversions check. Unknown paths hide the labels and return a single space.
		/// </summary>
		public string GetParameterUnit( string parameterNode )
		{
			// put nothing
			labelUnitMax.Tag = "";

			switch ( parameterNode )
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
				{
					labelUnitMax.Visible = true;
					labelUnitMin.Visible = true;
					return "%";
				}
				case "BAR":
				case "SPACE":
				case "EVALUE":
				case "PVALUE":
				case "MEANVALUE":
				case "DECODE/QUIETZONELEFT":
				case "DECODE/QUIETZONERIGHT":
				case "CODELENGTH":
				case "CODEHEIGHT":
				case "ZMODULE":
				case "ROWHEIGHT":
				case "PARAMETER2D/MODULESIZE":
				{
					labelUnitMax.Visible = true;
					labelUnitMin.Visible = true;

					labelUnitMax.Tag = "HASMIL";

					if ( _isUnitSelectionMil == true )
					{
						return ResultNode.MilSymbol;
					}

					return ResultNode.MicrometerShort;
				}
				case "PARAMETER2D/ANGLEOFDISTORTION":
				{
					labelUnitMax.Visible = true;
					labelUnitMin.Visible = true;
					return ResultNode.GradeSymbol;
				}
			}
			labelUnitMax.Visible = false;
			labelUnitMin.Visible = false;
			return " ";
		}

		/// <summary>
		/// Sets the allowed min/max for a parameter path, in displayed units. Percentages span
		/// 0..100, and any path without a case gets 0..3000.
		/// </summary>
		static public void SetParameterRange( ref int min, ref int max, string parameterNode )
		{
			switch ( parameterNode )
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
				case "IXRORIO_SC":
				case "IXRORIO_SC/RB":
				case "IXRORIO_SC/RS":
				case "IXRORIO_EC":
				case "IXRORIO_EC/RB":
				case "IXRORIO_EC/RS":
				case "CODEWORDYIELD":
				case "UECSTACKED":
				case "PARAMETER2D/CONTRASTUNIFORMITY":
				case "PARAMETER2D/DOTOFFSET":
				case "PARAMETER2D/DOTOVALITY":
				case "PARAMETER2D/DOTSIZE":
				{
					min = 0;
					max = 100;
					break;
				}
				case "DECODE/QUIETZONELEFT":
				case "DECODE/QUIETZONERIGHT":
				{
					min = 0;
					max = 100000;
					break;
				}
				case "PRINTGROWTH":
				case "BAR":
				case "SPACE":
				case "EVALUE":
				case "PVALUE":
				case "MEANVALUE":
				{
					min = -3000;
					max = 3000;
					break;
				}
				case "CODELENGTH":
				case "CODEHEIGHT":
				{
					min = 0;
					max = 300000;
					break;
				}
				case "RATIO":
				case "ROWHEIGHT":
				{
					min = 0;
					max = 50;
					break;
				}
				default:
				{
					min = 0;
					max = 3000;
					break;
				}
			}
		}

		/// <summary>
		/// Returns the divisor from the XML value to the shown value: 2 for the contrast values and
		/// SC/EC, 100 for RMIN and MOD, 1 for the listed percentages and 2D values, and 1000 for
		/// every other path. The value handlers and SetDetailSpecFromGUIToXML multiply by the same
		/// factor.
		/// </summary>
		static public int GetParameterValueBase( string parameterNode )
		{
			int nValue = 1;
			switch ( parameterNode )
			{
				case "CONTRAST/RMAX":
				case "CONTRAST/RMIN":
				case "CONTRAST/RS":
				case "CONTRAST/RB":
				case "CONTRAST/GLOBALTHRESHOLD":
				case "SC":
				case "EC":
				case "IXRORIO_SC/RB":
				case "IXRORIO_SC/RS":
				case "IXRORIO_EC/RB":
				case "IXRORIO_EC/RS":
				{
					nValue = 2;
					break;
				}
				case "DECODE/HUMANREADSIZE":
				case "DEFECT":
				case "DECODABILITY":
				case "PRINTGROWTH":
				case "IXRORIO_EC":
				case "IXRORIO_SC":
				case "CODEWORDYIELD":
				case "UECSTACKED":
				case "PARAMETER2D/ANGLEOFDISTORTION":
				case "PARAMETER2D/REFLECTANCEMARGIN":
				case "PARAMETER2D/CONTRASTUNIFORMITY":
				case "PARAMETER2D/DOTOFFSET":
				case "PARAMETER2D/DOTOVALITY":
				case "PARAMETER2D/DOTSIZE":
				case "PARAMETER2D/MODULESIZE":
				{
					nValue = 1;
					break;
				}
				case "RMIN":
				case "MOD":
				{
					nValue = 100;
					break;
				}
				default:
				{
					nValue = 1000;
					break;
				}
			}

			return nValue;
		}

		/// <summary>
		/// Replaces an element name or "PARENT/CHILD" path with its localized display text. Names
		/// without a case are left unchanged.
		/// </summary>
		static public void GetParameterName( ref string name )
		{
			string txt = "";
			switch (name)
			{
				case "CONTRAST":
				{	
					name = "Contrast";
					Localization.Localizator.Translate( "SymbolResult.Text.Contrast", ref name );
					break;
				}	
				case "CONTRAST/RS":
				{	
					txt = Localization.Localizator.Translate( "SymbolResult.Text.BrightValue", "Bright value" );
					name = txt + " (Rs)";
					break;
				}	
				case "CONTRAST/RB":
				{	
					txt = Localization.Localizator.Translate( "SymbolResult.Text.DarkValue", "Dark value" );
					name = txt + " (Rb)";
					break;
				}	
				case "CONTRAST/RMAX":
				{
					txt = Localization.Localizator.Translate( "SymbolResult.Text.BrightValue", "Bright value" );
					name = txt + " (Rmax)";
					break;
				}	
				case "CONTRAST/RMIN":
				{
					txt = Localization.Localizator.Translate( "SymbolResult.Text.DarkValue", "Dark value" );
					name = txt + " (Rmin)";
					break;
				}	
				case "CONTRAST/GLOBALTHRESHOLD":
				{
					name = "Global threshold";
					Localization.Localizator.Translate( "SymbolResult.Text.Threshold", ref name );
					break;
				}	
				case "DECODE":
				{
					name = "Decode";
					Localization.Localizator.Translate( "SymbolResult.Text.Decode", ref name );
					break;
				}	
				case "DECODE/HUMANREADSIZE":
				{
					name = "Humanread size";
					Localization.Localizator.Translate( "SymbolResult.Text.HumanreadSize", ref name );
					break;
				}	
				case "DECODE/QUIETZONELEFT":
				{
					name = "Quiet zone left";
					Localization.Localizator.Translate( "SymbolResult.Text.QuietZoneLeft", ref name );
					break;
				}	
				case "DECODE/QUIETZONERIGHT":
				{
					name = "Quiet zone right";
					Localization.Localizator.Translate( "SymbolResult.Text.QuietZoneRight", ref name );
					break;
				}	
				case "DECODE/CHECKDIGIT":
				{
					name = "Check digit";
					Localization.Localizator.Translate( "SymbolResult.Text.CheckDigit", ref name );
					break;
				}
				case "SC":
				{	
					name = "Symbol contrast";
					Localization.Localizator.Translate( "SymbolResult.Text.Symbolcontrast", ref name );
					break;
				}	
				case "EC":
				{
					name = "Edge contrast";
					Localization.Localizator.Translate( "SymbolResult.Text.Edgecontrast", ref name );
					break;
				}	
				case "MOD":
				{	
					name = "Modulation";
					Localization.Localizator.Translate( "SymbolResult.Text.Modulation", ref name );
					break;
				}
				case "RMIN":
				{	
					name = "Rmin / Rmax";
					Localization.Localizator.Translate( "SymbolResult.Text.RminRmax", ref name );
					break;
				}
				case "DEFECT":
				{
					name = "Defect";
					Localization.Localizator.Translate( "SymbolResult.Text.Defect", ref name );
					break;
				}	
				case "DECODABILITY":
				{	
					name = "Decodability";
					Localization.Localizator.Translate( "SymbolResult.Text.Decodability", ref name );
					break;
				}
				case "PRINTGROWTH":
				{	
					name = "Bar deviation";
					Localization.Localizator.Translate( "SymbolResult.Text.BarDeviation", ref name );
					break;
				}	
				case "CODELENGTH":
				{
					name = "Code length";
					Localization.Localizator.Translate( "SymbolResult.Text.CodeLength", ref name );
					break;
				}
				case "CODEHEIGHT":
				{	
					name = "Code height";
					Localization.Localizator.Translate( "SymbolResult.Text.CodeHeight", ref name );
					break;
				}	
				case "IXRORIO_SC":
				{	
					name = "IXRORIO(SC)";
					Localization.Localizator.Translate( "SymbolResult.Text.PCSSC", ref name );
					break;
				}	
				case "IXRORIO_SC/RB":
				case "IXRORIO_EC/RB":
				{	
					name = "Dark value";
					Localization.Localizator.Translate( "SymbolResult.Text.DarkValue", ref name );
					break;
				}	
				case "IXRORIO_SC/RS":
				case "IXRORIO_EC/RS":
				{	
					name = "Bright value";
					Localization.Localizator.Translate( "SymbolResult.Text.BrightValue", ref name );
					break;
				}
				case "IXRORIO_EC":
				{	
					name = "IXRORIO(ECMin)";
					Localization.Localizator.Translate( "SymbolResult.Text.PCSEC", ref name );
					break;
				}
				case "BAR":
				{	
					name = "Bar";
					Localization.Localizator.Translate( "SymbolResult.Text.Bar", ref name );
					break;
				}	
				case "SPACE":
				{
					name = "Space";
					Localization.Localizator.Translate( "SymbolResult.Text.Space", ref name );
					break;
				}	
				case "EVALUE":
				{	
					name = "E Value";
					Localization.Localizator.Translate( "SymbolResult.Text.EValue", ref name );
					break;
				}
				case "PVALUE":
				{	
					name = "P Value";
					Localization.Localizator.Translate( "SymbolResult.Text.PValue", ref name );
					break;
				}	
				case "MEANVALUE":
				{	
					name = "Average bar deviation";
					Localization.Localizator.Translate( "SymbolResult.Text.Mean", ref name );
					break;
				}
				case "ZMODULE":
				{	
					name = "Z Module";
					Localization.Localizator.Translate( "SymbolResult.Text.ZModule", ref name );
					break;
				}	
				case "SIZE":
				{	
					name = "Size";
					Localization.Localizator.Translate( "SymbolResult.Text.Size", ref name );
					break;
				}	
				case "MAGFAC":
				{	
					name = "Magnification factor";
					Localization.Localizator.Translate( "SymbolResult.Text.MagnificationFactor", ref name );
					break;
				}
				case "CPI":
				{	
					name = "CPI";
					Localization.Localizator.Translate( "SymbolResult.Text.CharsPerInch", ref name );
					break;
				}	
				case "RATIO":
				{	
					name = "Ratio";
					Localization.Localizator.Translate( "SymbolResult.Text.Ratio", ref name );
					break;
				}
				case "CODEWORDYIELD":
				{	
					name = "Codeword Yield";
					Localization.Localizator.Translate( "SymbolResult.Text.CodeWordYield", ref name );
					break;
				}
				case "UECSTACKED":
				{	
					name = "UEC";
					Localization.Localizator.Translate( "SymbolResult.Text.UEC", ref name );
					break;
				}	
				case "MODULEPIXEL":
				{
					name = "Module pixel";
					Localization.Localizator.Translate( "SymbolResult.Text.PixelOfModule", ref name );
					break;
				}	
				case "ROWHEIGHT":
				{	
					name = "Row Height";
					Localization.Localizator.Translate( "SymbolResult.Text.RowHeight", ref name );
					break;
				}	
				case "PARAMETER2D":
				{	
					name = "2D Parameter";
					Localization.Localizator.Translate( "SymbolResult.Text.Parameter2D", ref name );
					break;
				}
				case "PARAMETER2D/ANGLEOFDISTORTION":
				{	
					name = "Angle of distortion";
					Localization.Localizator.Translate( "SymbolResult.Text.AngleDistortion", ref name );
					break;
				}	
				case "PARAMETER2D/REFLECTANCEMARGIN":
				{
					name = "Reflectance Margin";
					Localization.Localizator.Translate( "SymbolResult.Text.ReflectanceMargin", ref name );
					break;
				}
				case "PARAMETER2D/CONTRASTUNIFORMITY":
				{	
					name = "ContrastUniformity";
					Localization.Localizator.Translate( "SymbolResult.Text.ContrastUniformity", ref name );
					break;
				}	
				case "PARAMETER2D/DOTOFFSET":
				{	
					name = "Dot center offset";
					Localization.Localizator.Translate( "SymbolResult.Text.DotOffset", ref name );
					break;
				}	
				case "PARAMETER2D/DOTOVALITY":
				{
					name = "Dot Ovality";
					Localization.Localizator.Translate( "SymbolResult.Text.DotOvality", ref name );
					break;
				}	
				case "PARAMETER2D/DOTSIZE":
				{
					name = "Dot Size";
					Localization.Localizator.Translate( "SymbolResult.Text.DotSize", ref name );
					break;
				}
				case "PARAMETER2D/MODULESIZE":
				{	
					name = "Module Size";
					Localization.Localizator.Translate( "SymbolResult.Text.ModuleSize", ref name );
					break;
				}	
			}
		}
				
	}

}
