/*
 * Hosts a three-step device calibration in a Windows Forms control: level correction, reflectance
 * (grey) calibration and scale calibration, plus an adjustment-status view and a card and
 * light-source selection view. The host fills the status lists and light sources through
 * setter-only properties, picks a view through a Do* setter, reads back the reflectance values,
 * module size and checked light sources, and calls Validate_CalibrateDeviceMLVControl before using
 * them. Each Do* setter stores an action code and reruns the Load handler, which re-translates the
 * texts and shows exactly one view. The card radio handlers swap the card pictures and restore the
 * module size from radioButtonNewCard.Tag, which the spin box's ValueChanged handler keeps in
 * thousandths of a millimetre. AddScanImage turns XML scan nodes into bitmaps and hands them to an
 * overlay canvas drawn on labelImage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;

using Verifier.Controls;
using Ixberel.Drawing;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;

using Ixberel.Drawing.Overlay;


namespace Verifier.Device
{
	/// <summary>
	/// The host chooses what is shown by setting one of the Do* properties to true. The Load
	/// handler then applies the choice, so state set after that call appears only on the next Load.
	/// </summary>
	internal class CalibrateDeviceMLVControl : ConfigDeviceControl
	{
		#region Definitions ...................................................
		/// <summary>
		/// Negative codes select the non-calibration views; positive codes select a calibration
		/// tab.
		/// </summary>
		const int ActionShowCalbiStatus = -2;
		const int ActionSelectCards = -1;
		/// <summary>
		/// The positive codes do not follow tab order: the tab control lists level correction
		/// first, then reflectance, then scale.
		/// </summary>
		const int ActionDoGrey = 1;
		const int ActionDoLevel = 2;
		const int ActionDoScale = 3;

		/// <summary>
		/// Set to AT_81037 in the constructor and used only to build the lens caption in Load.
		/// </summary>
		ObjectiveType _objective;
		/// <summary>
		/// Recomputed on each Load from the user's permission nodes. When true, the module size
		/// range check in Validate_CalibrateDeviceMLVControl is skipped.
		/// </summary>
		bool _isDeveloper;
		/// <summary>
		/// Holds one of the Action* codes. Load reads it to decide which of the three views is
		/// visible.
		/// </summary>
		int _actionToDo;
		bool _canManage;

		/// <summary>
		/// Accepted reflectance ranges checked by Validate_CalibrateDeviceMLVControl. Load repeats
		/// them as literals in the label texts.
		/// </summary>
		const decimal MaxWhiteCalib = 1000;
		const decimal MinWhiteCalib = 700;
		const decimal MaxLightgreyCalib = 850;
		const decimal MinLightgreyCalib = 450;
		const decimal MaxDarkgreyCalib = 550;
		const decimal MinDarkgreyCalib = 150;
		const decimal MaxBlackCalib = 300;
		const decimal MinBlackCalib = 1;

		int _calibrationValidityTime = 90;
		/// <summary>
		/// Both bounds are set only by setModuleSizeSettingToView, which fixes them at 0.2 and 0.8.
		/// Until that runs both are 0, and the range check in Validate_CalibrateDeviceMLVControl
		/// rejects any positive module size for non-developers.
		/// </summary>
		float _minScale;
		float _maxScale;

		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControlCalibration;
		private System.Windows.Forms.TabPage tabPageCalibration;
		private System.Windows.Forms.GroupBox groupDev;
		private System.Windows.Forms.Label labelInstruction;
		private System.Windows.Forms.Label labelInstructionCalibration;
		private System.Windows.Forms.TabPage tabPageLevelCorrection;
		private System.Windows.Forms.GroupBox groupDevlevel;
		private System.Windows.Forms.Label labelLevelCorrectionTitel;
		private System.Windows.Forms.Label labelLevelCorrectionInstruction;
		private System.Windows.Forms.TabPage tabPageScaleCalibration;
		private System.Windows.Forms.GroupBox groupDevScale;
		private System.Windows.Forms.Label labelScaleCalibrationTitel;
		private System.Windows.Forms.Label labelScaleCalibrationInstruction;
		private System.Windows.Forms.PictureBox pictureBoxCalibrationCard;
		private System.Windows.Forms.Panel panelCardSelection;
		private System.Windows.Forms.RadioButton radioButtonNewCard;
		private System.Windows.Forms.Label labelCalibrationCardType;
		private System.Windows.Forms.PictureBox pictureBoxCardSelection;
		private System.Windows.Forms.RadioButton radioButtonAutodetection;
		private System.Windows.Forms.PictureBox pictureBoxGrayScale;
		private System.Windows.Forms.PictureBox pictureBoxLevelCorrection;
		private System.Windows.Forms.Panel panelAjustmentStatus;
		private System.Windows.Forms.ListView listViewCalibratesScale;
		private System.Windows.Forms.ColumnHeader columnHeaderScaleCalibLEDType;
		private System.Windows.Forms.ColumnHeader columnHeaderScaleCalibDate;
		private System.Windows.Forms.ColumnHeader columnHeaderScaleCalibValideTo;
		private System.Windows.Forms.ColumnHeader columnHeaderScaleCalibStatus;
		private System.Windows.Forms.Label labelScaleCalibstatus;
		private System.Windows.Forms.ListView listViewCalibratesWhite;
		private System.Windows.Forms.ColumnHeader columnHeaderWhiteCalibLEDType;
		private System.Windows.Forms.ColumnHeader columnHeaderWhiteCalibDate;
		private System.Windows.Forms.ColumnHeader columnHeaderWhiteCalibValid;
		private System.Windows.Forms.ColumnHeader columnHeaderWhiteCalibStatus;
		private System.Windows.Forms.Label labelGrayCalibStatus;
		private System.Windows.Forms.ListView listViewCalibratesLevel;
		private System.Windows.Forms.ColumnHeader columnHeaderLevelCalibLEDType;
		private System.Windows.Forms.ColumnHeader columnHeaderLevelCalibDate;
		private System.Windows.Forms.ColumnHeader columnHeaderLevelCalibValidTo;
		private System.Windows.Forms.ColumnHeader columnHeaderLevelCalibStatus;
		private System.Windows.Forms.Label labelLevelCorStatus;
		private System.Windows.Forms.Label labelAjustmentStatus;
		private System.Windows.Forms.Label labelLiveImageLC;
		private System.Windows.Forms.Panel panelLiveImage;
		private System.Windows.Forms.Label labelImage;
		private System.Windows.Forms.CheckBox checkBoxLightSet2;
		private System.Windows.Forms.CheckBox checkBoxLightSet1;
		private System.Windows.Forms.Label labelSelectLightSource;
		private System.Windows.Forms.Label labelLensUsedLevel;
		private System.Windows.Forms.Panel panelConfigureAdjustment;
		private System.Windows.Forms.Label labelnstructionInputCalibrationValues;
		private System.Windows.Forms.NumericUpDown numericUpDownLightgreyCalib;
		private System.Windows.Forms.NumericUpDown numericUpDownDarkgreyCalib;
		private System.Windows.Forms.NumericUpDown numericUpDownBlackCalib;
		private System.Windows.Forms.Label labelInputLightgreyCalibration;
		private System.Windows.Forms.NumericUpDown numericUpDownWhiteCalib;
		private System.Windows.Forms.Label labelInputDarkgreyCalibration;
		private System.Windows.Forms.Label labelInputWhiteCalibration;
		private System.Windows.Forms.Label labelInputBlackCalibration;
		private System.Windows.Forms.Label labelInputTargetValue;
		private System.Windows.Forms.Label labelLCFinished;
		private System.Windows.Forms.Label labelGrayCalibFinished;
		private System.Windows.Forms.Label labelScaleCalibFinished;
		private System.Windows.Forms.Label labelMM;
		private System.Windows.Forms.NumericUpDown numericUpDownMetricCalibModuleSize;
		private System.Windows.Forms.Label labelScaleCalibrationInputModulesize;
		private System.Windows.Forms.Label labelScaleCalibrationLimitingModuleSize;

		System.Drawing.Bitmap _oldBmp;
		/// <summary>
		/// Created once, on the first Load, over labelImage. AddScanImage writes each new frame
		/// into it. A scan that arrives before the first Load fails on the null canvas and is
		/// swallowed by that method's catch.
		/// </summary>
		OverlayLiveImageCanvas _overlayCanvas;
		/// <summary>
		/// Created in the constructor and not part of components, so Dispose releases it
		/// separately.
		/// </summary>
		ToolTip myToolTip;
		/// <summary>
		/// A single code for which input the host wants highlighted. Load reads it; see the colour
		/// mapping there.
		/// </summary>
		int _calibDeviceDialogInputError;

		/// <summary>
		/// Releases the tool tip and the overlay canvas along with the designer components. The
		/// canvas's current scan bitmap is disposed before the canvas itself.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

				if (myToolTip != null) 
				{
					myToolTip.Dispose();
				}

				if( _oldBmp != null )
					_oldBmp.Dispose();

				if(_overlayCanvas != null)
				{
					// ImageScan is null until the first scan arrives, and the catch covers that
					// case.
					try
					{
						_overlayCanvas.ImageScan.Dispose();
					}
					catch(Exception)
					{}

					// Runs after the scan bitmap has been released, whether or not that step
					// threw.
					_overlayCanvas.Dispose();
				}
			}
			// The base class disposes the child controls, including the picture boxes and their
			// current images.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlCalibration = new System.Windows.Forms.TabControl();
			this.tabPageLevelCorrection = new System.Windows.Forms.TabPage();
            this.groupDevlevel = new System.Windows.Forms.GroupBox();
            this.labelLCFinished = new System.Windows.Forms.Label();
			this.pictureBoxLevelCorrection = new System.Windows.Forms.PictureBox();
            this.labelLevelCorrectionTitel = new System.Windows.Forms.Label();
            this.labelLevelCorrectionInstruction = new System.Windows.Forms.Label();
            this.tabPageCalibration = new System.Windows.Forms.TabPage();
			this.groupDev = new System.Windows.Forms.GroupBox();
            this.labelGrayCalibFinished = new System.Windows.Forms.Label();
			this.pictureBoxGrayScale = new System.Windows.Forms.PictureBox();
			this.labelInstructionCalibration = new System.Windows.Forms.Label();
			this.labelInstruction = new System.Windows.Forms.Label();
			this.tabPageScaleCalibration = new System.Windows.Forms.TabPage();
			this.groupDevScale = new System.Windows.Forms.GroupBox();
            this.labelScaleCalibFinished = new System.Windows.Forms.Label();
			this.pictureBoxCalibrationCard = new System.Windows.Forms.PictureBox();
            this.labelScaleCalibrationTitel = new System.Windows.Forms.Label();
            this.labelScaleCalibrationInstruction = new System.Windows.Forms.Label();
            this.labelLiveImageLC = new System.Windows.Forms.Label();
			this.panelCardSelection = new System.Windows.Forms.Panel();
			this.panelConfigureAdjustment = new System.Windows.Forms.Panel();
            this.labelMM = new System.Windows.Forms.Label();
			this.numericUpDownMetricCalibModuleSize = new System.Windows.Forms.NumericUpDown();
			this.labelScaleCalibrationInputModulesize = new System.Windows.Forms.Label();
			this.labelScaleCalibrationLimitingModuleSize = new System.Windows.Forms.Label();
			this.numericUpDownLightgreyCalib = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownDarkgreyCalib = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownBlackCalib = new System.Windows.Forms.NumericUpDown();
			this.labelInputLightgreyCalibration = new System.Windows.Forms.Label();
			this.numericUpDownWhiteCalib = new System.Windows.Forms.NumericUpDown();
			this.labelInputDarkgreyCalibration = new System.Windows.Forms.Label();
			this.labelInputWhiteCalibration = new System.Windows.Forms.Label();
			this.labelInputBlackCalibration = new System.Windows.Forms.Label();
			this.labelInputTargetValue = new System.Windows.Forms.Label();
			this.labelnstructionInputCalibrationValues = new System.Windows.Forms.Label();
			this.checkBoxLightSet2 = new System.Windows.Forms.CheckBox();
			this.checkBoxLightSet1 = new System.Windows.Forms.CheckBox();
			this.labelSelectLightSource = new System.Windows.Forms.Label();
			this.labelLensUsedLevel = new System.Windows.Forms.Label();
			this.pictureBoxCardSelection = new System.Windows.Forms.PictureBox();
			this.radioButtonAutodetection = new System.Windows.Forms.RadioButton();
			this.radioButtonNewCard = new System.Windows.Forms.RadioButton();
			this.labelCalibrationCardType = new System.Windows.Forms.Label();
			this.panelAjustmentStatus = new System.Windows.Forms.Panel();
			this.listViewCalibratesScale = new System.Windows.Forms.ListView();
			this.columnHeaderScaleCalibLEDType = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderScaleCalibDate = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderScaleCalibValideTo = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderScaleCalibStatus = new System.Windows.Forms.ColumnHeader();
			this.labelScaleCalibstatus = new System.Windows.Forms.Label();
			this.listViewCalibratesWhite = new System.Windows.Forms.ListView();
			this.columnHeaderWhiteCalibLEDType = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderWhiteCalibDate = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderWhiteCalibValid = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderWhiteCalibStatus = new System.Windows.Forms.ColumnHeader();
			this.labelGrayCalibStatus = new System.Windows.Forms.Label();
			this.listViewCalibratesLevel = new System.Windows.Forms.ListView();
			this.columnHeaderLevelCalibLEDType = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderLevelCalibDate = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderLevelCalibValidTo = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderLevelCalibStatus = new System.Windows.Forms.ColumnHeader();
			this.labelAjustmentStatus = new System.Windows.Forms.Label();
			this.labelLevelCorStatus = new System.Windows.Forms.Label();
			this.panelLiveImage = new System.Windows.Forms.Panel();
			this.labelImage = new System.Windows.Forms.Label();
			this.tabControlCalibration.SuspendLayout();
			this.tabPageLevelCorrection.SuspendLayout();
			this.groupDevlevel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLevelCorrection)).BeginInit();
			this.tabPageCalibration.SuspendLayout();
			this.groupDev.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxGrayScale)).BeginInit();
			this.tabPageScaleCalibration.SuspendLayout();
			this.groupDevScale.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCalibrationCard)).BeginInit();
			this.panelCardSelection.SuspendLayout();
			this.panelConfigureAdjustment.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMetricCalibModuleSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLightgreyCalib)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDarkgreyCalib)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlackCalib)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhiteCalib)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCardSelection)).BeginInit();
			this.panelAjustmentStatus.SuspendLayout();
			this.panelLiveImage.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlCalibration
			// 
			this.tabControlCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControlCalibration.Controls.Add(this.tabPageLevelCorrection);
			this.tabControlCalibration.Controls.Add(this.tabPageCalibration);
			this.tabControlCalibration.Controls.Add(this.tabPageScaleCalibration);
			this.tabControlCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabControlCalibration.Location = new System.Drawing.Point(0, 3);
			this.tabControlCalibration.Name = "tabControlCalibration";
			this.tabControlCalibration.SelectedIndex = 0;
			this.tabControlCalibration.Size = new System.Drawing.Size(918, 312);
			this.tabControlCalibration.TabIndex = 1;
			// 
			// tabPageLevelCorrection
			// 
			this.tabPageLevelCorrection.Controls.Add(this.groupDevlevel);
			this.tabPageLevelCorrection.Location = new System.Drawing.Point(4, 29);
			this.tabPageLevelCorrection.Name = "tabPageLevelCorrection";
			this.tabPageLevelCorrection.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageLevelCorrection.Size = new System.Drawing.Size(910, 279);
			this.tabPageLevelCorrection.TabIndex = 1;
			this.tabPageLevelCorrection.Text = "Level correction";
			this.tabPageLevelCorrection.UseVisualStyleBackColor = true;
			// 
			// groupDevlevel
			// 
			this.groupDevlevel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupDevlevel.Controls.Add(this.labelLCFinished);
			this.groupDevlevel.Controls.Add(this.pictureBoxLevelCorrection);
			this.groupDevlevel.Controls.Add(this.labelLevelCorrectionTitel);
			this.groupDevlevel.Controls.Add(this.labelLevelCorrectionInstruction);
			this.groupDevlevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupDevlevel.Location = new System.Drawing.Point(3, 6);
			this.groupDevlevel.Name = "groupDevlevel";
			this.groupDevlevel.Size = new System.Drawing.Size(901, 267);
			this.groupDevlevel.TabIndex = 26;
			this.groupDevlevel.TabStop = false;
			this.groupDevlevel.Text = "Devicetype MLV";
			// 
			// labelLCFinished
			// 
			this.labelLCFinished.Location = new System.Drawing.Point(550, 15);
			this.labelLCFinished.Name = "labelLCFinished";
			this.labelLCFinished.Size = new System.Drawing.Size(40, 40);
            this.labelLCFinished.TabIndex = 40;
            this.labelLCFinished.Visible = false;
			// 
			// pictureBoxLevelCorrection
			// 
			this.pictureBoxLevelCorrection.Location = new System.Drawing.Point(550, 60);
			this.pictureBoxLevelCorrection.Name = "pictureBoxLevelCorrection";
			this.pictureBoxLevelCorrection.Size = new System.Drawing.Size(200, 200);
            this.pictureBoxLevelCorrection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxLevelCorrection.TabIndex = 38;
			this.pictureBoxLevelCorrection.TabStop = false;
			// 
			// labelLevelCorrectionTitel
			// 
			this.labelLevelCorrectionTitel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelLevelCorrectionTitel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLevelCorrectionTitel.Location = new System.Drawing.Point(3, 26);
			this.labelLevelCorrectionTitel.Name = "labelLevelCorrectionTitel";
			this.labelLevelCorrectionTitel.Size = new System.Drawing.Size(544, 25);
			this.labelLevelCorrectionTitel.TabIndex = 27;
			this.labelLevelCorrectionTitel.Text = "Calibration Step 1 - level correction";
			// 
			// labelLevelCorrectionInstruction
			// 
			this.labelLevelCorrectionInstruction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelLevelCorrectionInstruction.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLevelCorrectionInstruction.Location = new System.Drawing.Point(12, 60);
			this.labelLevelCorrectionInstruction.MaximumSize = new System.Drawing.Size(535, 190);
			this.labelLevelCorrectionInstruction.Name = "labelLevelCorrectionInstruction";
			this.labelLevelCorrectionInstruction.Size = new System.Drawing.Size(535, 190);
			this.labelLevelCorrectionInstruction.TabIndex = 26;
			this.labelLevelCorrectionInstruction.Text = "- Please set the device on white symbol area for level correction. Then press OK t" +
				"o start it. ";
			// 
			// tabPageCalibration
			// 
			this.tabPageCalibration.Controls.Add(this.groupDev);
			this.tabPageCalibration.Location = new System.Drawing.Point(4, 29);
			this.tabPageCalibration.Name = "tabPageCalibration";
			this.tabPageCalibration.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageCalibration.Size = new System.Drawing.Size(910, 279);
			this.tabPageCalibration.TabIndex = 0;
			this.tabPageCalibration.Text = "Calibration";
			this.tabPageCalibration.UseVisualStyleBackColor = true;
			// 
			// groupDev
			// 
			this.groupDev.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupDev.Controls.Add(this.labelGrayCalibFinished);
			this.groupDev.Controls.Add(this.pictureBoxGrayScale);
			this.groupDev.Controls.Add(this.labelInstructionCalibration);
			this.groupDev.Controls.Add(this.labelInstruction);
			this.groupDev.Location = new System.Drawing.Point(0, 5);
			this.groupDev.Name = "groupDev";
			this.groupDev.Size = new System.Drawing.Size(908, 267);
			this.groupDev.TabIndex = 1;
			this.groupDev.TabStop = false;
			this.groupDev.Text = "Devicetype MLV";
			// 
			// labelGrayCalibFinished
			// 
			this.labelGrayCalibFinished.Location = new System.Drawing.Point(550, 15);
			this.labelGrayCalibFinished.Name = "labelGrayCalibFinished";
			this.labelGrayCalibFinished.Size = new System.Drawing.Size(40, 40);
            this.labelGrayCalibFinished.TabIndex = 41;
            this.labelGrayCalibFinished.Visible = false;
			// 
			// pictureBoxGrayScale
			// 
			this.pictureBoxGrayScale.Location = new System.Drawing.Point(550, 59);
			this.pictureBoxGrayScale.Name = "pictureBoxGrayScale";
			this.pictureBoxGrayScale.Size = new System.Drawing.Size(342, 190);
            this.pictureBoxGrayScale.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxGrayScale.TabIndex = 38;
			this.pictureBoxGrayScale.TabStop = false;
			// 
			// labelInstructionCalibration
			// 
			this.labelInstructionCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelInstructionCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelInstructionCalibration.Location = new System.Drawing.Point(3, 26);
			this.labelInstructionCalibration.Name = "labelInstructionCalibration";
			this.labelInstructionCalibration.Size = new System.Drawing.Size(541, 25);
			this.labelInstructionCalibration.TabIndex = 0;
			this.labelInstructionCalibration.Text = "Calibration Step 2 - reflectance";
			// 
			// labelInstruction
			// 
			this.labelInstruction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelInstruction.Location = new System.Drawing.Point(12, 60);
			this.labelInstruction.Margin = new System.Windows.Forms.Padding(10, 10, 3, 3);
			this.labelInstruction.MaximumSize = new System.Drawing.Size(535, 500);
			this.labelInstruction.Name = "labelInstruction";
			this.labelInstruction.Size = new System.Drawing.Size(535, 190);
			this.labelInstruction.TabIndex = 1;
			this.labelInstruction.Text = "- Set Fabrikam MLV-2D on grey reflectance and grid target. The four reflectance field " +
				"must be in the middle of the image in a 90°.";
			// 
			// tabPageScaleCalibration
			// 
			this.tabPageScaleCalibration.Controls.Add(this.groupDevScale);
			this.tabPageScaleCalibration.Location = new System.Drawing.Point(4, 29);
			this.tabPageScaleCalibration.Name = "tabPageScaleCalibration";
			this.tabPageScaleCalibration.Size = new System.Drawing.Size(910, 279);
			this.tabPageScaleCalibration.TabIndex = 2;
			this.tabPageScaleCalibration.Text = "Scale Calibration";
			this.tabPageScaleCalibration.UseVisualStyleBackColor = true;
			// 
			// groupDevScale
			// 
			this.groupDevScale.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupDevScale.Controls.Add(this.labelScaleCalibFinished);
			this.groupDevScale.Controls.Add(this.pictureBoxCalibrationCard);
			this.groupDevScale.Controls.Add(this.labelScaleCalibrationTitel);
			this.groupDevScale.Controls.Add(this.labelScaleCalibrationInstruction);
			this.groupDevScale.Location = new System.Drawing.Point(4, 5);
			this.groupDevScale.Name = "groupDevScale";
			this.groupDevScale.Size = new System.Drawing.Size(901, 271);
			this.groupDevScale.TabIndex = 27;
			this.groupDevScale.TabStop = false;
			this.groupDevScale.Text = "Devicetype MLV";
			// 
			// labelScaleCalibFinished
			// 
			this.labelScaleCalibFinished.Location = new System.Drawing.Point(550, 15);
			this.labelScaleCalibFinished.Name = "labelScaleCalibFinished";
			this.labelScaleCalibFinished.Size = new System.Drawing.Size(40, 40);
            this.labelScaleCalibFinished.TabIndex = 49;
            this.labelScaleCalibFinished.Visible = false;
			// 
			// pictureBoxCalibrationCard
			// 
			this.pictureBoxCalibrationCard.Location = new System.Drawing.Point(550, 60);
			this.pictureBoxCalibrationCard.Name = "pictureBoxCalibrationCard";
			this.pictureBoxCalibrationCard.Size = new System.Drawing.Size(342, 190);
            this.pictureBoxCalibrationCard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxCalibrationCard.TabIndex = 37;
			this.pictureBoxCalibrationCard.TabStop = false;
			this.pictureBoxCalibrationCard.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxCalibrationCard_Paint);
			// 
			// labelScaleCalibrationTitel
			// 
			this.labelScaleCalibrationTitel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelScaleCalibrationTitel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelScaleCalibrationTitel.Location = new System.Drawing.Point(3, 26);
			this.labelScaleCalibrationTitel.Name = "labelScaleCalibrationTitel";
			this.labelScaleCalibrationTitel.Size = new System.Drawing.Size(531, 25);
			this.labelScaleCalibrationTitel.TabIndex = 27;
			this.labelScaleCalibrationTitel.Text = "Calibration Step 3 - Scale calibration";
			// 
			// labelScaleCalibrationInstruction
			// 
			this.labelScaleCalibrationInstruction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelScaleCalibrationInstruction.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelScaleCalibrationInstruction.Location = new System.Drawing.Point(12, 62);
			this.labelScaleCalibrationInstruction.MaximumSize = new System.Drawing.Size(535, 203);
			this.labelScaleCalibrationInstruction.Name = "labelScaleCalibrationInstruction";
			this.labelScaleCalibrationInstruction.Size = new System.Drawing.Size(535, 188);
			this.labelScaleCalibrationInstruction.TabIndex = 26;
			this.labelScaleCalibrationInstruction.Text = "- Please set the device on the left reference Datamatrix symbol on the calibration" +
				" card. Then press OK to start scale calibration. ";
			// 
			// labelLiveImageLC
			// 
			this.labelLiveImageLC.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLiveImageLC.Location = new System.Drawing.Point(3, 6);
			this.labelLiveImageLC.Name = "labelLiveImageLC";
			this.labelLiveImageLC.Size = new System.Drawing.Size(150, 25);
			this.labelLiveImageLC.TabIndex = 39;
			this.labelLiveImageLC.Text = "Live image:";
			// 
			// panelCardSelection
			// 
			this.panelCardSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelCardSelection.Controls.Add(this.panelConfigureAdjustment);
			this.panelCardSelection.Controls.Add(this.checkBoxLightSet2);
			this.panelCardSelection.Controls.Add(this.checkBoxLightSet1);
			this.panelCardSelection.Controls.Add(this.labelSelectLightSource);
			this.panelCardSelection.Controls.Add(this.labelLensUsedLevel);
			this.panelCardSelection.Controls.Add(this.pictureBoxCardSelection);
			this.panelCardSelection.Controls.Add(this.radioButtonAutodetection);
			this.panelCardSelection.Controls.Add(this.radioButtonNewCard);
			this.panelCardSelection.Controls.Add(this.labelCalibrationCardType);
			this.panelCardSelection.Location = new System.Drawing.Point(3, -4);
			this.panelCardSelection.Name = "panelCardSelection";
			this.panelCardSelection.Size = new System.Drawing.Size(915, 591);
			this.panelCardSelection.TabIndex = 2;
			this.panelCardSelection.Visible = false;
			// 
			// panelConfigureAdjustment
			// 
			this.panelConfigureAdjustment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelConfigureAdjustment.Controls.Add(this.labelMM);
			this.panelConfigureAdjustment.Controls.Add(this.numericUpDownMetricCalibModuleSize);
			this.panelConfigureAdjustment.Controls.Add(this.labelScaleCalibrationInputModulesize);
			this.panelConfigureAdjustment.Controls.Add(this.labelScaleCalibrationLimitingModuleSize);
			this.panelConfigureAdjustment.Controls.Add(this.numericUpDownLightgreyCalib);
			this.panelConfigureAdjustment.Controls.Add(this.numericUpDownDarkgreyCalib);
			this.panelConfigureAdjustment.Controls.Add(this.numericUpDownBlackCalib);
			this.panelConfigureAdjustment.Controls.Add(this.labelInputLightgreyCalibration);
			this.panelConfigureAdjustment.Controls.Add(this.numericUpDownWhiteCalib);
			this.panelConfigureAdjustment.Controls.Add(this.labelInputDarkgreyCalibration);
			this.panelConfigureAdjustment.Controls.Add(this.labelInputWhiteCalibration);
			this.panelConfigureAdjustment.Controls.Add(this.labelInputBlackCalibration);
			this.panelConfigureAdjustment.Controls.Add(this.labelInputTargetValue);
			this.panelConfigureAdjustment.Controls.Add(this.labelnstructionInputCalibrationValues);
			this.panelConfigureAdjustment.Location = new System.Drawing.Point(4, 258);
			this.panelConfigureAdjustment.Name = "panelConfigureAdjustment";
			this.panelConfigureAdjustment.Size = new System.Drawing.Size(898, 319);
			this.panelConfigureAdjustment.TabIndex = 53;
			this.panelConfigureAdjustment.Visible = false;
			// 
			// labelMM
			// 
			this.labelMM.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMM.Location = new System.Drawing.Point(611, 251);
			this.labelMM.Name = "labelMM";
			this.labelMM.Size = new System.Drawing.Size(55, 22);
			this.labelMM.TabIndex = 52;
			this.labelMM.Text = "mm";
			// 
			// numericUpDownMetricCalibModuleSize
			// 
			this.numericUpDownMetricCalibModuleSize.BackColor = System.Drawing.Color.White;
			this.numericUpDownMetricCalibModuleSize.DecimalPlaces = 3;
			this.numericUpDownMetricCalibModuleSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericUpDownMetricCalibModuleSize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			this.numericUpDownMetricCalibModuleSize.Location = new System.Drawing.Point(522, 250);
			this.numericUpDownMetricCalibModuleSize.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownMetricCalibModuleSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			this.numericUpDownMetricCalibModuleSize.Name = "numericUpDownMetricCalibModuleSize";
			this.numericUpDownMetricCalibModuleSize.ReadOnly = true;
			this.numericUpDownMetricCalibModuleSize.Size = new System.Drawing.Size(82, 22);
			this.numericUpDownMetricCalibModuleSize.TabIndex = 49;
			this.numericUpDownMetricCalibModuleSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownMetricCalibModuleSize.Value = new decimal(new int[] {
            500,
            0,
            0,
            196608});
			this.numericUpDownMetricCalibModuleSize.ValueChanged += new System.EventHandler(this.numericUpDownMetricCalibModuleSize_ValueChanged);
			this.numericUpDownMetricCalibModuleSize.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownMetricCalibModuleSize_KeyUp);
			// 
			// labelScaleCalibrationInputModulesize
			// 
			this.labelScaleCalibrationInputModulesize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelScaleCalibrationInputModulesize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelScaleCalibrationInputModulesize.Location = new System.Drawing.Point(9, 210);
			this.labelScaleCalibrationInputModulesize.Margin = new System.Windows.Forms.Padding(10, 10, 3, 3);
			this.labelScaleCalibrationInputModulesize.Name = "labelScaleCalibrationInputModulesize";
			this.labelScaleCalibrationInputModulesize.Size = new System.Drawing.Size(879, 31);
			this.labelScaleCalibrationInputModulesize.TabIndex = 50;
			this.labelScaleCalibrationInputModulesize.Text = "- Type the reference module size value in the appropriate field. The reference mod" +
				"ule size value are written on the card.";
			// 
			// labelScaleCalibrationLimitingModuleSize
			// 
			this.labelScaleCalibrationLimitingModuleSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelScaleCalibrationLimitingModuleSize.Location = new System.Drawing.Point(20, 248);
			this.labelScaleCalibrationLimitingModuleSize.Name = "labelScaleCalibrationLimitingModuleSize";
			this.labelScaleCalibrationLimitingModuleSize.Size = new System.Drawing.Size(484, 25);
			this.labelScaleCalibrationLimitingModuleSize.TabIndex = 51;
			this.labelScaleCalibrationLimitingModuleSize.Text = "Module size:";
			this.labelScaleCalibrationLimitingModuleSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// numericUpDownLightgreyCalib
			// 
			this.numericUpDownLightgreyCalib.BackColor = System.Drawing.Color.White;
			this.numericUpDownLightgreyCalib.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericUpDownLightgreyCalib.Location = new System.Drawing.Point(522, 109);
			this.numericUpDownLightgreyCalib.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericUpDownLightgreyCalib.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownLightgreyCalib.Name = "numericUpDownLightgreyCalib";
			this.numericUpDownLightgreyCalib.Size = new System.Drawing.Size(82, 22);
			this.numericUpDownLightgreyCalib.TabIndex = 32;
			this.numericUpDownLightgreyCalib.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// numericUpDownDarkgreyCalib
			// 
			this.numericUpDownDarkgreyCalib.BackColor = System.Drawing.Color.White;
			this.numericUpDownDarkgreyCalib.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericUpDownDarkgreyCalib.Location = new System.Drawing.Point(522, 144);
			this.numericUpDownDarkgreyCalib.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericUpDownDarkgreyCalib.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownDarkgreyCalib.Name = "numericUpDownDarkgreyCalib";
			this.numericUpDownDarkgreyCalib.Size = new System.Drawing.Size(82, 22);
			this.numericUpDownDarkgreyCalib.TabIndex = 33;
			this.numericUpDownDarkgreyCalib.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// numericUpDownBlackCalib
			// 
			this.numericUpDownBlackCalib.BackColor = System.Drawing.Color.White;
			this.numericUpDownBlackCalib.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericUpDownBlackCalib.Location = new System.Drawing.Point(522, 177);
			this.numericUpDownBlackCalib.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericUpDownBlackCalib.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownBlackCalib.Name = "numericUpDownBlackCalib";
			this.numericUpDownBlackCalib.Size = new System.Drawing.Size(82, 22);
			this.numericUpDownBlackCalib.TabIndex = 35;
			this.numericUpDownBlackCalib.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// labelInputLightgreyCalibration
			// 
			this.labelInputLightgreyCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelInputLightgreyCalibration.Location = new System.Drawing.Point(12, 109);
			this.labelInputLightgreyCalibration.Name = "labelInputLightgreyCalibration";
			this.labelInputLightgreyCalibration.Size = new System.Drawing.Size(492, 20);
			this.labelInputLightgreyCalibration.TabIndex = 37;
			this.labelInputLightgreyCalibration.Text = "Light grey reflection factor [min.{0}, max.{1}]:";
			this.labelInputLightgreyCalibration.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// numericUpDownWhiteCalib
			// 
			this.numericUpDownWhiteCalib.BackColor = System.Drawing.Color.White;
			this.numericUpDownWhiteCalib.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericUpDownWhiteCalib.Location = new System.Drawing.Point(522, 74);
			this.numericUpDownWhiteCalib.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericUpDownWhiteCalib.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownWhiteCalib.Name = "numericUpDownWhiteCalib";
			this.numericUpDownWhiteCalib.Size = new System.Drawing.Size(82, 22);
			this.numericUpDownWhiteCalib.TabIndex = 31;
			this.numericUpDownWhiteCalib.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// labelInputDarkgreyCalibration
			// 
			this.labelInputDarkgreyCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelInputDarkgreyCalibration.Location = new System.Drawing.Point(12, 144);
			this.labelInputDarkgreyCalibration.Name = "labelInputDarkgreyCalibration";
			this.labelInputDarkgreyCalibration.Size = new System.Drawing.Size(492, 20);
			this.labelInputDarkgreyCalibration.TabIndex = 38;
			this.labelInputDarkgreyCalibration.Text = "Dark grey reflection factor [min.{0}, max.{1}]:";
			this.labelInputDarkgreyCalibration.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelInputWhiteCalibration
			// 
			this.labelInputWhiteCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelInputWhiteCalibration.Location = new System.Drawing.Point(12, 74);
			this.labelInputWhiteCalibration.Name = "labelInputWhiteCalibration";
			this.labelInputWhiteCalibration.Size = new System.Drawing.Size(492, 25);
			this.labelInputWhiteCalibration.TabIndex = 36;
			this.labelInputWhiteCalibration.Text = "White reflection factor [min.{0}, max.{1}]:";
			this.labelInputWhiteCalibration.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelInputBlackCalibration
			// 
			this.labelInputBlackCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelInputBlackCalibration.Location = new System.Drawing.Point(12, 179);
			this.labelInputBlackCalibration.Name = "labelInputBlackCalibration";
			this.labelInputBlackCalibration.Size = new System.Drawing.Size(492, 20);
			this.labelInputBlackCalibration.TabIndex = 39;
			this.labelInputBlackCalibration.Text = "Black reflection factor [min.{0}, max.{1}]:";
			this.labelInputBlackCalibration.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelInputTargetValue
			// 
			this.labelInputTargetValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelInputTargetValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelInputTargetValue.Location = new System.Drawing.Point(3, 3);
			this.labelInputTargetValue.Margin = new System.Windows.Forms.Padding(24, 3, 3, 3);
			this.labelInputTargetValue.Name = "labelInputTargetValue";
			this.labelInputTargetValue.Size = new System.Drawing.Size(888, 25);
			this.labelInputTargetValue.TabIndex = 30;
			this.labelInputTargetValue.Text = "Input Target values on calibration card:";
			// 
			// labelnstructionInputCalibrationValues
			// 
			this.labelnstructionInputCalibrationValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelnstructionInputCalibrationValues.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelnstructionInputCalibrationValues.Location = new System.Drawing.Point(10, 31);
			this.labelnstructionInputCalibrationValues.Margin = new System.Windows.Forms.Padding(10, 10, 3, 3);
			this.labelnstructionInputCalibrationValues.Name = "labelnstructionInputCalibrationValues";
			this.labelnstructionInputCalibrationValues.Size = new System.Drawing.Size(878, 40);
			this.labelnstructionInputCalibrationValues.TabIndex = 34;
			this.labelnstructionInputCalibrationValues.Text = "- Type the reference reflectance values in the appropriate fields. The reference r" +
				"eflectance values are written on the card.";
			// 
			// checkBoxLightSet2
			// 
			this.checkBoxLightSet2.AutoSize = true;
			this.checkBoxLightSet2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxLightSet2.Location = new System.Drawing.Point(26, 111);
			this.checkBoxLightSet2.Name = "checkBoxLightSet2";
			this.checkBoxLightSet2.Size = new System.Drawing.Size(130, 20);
			this.checkBoxLightSet2.TabIndex = 52;
			this.checkBoxLightSet2.Text = "White 4400K 45 Q";
			this.checkBoxLightSet2.UseVisualStyleBackColor = true;
			// 
			// checkBoxLightSet1
			// 
			this.checkBoxLightSet1.AutoSize = true;
			this.checkBoxLightSet1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxLightSet1.Location = new System.Drawing.Point(26, 78);
			this.checkBoxLightSet1.Name = "checkBoxLightSet1";
			this.checkBoxLightSet1.Size = new System.Drawing.Size(125, 20);
			this.checkBoxLightSet1.TabIndex = 51;
			this.checkBoxLightSet1.Text = "Red 660nm 45 Q";
			this.checkBoxLightSet1.UseVisualStyleBackColor = true;
			// 
			// labelSelectLightSource
			// 
			this.labelSelectLightSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSelectLightSource.Location = new System.Drawing.Point(6, 45);
			this.labelSelectLightSource.Name = "labelSelectLightSource";
			this.labelSelectLightSource.Size = new System.Drawing.Size(436, 25);
			this.labelSelectLightSource.TabIndex = 50;
			this.labelSelectLightSource.Text = "Select light source:";
			// 
			// labelLensUsedLevel
			// 
			this.labelLensUsedLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLensUsedLevel.Location = new System.Drawing.Point(6, 12);
			this.labelLensUsedLevel.Margin = new System.Windows.Forms.Padding(24, 3, 3, 3);
			this.labelLensUsedLevel.Name = "labelLensUsedLevel";
			this.labelLensUsedLevel.Size = new System.Drawing.Size(427, 25);
			this.labelLensUsedLevel.TabIndex = 49;
			this.labelLensUsedLevel.Text = "Lens: {0}";
			// 
			// pictureBoxCardSelection
			// 
			this.pictureBoxCardSelection.Location = new System.Drawing.Point(448, 10);
			this.pictureBoxCardSelection.Name = "pictureBoxCardSelection";
			this.pictureBoxCardSelection.Size = new System.Drawing.Size(420, 237);
            this.pictureBoxCardSelection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxCardSelection.TabIndex = 41;
			this.pictureBoxCardSelection.TabStop = false;
			// 
			// radioButtonAutodetection
			// 
			this.radioButtonAutodetection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonAutodetection.Location = new System.Drawing.Point(26, 216);
			this.radioButtonAutodetection.Name = "radioButtonAutodetection";
			this.radioButtonAutodetection.Size = new System.Drawing.Size(414, 20);
			this.radioButtonAutodetection.TabIndex = 40;
			this.radioButtonAutodetection.TabStop = true;
			this.radioButtonAutodetection.Text = "Art. No. 030.075.010 + Art. No. 030.075.020 + Art. No. 030.075.030";
			this.radioButtonAutodetection.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.radioButtonAutodetection.UseVisualStyleBackColor = true;
			this.radioButtonAutodetection.CheckedChanged += new System.EventHandler(this.radioButtonAutodetection_CheckedChanged);
			// 
			// radioButtonNewCard
			// 
			this.radioButtonNewCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonNewCard.Location = new System.Drawing.Point(26, 173);
			this.radioButtonNewCard.Name = "radioButtonNewCard";
			this.radioButtonNewCard.Size = new System.Drawing.Size(414, 25);
			this.radioButtonNewCard.TabIndex = 39;
			this.radioButtonNewCard.TabStop = true;
			this.radioButtonNewCard.Text = "Art. No. 08300907";
			this.radioButtonNewCard.UseVisualStyleBackColor = true;
			this.radioButtonNewCard.Click += new System.EventHandler(this.radioButtonNewCard_CheckedChanged);
			// 
			// labelCalibrationCardType
			// 
			this.labelCalibrationCardType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCalibrationCardType.Location = new System.Drawing.Point(6, 145);
			this.labelCalibrationCardType.Name = "labelCalibrationCardType";
			this.labelCalibrationCardType.Size = new System.Drawing.Size(426, 25);
			this.labelCalibrationCardType.TabIndex = 37;
			this.labelCalibrationCardType.Text = "Type of Calibration Card:";
			// 
			// panelAjustmentStatus
			// 
			this.panelAjustmentStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelAjustmentStatus.Controls.Add(this.listViewCalibratesScale);
			this.panelAjustmentStatus.Controls.Add(this.labelScaleCalibstatus);
			this.panelAjustmentStatus.Controls.Add(this.listViewCalibratesWhite);
			this.panelAjustmentStatus.Controls.Add(this.labelGrayCalibStatus);
			this.panelAjustmentStatus.Controls.Add(this.listViewCalibratesLevel);
			this.panelAjustmentStatus.Controls.Add(this.labelAjustmentStatus);
			this.panelAjustmentStatus.Controls.Add(this.labelLevelCorStatus);
			this.panelAjustmentStatus.Location = new System.Drawing.Point(3, 6);
			this.panelAjustmentStatus.Name = "panelAjustmentStatus";
			this.panelAjustmentStatus.Size = new System.Drawing.Size(911, 577);
			this.panelAjustmentStatus.TabIndex = 5;
			this.panelAjustmentStatus.Visible = false;
			// 
			// listViewCalibratesScale
			// 
			this.listViewCalibratesScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listViewCalibratesScale.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderScaleCalibLEDType,
            this.columnHeaderScaleCalibDate,
            this.columnHeaderScaleCalibValideTo,
            this.columnHeaderScaleCalibStatus});
			this.listViewCalibratesScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listViewCalibratesScale.GridLines = true;
			this.listViewCalibratesScale.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewCalibratesScale.Location = new System.Drawing.Point(24, 274);
			this.listViewCalibratesScale.MultiSelect = false;
			this.listViewCalibratesScale.Name = "listViewCalibratesScale";
			this.listViewCalibratesScale.Size = new System.Drawing.Size(874, 72);
			this.listViewCalibratesScale.TabIndex = 39;
			this.listViewCalibratesScale.UseCompatibleStateImageBehavior = false;
			this.listViewCalibratesScale.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderScaleCalibLEDType
			// 
			this.columnHeaderScaleCalibLEDType.Text = "Light type";
			this.columnHeaderScaleCalibLEDType.Width = 230;
			// 
			// columnHeaderScaleCalibDate
			// 
			this.columnHeaderScaleCalibDate.Text = "Calibration date";
			this.columnHeaderScaleCalibDate.Width = 160;
			// 
			// columnHeaderScaleCalibValideTo
			// 
			this.columnHeaderScaleCalibValideTo.Text = "Valid to";
			this.columnHeaderScaleCalibValideTo.Width = 160;
			// 
			// columnHeaderScaleCalibStatus
			// 
			this.columnHeaderScaleCalibStatus.Text = "Status";
			this.columnHeaderScaleCalibStatus.Width = 160;
			// 
			// labelScaleCalibstatus
			// 
			this.labelScaleCalibstatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelScaleCalibstatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelScaleCalibstatus.Location = new System.Drawing.Point(16, 245);
			this.labelScaleCalibstatus.Name = "labelScaleCalibstatus";
			this.labelScaleCalibstatus.Size = new System.Drawing.Size(883, 25);
			this.labelScaleCalibstatus.TabIndex = 36;
			this.labelScaleCalibstatus.Text = "Scale Adustment:";
			// 
			// listViewCalibratesWhite
			// 
			this.listViewCalibratesWhite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listViewCalibratesWhite.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderWhiteCalibLEDType,
            this.columnHeaderWhiteCalibDate,
            this.columnHeaderWhiteCalibValid,
            this.columnHeaderWhiteCalibStatus});
			this.listViewCalibratesWhite.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listViewCalibratesWhite.GridLines = true;
			this.listViewCalibratesWhite.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewCalibratesWhite.Location = new System.Drawing.Point(23, 167);
			this.listViewCalibratesWhite.MultiSelect = false;
			this.listViewCalibratesWhite.Name = "listViewCalibratesWhite";
			this.listViewCalibratesWhite.Size = new System.Drawing.Size(874, 72);
			this.listViewCalibratesWhite.TabIndex = 35;
			this.listViewCalibratesWhite.UseCompatibleStateImageBehavior = false;
			this.listViewCalibratesWhite.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderWhiteCalibLEDType
			// 
			this.columnHeaderWhiteCalibLEDType.Text = "Light type";
			this.columnHeaderWhiteCalibLEDType.Width = 230;
			// 
			// columnHeaderWhiteCalibDate
			// 
			this.columnHeaderWhiteCalibDate.Text = "Calibration date";
			this.columnHeaderWhiteCalibDate.Width = 160;
			// 
			// columnHeaderWhiteCalibValid
			// 
			this.columnHeaderWhiteCalibValid.Text = "Valid to";
			this.columnHeaderWhiteCalibValid.Width = 160;
			// 
			// columnHeaderWhiteCalibStatus
			// 
			this.columnHeaderWhiteCalibStatus.Text = "Status";
			this.columnHeaderWhiteCalibStatus.Width = 160;
			// 
			// labelGrayCalibStatus
			// 
			this.labelGrayCalibStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelGrayCalibStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelGrayCalibStatus.Location = new System.Drawing.Point(16, 139);
			this.labelGrayCalibStatus.Name = "labelGrayCalibStatus";
			this.labelGrayCalibStatus.Size = new System.Drawing.Size(883, 25);
			this.labelGrayCalibStatus.TabIndex = 34;
			this.labelGrayCalibStatus.Text = "Reflectance Adustment:";
			// 
			// listViewCalibratesLevel
			// 
			this.listViewCalibratesLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listViewCalibratesLevel.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderLevelCalibLEDType,
            this.columnHeaderLevelCalibDate,
            this.columnHeaderLevelCalibValidTo,
            this.columnHeaderLevelCalibStatus});
			this.listViewCalibratesLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listViewCalibratesLevel.GridLines = true;
			this.listViewCalibratesLevel.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewCalibratesLevel.Location = new System.Drawing.Point(23, 59);
			this.listViewCalibratesLevel.MultiSelect = false;
			this.listViewCalibratesLevel.Name = "listViewCalibratesLevel";
			this.listViewCalibratesLevel.Size = new System.Drawing.Size(874, 72);
			this.listViewCalibratesLevel.TabIndex = 33;
			this.listViewCalibratesLevel.UseCompatibleStateImageBehavior = false;
			this.listViewCalibratesLevel.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderLevelCalibLEDType
			// 
			this.columnHeaderLevelCalibLEDType.Text = "Light type";
			this.columnHeaderLevelCalibLEDType.Width = 230;
			// 
			// columnHeaderLevelCalibDate
			// 
			this.columnHeaderLevelCalibDate.Text = "Calibration date";
			this.columnHeaderLevelCalibDate.Width = 160;
			// 
			// columnHeaderLevelCalibValidTo
			// 
			this.columnHeaderLevelCalibValidTo.Text = "Valid to";
			this.columnHeaderLevelCalibValidTo.Width = 160;
			// 
			// columnHeaderLevelCalibStatus
			// 
			this.columnHeaderLevelCalibStatus.Text = "Status";
			this.columnHeaderLevelCalibStatus.Width = 115;
			// 
			// labelAjustmentStatus
			// 
			this.labelAjustmentStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelAjustmentStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAjustmentStatus.Location = new System.Drawing.Point(6, 3);
			this.labelAjustmentStatus.Margin = new System.Windows.Forms.Padding(24, 3, 3, 3);
			this.labelAjustmentStatus.Name = "labelAjustmentStatus";
			this.labelAjustmentStatus.Size = new System.Drawing.Size(904, 25);
			this.labelAjustmentStatus.TabIndex = 31;
			this.labelAjustmentStatus.Text = "Adjustment status:";
			// 
			// labelLevelCorStatus
			// 
			this.labelLevelCorStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelLevelCorStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLevelCorStatus.Location = new System.Drawing.Point(16, 31);
			this.labelLevelCorStatus.Name = "labelLevelCorStatus";
			this.labelLevelCorStatus.Size = new System.Drawing.Size(883, 25);
			this.labelLevelCorStatus.TabIndex = 32;
			this.labelLevelCorStatus.Text = "Level Correction:";
			// 
			// panelLiveImage
			// 
			this.panelLiveImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelLiveImage.Controls.Add(this.labelImage);
			this.panelLiveImage.Controls.Add(this.labelLiveImageLC);
			this.panelLiveImage.Location = new System.Drawing.Point(0, 315);
			this.panelLiveImage.Name = "panelLiveImage";
			this.panelLiveImage.Size = new System.Drawing.Size(917, 278);
			this.panelLiveImage.TabIndex = 49;
			// 
			// labelImage
			// 
			this.labelImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelImage.BackColor = System.Drawing.Color.Navy;
			this.labelImage.Location = new System.Drawing.Point(159, 3);
			this.labelImage.Margin = new System.Windows.Forms.Padding(3);
			this.labelImage.Name = "labelImage";
			this.labelImage.Size = new System.Drawing.Size(626, 260);
			this.labelImage.TabIndex = 40;
			// 
			// CalibrateDeviceMLVControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelLiveImage);
			this.Controls.Add(this.tabControlCalibration);
			this.Controls.Add(this.panelCardSelection);
			this.Controls.Add(this.panelAjustmentStatus);
			this.Name = "CalibrateDeviceMLVControl";
			this.Size = new System.Drawing.Size(920, 600);
			this.Load += new System.EventHandler(this.CalibrateDeviceMLVControl_Load);
			this.tabControlCalibration.ResumeLayout(false);
			this.tabPageLevelCorrection.ResumeLayout(false);
			this.groupDevlevel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLevelCorrection)).EndInit();
			this.tabPageCalibration.ResumeLayout(false);
			this.groupDev.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxGrayScale)).EndInit();
			this.tabPageScaleCalibration.ResumeLayout(false);
			this.groupDevScale.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCalibrationCard)).EndInit();
			this.panelCardSelection.ResumeLayout(false);
			this.panelCardSelection.PerformLayout();
			this.panelConfigureAdjustment.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMetricCalibModuleSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLightgreyCalib)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDarkgreyCalib)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlackCalib)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhiteCalib)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCardSelection)).EndInit();
			this.panelAjustmentStatus.ResumeLayout(false);
			this.panelLiveImage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only the lens caption depends on this value, and Load rebuilds that caption. A change
		/// therefore shows after the next Load.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ObjectiveType Objective
		{
			get
			{
				return this._objective;
			}
			set
			{
				this._objective = value;
			}
		}

		/// <summary>
		/// Read only inside Load, so a new code takes effect on the next Load. Load only ever sets
		/// a label to orange; it is Validate_CalibrateDeviceMLVControl that sets the colours back
		/// to black or red.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CalibDeviceDialogInputError
		{
			get
			{
				return _calibDeviceDialogInputError;
			}
			set
			{
				_calibDeviceDialogInputError = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CalibrationValidityTime
		{
			get
			{
				return _calibrationValidityTime;
			}
			set
			{
				_calibrationValidityTime = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CanManage
		{
			get
			{
				return _canManage;
			}
			set
			{
				this._canManage = value;
			}
		}

		/// <summary>
		/// Setter only. It takes up to two light source ids: the first goes to checkbox 1 and the
		/// second to checkbox 2, and entries beyond the second are ignored. A checkbox without an
		/// id is cleared and disabled.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<string> CalibatableLightSources
		{
			set
			{
				string strLight = "";

				// A null list leaves both checkboxes as they were. An empty list clears and
				// disables both.
				if( value != null )
				{
					// Rebinding a checkbox to a new id does not change its Checked state. Only the
					// empty branches clear it.
					if (value.Count>0)
					{
						checkBoxLightSet1.Text = "";
						checkBoxLightSet1.Tag = value[0];
						checkBoxLightSet1.Enabled = true;

						// Each checkbox takes its caption from the white-calibration row whose Tag
						// contains the source id. WhiteCalibrationInfo must be filled first, or
						// the caption stays empty. If several rows match, the last one wins.
						for(int i=0;i < listViewCalibratesWhite.Items.Count; i++)
						{
							try
							{
								// A row Tag that is not a string throws on the cast, and a null
								// Tag throws on Contains. Both are swallowed and the row is
								// skipped. Contains matches substrings, so an id such as "A" also
								// matches a row tagged "AB".
								strLight = (string)listViewCalibratesWhite.Items[i].Tag;

								if ( strLight.Contains(value[0]) )
								{
									checkBoxLightSet1.Text = listViewCalibratesWhite.Items[i].SubItems[0].Text;
								}
							}
							catch
							{}
						}
					}
					else
					{
						// An empty Tag makes SelectedLightSources return "" if this box is somehow
						// checked. The box is disabled here, so the user cannot check it.
						checkBoxLightSet1.Tag = "";
						checkBoxLightSet1.Text = "";
						checkBoxLightSet1.Checked = false;
						checkBoxLightSet1.Enabled = false;
					}

					// Same procedure as for checkbox 1, using the second id.
					if(value.Count>1)
					{
						checkBoxLightSet2.Text = "";
						checkBoxLightSet2.Tag = value[1];
						checkBoxLightSet2.Enabled = true;

						for(int i=0;i < listViewCalibratesWhite.Items.Count; i++)
						{
							try
							{
								strLight = (string)listViewCalibratesWhite.Items[i].Tag;

								if ( strLight.Contains(value[1]) )
								{
									checkBoxLightSet2.Text = listViewCalibratesWhite.Items[i].SubItems[0].Text;
								}
							}
							catch
							{}
						}
					}
					else
					{
						checkBoxLightSet2.Tag = "";
						checkBoxLightSet2.Text = "";
						checkBoxLightSet2.Checked = false;
						checkBoxLightSet2.Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// Returns the Tag ids of the checked boxes, so the ids come from the last
		/// CalibatableLightSources call. The result is empty when neither box is checked.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<string> SelectedLightSources
		{
			get
			{
				List<string> t = new List<string>();
				// Entries come out in checkbox order, set 1 before set 2.
				if (checkBoxLightSet1.Checked)
				{
					t.Add((string)checkBoxLightSet1.Tag);
				}

				if(checkBoxLightSet2.Checked)
				{
					t.Add((string)checkBoxLightSet2.Tag);
				}

				return t;
			}

			// A null list leaves both boxes as they are. Otherwise both are unchecked first, so an
			// entry that matches neither Tag simply leaves both boxes unchecked. Duplicate entries
			// have no extra effect.
			set
			{
				if(value != null)
				{
					string s ="";
					checkBoxLightSet1.Checked = false;
					checkBoxLightSet2.Checked = false;

					// Each checkbox is checked only when its Tag equals an entry. A null Tag
					// throws and is skipped by the catch.
					for(int i=0;i<value.Count;i++)
					{
						try
						{
							s = (string)checkBoxLightSet1.Tag;

							// String.CompareTo compares using the current culture, so this
							// equality test follows culture rules rather than a byte-by-byte
							// ordinal comparison.
							if(s.CompareTo(value[i]) == 0)
							{
								checkBoxLightSet1.Checked = true;
							}
						}
						catch
						{}

						try
						{
							s = (string)checkBoxLightSet2.Tag;

							if(s.CompareTo(value[i]) == 0)
							{
								checkBoxLightSet2.Checked = true;
							}
						}
						catch
						{}
					}
				}
			}
		}

		/// <summary>
		/// Setter only, and each assignment appends one row. Nothing in this control removes rows,
		/// so assigning the same data twice shows it twice. CalibatableLightSources reads the row
		/// Tags and first captions, so rows should be added before the light sources are set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<string> WhiteCalibrationInfo
		{
			set
			{
				try
				{
                    // Expects six strings: light type, date, valid-to, status, an integer flag (0
                    // shows blue, any other value red) and the row tag. A short list or a
                    // non-numeric flag throws before Add, so no row is added.
                    ListViewItem lvi = new ListViewItem();
					lvi.SubItems[0].Text = value[0];
					lvi.SubItems.Add(value[1]);
					lvi.SubItems.Add(value[2]);
					lvi.SubItems.Add(value[3]);

					// Entries after the sixth are ignored. int.Parse throws on null, on empty
					// text, on text that is not an integer and on values beyond the Int32 range.
					int k = int.Parse(value[4]);
					if( k == 0)
					{
						lvi.ForeColor = System.Drawing.Color.Blue;
					}
					else
					{
						lvi.ForeColor = System.Drawing.Color.Red;
					}

					// CalibatableLightSources searches this Tag for a light source id.
					lvi.Tag = value[5];
					listViewCalibratesWhite.Items.Add(lvi);
				}
				catch
				{}

			}
		}


		/// <summary>
		/// Takes the same six-string layout as WhiteCalibrationInfo and appends one row to the
		/// level-correction list. The first three strings fill the light type, date and valid-to
		/// columns, the fourth fills the status column, the fifth is the colour flag and the sixth
		/// is the Tag. A bad list adds nothing.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<string> LevelCalibrationInfo
		{
			set
			{
				try
				{
                    ListViewItem lvi = new ListViewItem();
					lvi.SubItems[0].Text = value[0];
					lvi.SubItems.Add(value[1]);
					lvi.SubItems.Add(value[2]);
					lvi.SubItems.Add(value[3]);

					int k = int.Parse(value[4]);
					if( k == 0)
					{
						lvi.ForeColor = System.Drawing.Color.Blue;
					}
					else
					{
						lvi.ForeColor = System.Drawing.Color.Red;
					}

					lvi.Tag = value[5];
					listViewCalibratesLevel.Items.Add(lvi);
				}
				catch
				{}

			}
		}


		/// <summary>
		/// Same layout as the other two status setters. The third string is read by no line here,
		/// but it must still be present so that the flag and the Tag sit at positions 4 and 5.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<string> ScaleCalibrationInfo
		{
			set
			{
				try
				{
                    // The valid-to column always shows "N/A", but the list still needs six entries
                    // for the flag and the tag.
                    ListViewItem lvi = new ListViewItem();
					lvi.SubItems[0].Text = value[0];
					lvi.SubItems.Add(value[1]);
					lvi.SubItems.Add("N/A");
					lvi.SubItems.Add(value[3]);

					int k = int.Parse(value[4]);
					if( k == 0)
					{
						lvi.ForeColor = System.Drawing.Color.Blue;
					}
					else
					{
						lvi.ForeColor = System.Drawing.Color.Red;
					}

					lvi.Tag = value[5];
					listViewCalibratesScale.Items.Add(lvi);
				}
				catch
				{}
			}
		}

		/// <summary>
		/// Read only. The value is the spin box value times 1000, with the fraction cut off by the
		/// int cast, so the spin box minimum of 0.001 mm gives 1 and its maximum of 1 mm gives
		/// 1000.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ModuleSizeReference
		{
			get
			{
				double md;
				int t;

				// Converts millimetres to thousandths. For example, 0.500 mm gives 500.
				md = System.Convert.ToDouble(this.numericUpDownMetricCalibModuleSize.Value);
				t = (int)(md * 1000);

				return t;
			}
		}


		/// <summary>
		/// The designer gives these spin boxes no decimal places, so the conversion in the getter
		/// returns the shown whole number. The setter throws ArgumentOutOfRangeException for values
		/// outside 1 to 9999.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int WhiteCalibration
		{
			get
			{
				return System.Convert.ToInt32(this.numericUpDownWhiteCalib.Value);
			}
			set
			{
				this.numericUpDownWhiteCalib.Value = (decimal)value;
			}
		}

		/// <summary>
		/// Same conversion and the same 1 to 9999 limit as WhiteCalibration.
		/// Validate_CalibrateDeviceMLVControl checks the narrower 450 to 850 range.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int LightgreyCalibration
		{
			get
			{
				return System.Convert.ToInt32(this.numericUpDownLightgreyCalib.Value);
			}
			set
			{
				this.numericUpDownLightgreyCalib.Value = (decimal)value;
			}
		}

		/// <summary>
		/// Same as the other reflectance properties. Validate_CalibrateDeviceMLVControl checks 150
		/// to 550.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DarkgreyCalibration 
		{
			get
			{
				return System.Convert.ToInt32(this.numericUpDownDarkgreyCalib.Value);
			}
			set
			{
				this.numericUpDownDarkgreyCalib.Value = (decimal)value;
			}
		}

		/// <summary>
		/// Same as the other reflectance properties. Validate_CalibrateDeviceMLVControl checks 1 to
		/// 300.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int BlackCalibration 
		{
			get
			{
				return System.Convert.ToInt32(this.numericUpDownBlackCalib.Value);
			}
			set
			{
				this.numericUpDownBlackCalib.Value = (decimal)value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DoLevelCorrection
		{
			get
			{
				// True only while the tab control is shown and this tab is selected.
				if(!tabControlCalibration.Visible)
					return false;

				return tabControlCalibration.SelectedTab == tabPageLevelCorrection;
			}
			set
			{
				// Only true switches the view and reruns the load logic. Setting false does
				// nothing.
				if(value)
				{
					_actionToDo = ActionDoLevel;
					CalibrateDeviceMLVControl_Load(this,null);
				}
			}
		}

		/// <summary>
		/// The getter reports whether the status panel is visible, not which action is stored. If
		/// Load threw before the view switch, the getter can disagree with the setter's last value.
		/// </summary>
		public bool DoShowCalibStatus
		{
			get
			{
				return panelAjustmentStatus.Visible;
			}
			set
			{
				if(value)
				{
					_actionToDo = ActionShowCalbiStatus;
					CalibrateDeviceMLVControl_Load(this,null);
				}
			}
		}

		/// <summary>
		/// Works like DoShowCalibStatus, but for the card selection panel that holds the light
		/// source boxes and the reflectance and module size inputs.
		/// </summary>
		public bool DoSelectCards
		{
			get
			{
				return panelCardSelection.Visible;
			}
			set
			{
				if(value)
				{
					_actionToDo = ActionSelectCards;
					CalibrateDeviceMLVControl_Load(this,null);
				}
			}
		}

		/// <summary>
		/// Reports true only while the reflectance tab is selected in a visible tab control.
		/// Setting it to false does nothing.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DoGreyCalibration
		{
			get
			{
				if(!tabControlCalibration.Visible)
					return false;

				return tabControlCalibration.SelectedTab == tabPageCalibration;
			}
			set
			{
				if(value)
				{
					_actionToDo = ActionDoGrey;
					CalibrateDeviceMLVControl_Load(this,null);
				}
			}
		}


		/// <summary>
		/// Works like DoGreyCalibration, but for the scale calibration tab.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DoScaleCalibration
		{
			get
			{
				if(!tabControlCalibration.Visible)
					return false;

				return tabControlCalibration.SelectedTab == tabPageScaleCalibration;
			}
			set
			{
				if(value)
				{
					_actionToDo = ActionDoScale;
					CalibrateDeviceMLVControl_Load(this,null);
				}
			}
		}

		public CalibrateDeviceMLVControl()
		{
			InitializeComponent();
			// The lens caption shows this default until the host sets Objective and Load runs
			// again.
			this._objective = ObjectiveType.AT_81037;
			this._isDeveloper = false;
			// Starts on the card selection view until a Do* setter picks another.
			_actionToDo = ActionSelectCards;
			myToolTip = new ToolTip();
			// Each picture box gets its own clone. The radio handlers dispose a box's current
			// image before replacing it, and the clone ensures that disposal leaves the resource
			// and the other boxes alone.
			this.pictureBoxCalibrationCard.Image = (Bitmap)Verifier.Device.Properties.Resources.imageNewCalibrationCard.Clone();
			this.pictureBoxCardSelection.Image = (Bitmap)Verifier.Device.Properties.Resources.imageNewCalibrationCard.Clone();
			// The finished icons are 4 px smaller than the label, so a 40x40 label gets a 36x36
			// icon.
			System.Drawing.Size s = labelLCFinished.Size;
			System.Drawing.Size s2 = new Size((s.Width-4), (labelLCFinished.Size.Height-4));
			labelLCFinished.Image = Functions.Preview((Image)Verifier.Device.Properties.Resources.imageProcessed, s2);
			labelGrayCalibFinished.Image = Functions.Preview((Image)Verifier.Device.Properties.Resources.imageProcessed, s2);
			labelScaleCalibFinished.Image = Functions.Preview((Image)Verifier.Device.Properties.Resources.imageProcessed, s2);
		}

		/// <summary>
		/// Runs both as the Load event and from the Do* setters with a null EventArgs. All texts
		/// are re-translated on every call, and the overlay canvas is created only once.
		/// </summary>
		private void CalibrateDeviceMLVControl_Load(object sender, EventArgs e)
		{
			// These flags are static, so every instance shows the same finished state.
			this.labelLCFinished.Visible = IsLCCalibFinished;
			this.labelGrayCalibFinished.Visible = IsGrayCalibFinished;
			this.labelScaleCalibFinished.Visible = IsScaleCalibFinished;

			// The caption is built as the translated word, a colon and the objective text, which
			// replaces the "{0}" placeholder set by the designer.
			string s = Localizator.Translate("SymbolResult.Text.Objective", "Lens");
			s += ": ";
			s += ObjectiveTypes.ToText(_objective);
			labelLensUsedLevel.Text = s;

			string tt = Localizator.Translate("SymbolResult.Text.ChangeValueSpinBoxControl","Change input value with mouse wheel or the spin box at the right side of this control");
			myToolTip.SetToolTip(numericUpDownMetricCalibModuleSize, tt);

			this.labelCalibrationCardType.Text = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageScaleCalibration.groupDevScale.labelCalibrationCardType", "Type of calibration card:");
			// This caption is set to a fixed string and not translated.
			this.radioButtonAutodetection.Text = "Art. No. 030.075.010 + Art. No. 030.075.020 + Art. No. 030.075.030";
			this.labelnstructionInputCalibrationValues.Text = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageCalibration.groupDev.labelnstructionInputCalibrationValues", "- Type the reference reflectance values in the appropriate fields.");
			string tmp = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageCalibration.groupDev.labelInputWhiteCalibration", "White reflection factor [min.{0}, max.{1}]:");
			// The translated text may have no valid {0}/{1} placeholders. Format then throws, and
			// the text is shown unformatted.
			try {
				// These numbers repeat MinWhiteCalib and MaxWhiteCalib and must change with them.
				// The same applies to the three blocks below.
				tmp = String.Format(tmp, new decimal(700), new decimal(1000));
			} catch {
			}
			labelInputWhiteCalibration.Text = tmp;
			tmp = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageCalibration.groupDev.labelInputLightgreyCalibration", "Light grey reflection factor [min.{0}, max.{1}]:");
			try {
				tmp = String.Format(tmp, new decimal(450), new decimal(850));
			} catch {
			}
			labelInputLightgreyCalibration.Text = tmp;
			tmp = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageCalibration.groupDev.labelInputDarkgreyCalibration", "Dark grey reflection factor [min.{0}, max.{1}]:");
			try {
				tmp = String.Format(tmp, new decimal(150), new decimal(550));
			} catch {
			}
			labelInputDarkgreyCalibration.Text = tmp;
			tmp = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageCalibration.groupDev.labelInputBlackCalibration", "Black reflection factor [min.{0}, max.{1}]:");
			try {
				tmp = String.Format(tmp, new decimal(1), new decimal(300));
			} catch {
			}
			labelInputBlackCalibration.Text = tmp;
			this.labelScaleCalibrationInputModulesize.Text = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageScaleCalibration.groupDevScale.labelScaleCalibrationInputModulesize", "- Input the reference module size in the field below. ");
			// sn starts with an English default, which the by-ref Translate call may replace. The
			// result names all three group boxes.
			string sn = "Device type";
			DeviceTypes dt = this._device.Type;
			Localizator.Translate("DeviceTypes."+dt.ToString(), ref sn);
			this.groupDev.Text = sn;
			this.groupDevlevel.Text = sn;
			this.groupDevScale.Text = sn;
			sn = Localizator.Translate("SymbolResult.Text.LightType", "Light Type");
			this.columnHeaderLevelCalibLEDType.Text = sn; this.columnHeaderWhiteCalibLEDType.Text = sn; this.columnHeaderScaleCalibLEDType.Text = sn;
			sn = Localizator.Translate("SymbolResult.Text.CalibrationDate", "Calibration Date");
			this.columnHeaderWhiteCalibDate.Text = sn; this.columnHeaderScaleCalibDate.Text = sn; this.columnHeaderLevelCalibDate.Text = sn;
			sn = Localizator.Translate("SymbolResult.Text.ValidTo", "Valid To");
			this.columnHeaderWhiteCalibValid.Text = sn; this.columnHeaderScaleCalibValideTo.Text = sn; this.columnHeaderLevelCalibValidTo.Text = sn;
			sn = Localizator.Translate("SymbolResult.Text.Status", "Status");
			this.columnHeaderLevelCalibStatus.Text = sn; this.columnHeaderScaleCalibStatus.Text = sn; this.columnHeaderWhiteCalibStatus.Text = sn;
			// s2 is appended to the reflectance instruction here and, further down, to the scale
			// instruction.
			string s2 = Localizator.Translate("CalibrateDeviceMLVControl.Text.PressOKToStartAdjustment", "Then press the OK Button to start adjustment.");
			sn = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageCalibration.groupDev.labelInstruction", "- Set the device on grey reflectance and grid target. The four reflectance field must be in the middle of the image, the brightest field to the top left and the darkest field to the bottom right.");

			this.labelInstruction.Text = sn + " " + s2;
			// These status captions copy the current tab page captions, so they show whatever text
			// the tabs carry when Load runs.
			this.labelLevelCorStatus.Text = this.tabPageLevelCorrection.Text + ":";
			this.labelGrayCalibStatus.Text = this.tabPageCalibration.Text + ":";
			this.labelScaleCalibstatus.Text = this.tabPageScaleCalibration.Text + ":";
			this.labelSelectLightSource.Text = Localizator.Translate("TransWin32.Text.SelectLightSource", "Select light source") + ":";
			this.labelInputTargetValue.Text = Localizator.Translate("CalibrateDeviceMLVControl.labelInputTargetValue", "Input Target values on calibration card:");
			this.labelLiveImageLC.Text = Localizator.Translate("TransWin32Form.toolstripMain.toolStart2DLiveImage", "Live image") + ":";
			this.labelAjustmentStatus.Text = Localizator.Translate("TransWin32.Text.AdjustmentStatus", "Adjustment status") + ":";
			try
			{
				// Developer mode needs both permission nodes. If the lookup throws, the previous
				// value stays.
				_isDeveloper = Configuration.User.PermissionNode["DEVELOPER"] != null && Configuration.User.PermissionNode["SUPPORTTEST"] != null;
			}
			catch(Exception)
			{}
			// Disabled on every Load, so the user cannot pick it. It becomes checked only through
			// SetModuleSizeForScaleCalib with card type 2.
			this.radioButtonAutodetection.Enabled = false;
			try 
			{
				DeviceTypes xx = this._device.Type;

				if (DeviceType.is2DDevice(xx))
				{
					// Replace changes every matching digit in the title, not only the step number.
					// "Step 1" becomes "Step 2" in the reflectance title and "Step 2" becomes
					// "Step 1" in the level title, and any other such digit in a translated title
					// changes as well.
					String z = labelInstructionCalibration.Text;
					z = z.Replace("1", "2");
					labelInstructionCalibration.Text = z;
					z = labelLevelCorrectionTitel.Text;
					z = z.Replace("2", "1");
					labelLevelCorrectionTitel.Text = z;
				}

				String x = "Please position the Fabrikam calibration card, such that the code marked by the arrow is in the center of the live image and parallel to the crosslines.";
				// Overwrites the designer instruction on every Load. The fallback text x is used
				// when no translation exists.
				labelScaleCalibrationInstruction.Text = Localizator.Translate("CalibrateDeviceMLVControl.labelScaleCalibrationInstruction2D", x) + " " + s2;

				// Only the exact values 1, 2, 4, 8 and 16 tint a label orange. Any other positive
				// value leaves all labels unchanged.
				if (_calibDeviceDialogInputError > 0)
				{
					Color c = Color.FromArgb(0xff, 0xa5, 0x00);
					if (_calibDeviceDialogInputError == 1)
					{
						labelScaleCalibrationLimitingModuleSize.ForeColor = c;
					}
					else if (_calibDeviceDialogInputError == 2)
					{
						labelInputWhiteCalibration.ForeColor = c;
					}
					else if (_calibDeviceDialogInputError == 4)
					{
						labelInputLightgreyCalibration.ForeColor = c;
					}
					else if (_calibDeviceDialogInputError == 8)
					{
						labelInputDarkgreyCalibration.ForeColor = c;
					}
					else if (_calibDeviceDialogInputError == 16)
					{
						labelInputBlackCalibration.ForeColor = c;
					}
				}

				// Exactly one of the status panel, the card selection and the calibration tabs is
				// shown, chosen by _actionToDo.
				if( this._actionToDo == ActionShowCalbiStatus)
				{
					panelAjustmentStatus.Visible = true;
					panelCardSelection.Visible = false;
					tabControlCalibration.Visible = false;
				}
				else if(this._actionToDo == ActionSelectCards)
				{
					panelAjustmentStatus.Visible = false;
					panelCardSelection.Visible = true;
					tabControlCalibration.Visible = false;
				}
				else if(this._actionToDo == ActionDoLevel)
				{
					panelAjustmentStatus.Visible = false;
					panelCardSelection.Visible = false;
					tabControlCalibration.Visible = true;
					tabControlCalibration.SelectedTab = tabPageLevelCorrection;
				}
				else if(this._actionToDo == ActionDoGrey)
				{
					panelAjustmentStatus.Visible = false;
					panelCardSelection.Visible = false;
					tabControlCalibration.Visible = true;
					tabControlCalibration.SelectedTab = tabPageCalibration;
				}
				else if(this._actionToDo == ActionDoScale)
				{
					panelAjustmentStatus.Visible = false;
					panelCardSelection.Visible = false;
					tabControlCalibration.Visible = true;
					tabControlCalibration.SelectedTab = tabPageScaleCalibration;
				}

				// The live image is shown only alongside the calibration tabs.
				panelLiveImage.Visible = tabControlCalibration.Visible;
				// Reapplies the images and module size for whichever card radio is checked.
				this.panelConfigureAdjustment.Visible = this.radioButtonNewCard.Checked;
				// Both handlers are called directly with null event arguments, which they never
				// read. This reapplies the card pictures and the module size for the current radio
				// selection.
				if (this.radioButtonAutodetection.Checked)
				{
					this.radioButtonAutodetection_CheckedChanged(this, null);
				}
				else
				{
					this.radioButtonNewCard_CheckedChanged(this, null);
				}
			}
			catch
			{}

			// Created only once, so later Loads keep the same canvas and the scan it holds.
			if(_overlayCanvas == null)
			{
				_overlayCanvas = new OverlayLiveImageCanvas(this.labelImage);
			}
		}

		/// <summary>
		/// Returns true only when every reflectance value is within its constant range and, for
		/// non-developers, the module size is within _minScale to _maxScale. Label colours are
		/// updated even when the method returns true.
		/// </summary>
		public bool Validate_CalibrateDeviceMLVControl()
		{
			bool ret = true;
			string s = "";

			// The spin boxes accept 1 to 9999, so these constants are the real limits. Every
			// out-of-range field adds one line to a single message, and its label turns red.
			// Fields back in range reset to black.
			if (this.numericUpDownWhiteCalib.Value > MaxWhiteCalib)
			{
				// The first message is added without a line break. Each later message is prefixed
				// with "\r\n", so the box shows one problem per line. For example, white 650 and
				// black 320 produce two lines.
				s = Localizator.Translate("CalibrateDeviceMLVControl.ErrorMsg.MaximalWhiteExceeded", "Maximal value for white calibration is exceeded!");
			}

			if (this.numericUpDownWhiteCalib.Value < MinWhiteCalib)
			{
				if (s.Length > 0)
				{
					s += "\r\n";
				}
				s += Localizator.Translate("CalibrateDeviceMLVControl.ErrorMsg.MinimalWhiteExceeded","Minimal value for white calibration is exceeded!");
			}

			// The colour is recomputed from both bounds, so a label turned red by an earlier call
			// goes back to black once its value is in range.
			labelInputWhiteCalibration.ForeColor = ((this.numericUpDownWhiteCalib.Value > MaxWhiteCalib) || (this.numericUpDownWhiteCalib.Value < MinWhiteCalib)) ? Color.Red : Color.Black;

			if (this.numericUpDownLightgreyCalib.Value > MaxLightgreyCalib)
			{
				if (s.Length > 0)
				{
					s += "\r\n";
				}
				s += Localizator.Translate("CalibrateDeviceMLVControl.ErrorMsg.MaximalLightgreyWhiteExceeded", "Maximal value for light grey calibration is exceeded!");
			}

			if (this.numericUpDownLightgreyCalib.Value < MinLightgreyCalib)
			{
				if (s.Length > 0)
				{
					s += "\r\n";
				}
				s += Localizator.Translate("CalibrateDeviceMLVControl.ErrorMsg.MinimalLightgreyExceeded","Minimal value for light grey calibration is exceeded!");
			}

			labelInputLightgreyCalibration.ForeColor = ((this.numericUpDownLightgreyCalib.Value > MaxLightgreyCalib) || (this.numericUpDownLightgreyCalib.Value < MinLightgreyCalib)) ? Color.Red : Color.Black;

			if (this.numericUpDownDarkgreyCalib.Value > MaxDarkgreyCalib)
			{
				if (s.Length > 0)
				{
					s += "\r\n";
				}
				s += Localizator.Translate("CalibrateDeviceMLVControl.ErrorMsg.MaximalDarkgreyExceeded", "Maximal value for dark grey calibration is exceeded!");
			}

			if (this.numericUpDownDarkgreyCalib.Value < MinDarkgreyCalib)
			{
				if (s.Length > 0)
				{
					s += "\r\n";
				}
				s += Localizator.Translate("CalibrateDeviceMLVControl.ErrorMsg.MinimalDarkgreyExceeded","Minimal value for dark grey calibration is exceeded!");
			}

			labelInputDarkgreyCalibration.ForeColor = ((this.numericUpDownDarkgreyCalib.Value > MaxDarkgreyCalib) || (this.numericUpDownDarkgreyCalib.Value < MinDarkgreyCalib)) ? Color.Red : Color.Black;

			if (this.numericUpDownBlackCalib.Value > MaxBlackCalib)
			{
				if (s.Length > 0)
				{
					s += "\r\n";
				}
				s += Localizator.Translate("CalibrateDeviceMLVControl.ErrorMsg.MaximalBlackExceeded", "Maximal value for black calibration is exceeded!");
			}

			if (this.numericUpDownBlackCalib.Value < MinBlackCalib)
			{
				if (s.Length > 0)
				{
					s += "\r\n";
				}
				s += Localizator.Translate("CalibrateDeviceMLVControl.ErrorMsg.MinimalBlackExceeded", "Minimal value for black calibration is exceeded!");
			}

			labelInputBlackCalibration.ForeColor = ((this.numericUpDownBlackCalib.Value > MaxBlackCalib) || (this.numericUpDownBlackCalib.Value < MinBlackCalib)) ? Color.Red : Color.Black;
			// Users with both developer permissions skip the module size range check. The
			// reflectance checks still apply to them.
			if (!_isDeveloper)
			{
				// maxV holds the lower bound _minScale and minV the upper bound _maxScale. A value
				// outside 0.2 to 0.8 mm is rejected, and the message prints the lower bound first.
				float maxV = _minScale;
				float minV = _maxScale;

				// decimal to float may lose precision in the last digits, but the spin box's three
				// decimal places are far within float precision.
				float actV = (float)numericUpDownMetricCalibModuleSize.Value;

				// For example, with the bounds at 0.2 and 0.8, a value of 0.150 is below the lower
				// bound and is rejected, while 0.200 and 0.800 pass because the comparisons are
				// strict.
				if (( actV > minV) || ( actV < maxV))
				{
					if (s.Length > 0)
					{
						s += "\r\n";
					}
					s += Localizator.Translate("SymbolResult.Text.InputNotValid", "The input value is not valid.");
					s += " "+ Localizator.Translate("SymbolResult.Text.Min", "min") + ": " + maxV.ToString();
					s += ", "+ Localizator.Translate("SymbolResult.Text.Max", "max") + ": " + minV.ToString();

					labelScaleCalibrationLimitingModuleSize.ForeColor = Color.Red;
				}
				else
					labelScaleCalibrationLimitingModuleSize.ForeColor = Color.Black;
			}

			// Returns false and shows one box listing every problem. Returns true with no message
			// when all fields pass.
			if (s.Length > 0)
			{
				// Shows all collected lines in one stop-icon box titled with the product name,
				// then returns false.
				ret = false;
				FlexibleMessagingBox.Show(s, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

			return ret;
		}

		/// <summary>
		/// Turns an XML scan node into a bitmap and makes it the canvas's current frame, zoomed to
		/// fit labelImage. Any failure drops the frame without a message.
		/// </summary>
		public void AddScanImage(System.Xml.XmlNode xmlNode)
		{
			// Frames are ignored while a status or card-selection view is shown, because the live
			// image panel is hidden then.
			if(!this.tabControlCalibration.Visible)
				return;

			try
			{
				if( _oldBmp != null )
					_oldBmp.Dispose();
			}
			catch
			{}

			System.Drawing.Bitmap bmp =null;
			try
			{
				// Defaults to Unknown when the DATA element or its TYPE attribute is missing or
				// cannot be parsed. Such a frame is still shown, only without the live-image tag.
				ScanType type = ScanType.Unknown;
				try
				{
					type = ScanTypes.Parse(xmlNode["DATA"].Attributes["TYPE"].Value);
				}
				catch
				{}
				
				// If this returns null, the Palette access below throws and the frame is dropped
				// by the outer catch.
				bmp  = BasicFunctions.CreateBmpFromDataTag(xmlNode);
				// Palette returns a copy, so the edited copy must be assigned back. An 8-bit
				// indexed image gets a 256-step grey ramp. A bitmap without a palette has no
				// entries, and the loop does nothing.
				System.Drawing.Imaging.ColorPalette pal = bmp.Palette;
				for(int i=0; i<pal.Entries.Length;i++)
				{
					pal.Entries[i] = Color.FromArgb(i,i,i);
				}
				bmp.Palette = pal;

				// The bitmap Tag is ";LiveImage" for live frames and empty for all others.
				string tag = "";
				if(type == ScanType.LiveImage)
				{
					tag += ";LiveImage";
				}

				bmp.Tag = tag;

				// Mirroring defaults to on when the user setting is missing or unreadable. The two
				// device types below always turn it off.
				bool mir = true;
				try
				{
					mir = bool.Parse(Configuration.User.Xml["VIEW"].Attributes["MIRRORIMAGE"].Value);
				}
				catch
				{}

				DeviceTypes xx = this._device.Type;
				// special device & overrides config
				if(xx == DeviceTypes.BRARIVO_IVT_Handheld || xx == DeviceTypes.BRARIVO_IVT_Intergated) // handheld and integrated not MIRR.
					mir = false;
				// Set on every frame, so a change in the user's mirror setting takes effect with
				// the next scan.
				this._overlayCanvas.IsMirrorImage = mir;
				this._overlayCanvas.IsScanFromFile = false;

				// The previous scan is disposed before the new bitmap replaces it, so one frame is
				// held at a time.
				if(this._overlayCanvas.ImageScan != null)
				{
					this._overlayCanvas.ImageScan.Dispose();
					this._overlayCanvas.ImageScan = null;
				}

				// The canvas now owns bmp. Dispose and the next call to this method release it.
				this._overlayCanvas.ImageScan = bmp;

				System.Drawing.Size s = bmp.Size;
				// Picks the smaller ratio so the whole image fits the label. For example, a
				// 640x480 image in a 626x260 label gives min(0.978, 0.542) = 0.542.
				float z = (float)this.labelImage.Width / (float)s.Width;
				z = Math.Min(z, (float)this.labelImage.Height / (float)s.Height);
				this._overlayCanvas.ZoomFactor = z;

				// Signals the canvas that a new scan has arrived. Invalidate(true) then repaints
				// labelImage and its children so the frame appears.
				this._overlayCanvas.AddCountOfScan();
				this.labelImage.Invalidate(true);
			}
			catch(Exception e1)
			{
				// The exception is discarded. The frame is lost, and the previous scan may already
				// have been disposed.
				e1.ToString();
			}
		}

		/// <summary>
		/// Stores the module size for a card type in radioButtonNewCard.Tag and checks the matching
		/// radio. For example, card type 0 with mdnew 400 and mdold 500 stores 500 and checks the
		/// new card; the spin box shows 0.5 only after Load calls the new-card handler.
		/// </summary>
		public void SetModuleSizeForScaleCalib(int cardtype, int mdnew, int mdold)
		{
			int t = 0;
			// Card type 0 uses the old module size. Type 2 selects autodetection, and every other
			// type selects the new card.
			if (cardtype == 0)
			{
				mdnew = mdold;
			}
			// The Tag must be set before Checked changes. The autodetection CheckedChanged handler
			// reads it to fill the module size field.
			this.radioButtonNewCard.Tag = mdnew;

			// Setting Checked to true raises CheckedChanged, so the autodetection handler runs at
			// once and loads the Tag into the spin box. The new-card radio in the same panel is
			// unchecked automatically.
			if (cardtype == 2)
			{
				this.radioButtonAutodetection.Checked = true;
				t = mdnew;
			}
			else
			{
				// Setting Checked in code does not raise Click, and the new-card handler is wired
				// to Click. Load calls that handler directly to apply the image and value.
				this.radioButtonNewCard.Checked = true;
				t = mdnew;
			}

			// Sets the 0.2 to 0.8 mm bounds and their caption, which also prepares
			// Validate_CalibrateDeviceMLVControl.
			setModuleSizeSettingToView(t);
		}

		/// <summary>
		/// Builds the module size caption from the bounds, for example "Module Size
		/// [0.2mm-0.8mm]:". float.ToString follows the current culture, so some cultures show
		/// "0,2".
		/// </summary>
		void setModuleSizeSettingToView(int moduleSizeSetting)
		{
			string m_s = Localizator.Translate("SymbolResult.Text.ModuleSize", "Module Size");
			// The accepted range is fixed here at 0.2 to 0.8 mm.
			// Validate_CalibrateDeviceMLVControl reads these two fields for its range check.
			_minScale = 0.2F;
			_maxScale = 0.8F;
			m_s += " [" + _minScale.ToString() + "mm-" + _maxScale.ToString() + "mm]:";
			labelScaleCalibrationLimitingModuleSize.Text = m_s;
			// Refresh redraws the label at once instead of waiting for the next paint cycle.
			this.labelScaleCalibrationLimitingModuleSize.Refresh();
		}

		private void radioButtonOldCard_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Wired to the radio's Click event and also called directly by Load. When the radio is
		/// unchecked, it only hides the reflectance and module size panel.
		/// </summary>
		private void radioButtonNewCard_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radioButtonNewCard.Checked)
			{
				// Each box owns its own clone, so the old one is disposed before being replaced.
				// Cloning keeps the other boxes and the resource bitmap untouched.
				if (this.pictureBoxCalibrationCard.Image != null)
					this.pictureBoxCalibrationCard.Image.Dispose();
				if (this.pictureBoxLevelCorrection.Image != null)
					this.pictureBoxLevelCorrection.Image.Dispose();
				if (this.pictureBoxCardSelection.Image != null)
					this.pictureBoxCardSelection.Image.Dispose();
				if (this.pictureBoxGrayScale.Image != null)
					this.pictureBoxGrayScale.Image.Dispose();

				// The level correction picture is the same for both card types. Only the grey,
				// scale and selection pictures differ.
				this.pictureBoxLevelCorrection.Image = (Bitmap)Verifier.Device.Properties.Resources.imageVCK_CalibrationCard_LC.Clone();
				this.pictureBoxGrayScale.Image = (Bitmap)Verifier.Device.Properties.Resources.imageNewCalibrationCardGray.Clone();
				this.pictureBoxCalibrationCard.Image = (Bitmap)Verifier.Device.Properties.Resources.imageNewCalibrationCard.Clone();
				this.pictureBoxCardSelection.Image = (Bitmap)Verifier.Device.Properties.Resources.imageNewCalibrationCard.Clone();

				try
				{
					// The cast fails if the Tag is null or not an int. Setting Value fails if the
					// result is outside 0.001 to 1. Either way the catch falls back to 0.5 mm.
					int moduleSizeSetting = (int)this.radioButtonNewCard.Tag;
					setModuleSizeSettingToView(moduleSizeSetting);
					// For example, a Tag of 450 gives 0.45 mm. A Tag of 2000 gives 2, which is
					// above the spin box maximum of 1, so setting Value throws and the catch sets
					// 0.5.
					float md = (float)moduleSizeSetting / 1000;
					this.numericUpDownMetricCalibModuleSize.Value = (decimal)md;
				}
				catch
				{
					this.numericUpDownMetricCalibModuleSize.Value = 0.5M;
				}

				// The selection picture is resized for the new card's image. The autodetection
				// handler restores 420 by 142.
				this.pictureBoxCardSelection.Height = 237;
				this.pictureBoxCardSelection.Width = 356;
			}

			// Keeps the input panel visible only while the new card is selected.
			this.panelConfigureAdjustment.Visible = this.radioButtonNewCard.Checked;
		}

		/// <summary>
		/// Draws a blue arrow over the scale card picture pointing at the symbol that fits the
		/// entered module size. It also sets the module size label colour on each repaint.
		/// </summary>
		private void pictureBoxCalibrationCard_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				float moduleSize = (float)this.numericUpDownMetricCalibModuleSize.Value;
				int w = this.pictureBoxCalibrationCard.Width;
				int h = this.pictureBoxCalibrationCard.Height;

				// -1 marks "no arrow". It stays -1 when the new card is selected but no band below
				// matches the size.
				float x = -1;
				float y = -1;
				float w2 = -1;
				float h2 = -1;

				float px;
				float py;

				// Distances from the three nominal sizes 0.5, 0.75 and 0.25 mm, which choose the
				// symbol in the bands below.
				double d1 = Math.Abs(moduleSize - 0.5);
				double d2 = Math.Abs(moduleSize - 0.75);
				double d3 = Math.Abs(moduleSize - 0.25);
				if (radioButtonNewCard.Checked )
				{
					// The nearest nominal size picks which card symbol gets the arrow, and the
					// tests run in this order. For example, 0.55 falls in the first band (d1 =
					// 0.05). 0.65 gives d1 = 0.15 and d2 = 0.10, so it takes the second band. 0.35
					// gives d1 = 0.15, d2 = 0.40 and d3 = 0.10, so it takes the third.
					if (d1 <= 0.1)
					{
						// Positions are fractions of the box size, so the arrow follows the
						// stretched card image when the box is resized.
						x = 0.746F*w;
						y = 0.611F*h;
						w2 = 0.071F*w;
						h2 = 0.111F*h;
					}
					else if(d2 <= 0.25)
					{
						x = 0.621F*w;
						y = 0.567F*h;
						w2 = 0.100F*w;
						h2 = 0.158F*h;
					}
					else if(d3 <= 0.25)
					{
						x = 0.841F*w;
						y = 0.646F*h;
						w2 = 0.050F*w;
						h2 = 0.078F*h;
					}
				}
				else
				{
					// With the autodetection card there is one fixed target, whatever the module
					// size.
					x = 0.196F*w;
					y = 0.678F*h;
					w2 = 0.107F*w;
					h2 = 0.167F*h;
				}

				// Outside 0.2 to 0.8 mm no arrow is drawn and the size label turns red. This
				// repaint can override the colour Validate_CalibrateDeviceMLVControl set.
				if( moduleSize < 0.2 || moduleSize > 0.8)
				{
					x = -1;
				}

				if (x != -1)
				{
					// The arrow is anchored a third of the way down the symbol and rises 2*h2
					// above it. StartCap puts the head at the symbol end.
					x = x + w2/2;
					y = y + h2/3;

					px = x;
					py = y - 2*h2;
					// Fully opaque blue, 8 pixels wide.
					Pen p = new Pen(Color.FromArgb(255, 0, 0, 255), 8);
					p.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
					e.Graphics.DrawLine(p, x, y, px, py);

					this.labelScaleCalibrationLimitingModuleSize.ForeColor = Color.Black;
				}
				else
				{
					this.labelScaleCalibrationLimitingModuleSize.ForeColor = Color.Red;
				}

			}
			catch
			{}
		}

		/// <summary>
		/// Also repaints the card picture so the arrow follows the new value.
		/// </summary>
		private void numericUpDownMetricCalibModuleSize_ValueChanged(object sender, EventArgs e)
		{
			// Stores the value in thousandths of a millimetre, e.g. 0.500 -> 500. Switching card
			// radios later restores it as 500 / 1000 = 0.5.
			this.radioButtonNewCard.Tag = (int)(numericUpDownMetricCalibModuleSize.Value * 1000);
			// Refresh repaints at once, so the arrow moves while the user is still changing the
			// value.
			this.pictureBoxCalibrationCard.Refresh();
		}

		/// <summary>
		/// Repaints on key release as well, so a value the user typed in is reflected in the arrow.
		/// </summary>
		private void numericUpDownMetricCalibModuleSize_KeyUp(object sender, KeyEventArgs e)
		{
			// Redraws the arrow for the current value and sets the tooltip again.
			this.pictureBoxCalibrationCard.Refresh();
			string tt = Localizator.Translate("SymbolResult.Text.ChangeValueSpinBoxControl","Change input value with mouse wheel or the spin box at the right side of this control");
			myToolTip.SetToolTip(numericUpDownMetricCalibModuleSize, tt);
		}

		/// <summary>
		/// Wired to CheckedChanged, so it runs both when the radio is checked and when it is
		/// unchecked, and does work only when checked. Load also calls it directly. It leaves
		/// panelConfigureAdjustment alone; Load sets that panel from the new-card radio.
		/// </summary>
		private void radioButtonAutodetection_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radioButtonAutodetection.Checked)
			{
				if (this.pictureBoxCalibrationCard.Image != null)
					this.pictureBoxCalibrationCard.Image.Dispose();
				if (this.pictureBoxLevelCorrection.Image != null)
					this.pictureBoxLevelCorrection.Image.Dispose();
				if (this.pictureBoxCardSelection.Image != null)
					this.pictureBoxCardSelection.Image.Dispose();
				if (this.pictureBoxGrayScale.Image != null)
					this.pictureBoxGrayScale.Image.Dispose();

				this.pictureBoxLevelCorrection.Image = (Bitmap)Verifier.Device.Properties.Resources.imageVCK_CalibrationCard_LC.Clone();
				this.pictureBoxGrayScale.Image = (Bitmap)Verifier.Device.Properties.Resources.imageVCK_CalibrationCard_Gray.Clone();
				this.pictureBoxCalibrationCard.Image = (Bitmap)Verifier.Device.Properties.Resources.imageVCK_CalibrationCard_Scale.Clone();
				this.pictureBoxCardSelection.Image = (Bitmap)Verifier.Device.Properties.Resources.imageVCK_CalibrationCards.Clone();
			
				try
				{
					// Same fallback as the new-card handler: no int Tag, or a value outside 0.001
					// to 1, gives 0.5 mm.
					int moduleSizeSetting = (int)this.radioButtonNewCard.Tag;
					setModuleSizeSettingToView(moduleSizeSetting);
					float md = (float)moduleSizeSetting / 1000;
					this.numericUpDownMetricCalibModuleSize.Value = (decimal)md;
				}
				catch
				{
					this.numericUpDownMetricCalibModuleSize.Value = 0.5M;
				}

				// Restores the wide, low shape used for the autodetection selection picture.
				this.pictureBoxCardSelection.Width = 420;
				this.pictureBoxCardSelection.Height = 142;
			}
		}

		/// <summary>
		/// 2 means autodetection and 1 means the new card. The value is only updated when
		/// getCaliCardType runs.
		/// </summary>
		public static int CalibrationCardType = 1;

		/// <summary>
		/// Copies the current radio state into the static CalibrationCardType. Any state other than
		/// autodetection being checked, including neither radio being checked, gives 1.
		/// </summary>
		public void getCaliCardType()
		{
			if (radioButtonAutodetection.Checked)
			{
				CalibrationCardType = 2;
			}
			else
				CalibrationCardType = 1;
		}

		/// <summary>
		/// Public and static, so one set of values is shared by every instance. Load reads them to
		/// show the finished icons, which means a change appears on the next Load.
		/// </summary>
		public static bool IsLCCalibFinished = false;
		public static bool IsGrayCalibFinished = false;
		public static bool IsScaleCalibFinished = false;
	
	}
}
