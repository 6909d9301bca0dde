/*
 * Shows one 1D multiple-measurement verification result inside a document view. The view shows a
 * coloured grade banner, seven parameter grade bars, an error and comment tab control,
 * overall-grade and article-database tabs, a tab-separated result table painted on a scrolling
 * panel, and the scan image with its scan lines. On Load the view subscribes to owner-document
 * events and calls Reload, which takes the ScanResult from a ScanDocument or
 * IndividualScanDocument and refills the controls. Later document events re-run Reload or the
 * narrower ReloadTitel and ReloadComment. PrintCaptureScreen snapshots panelView into
 * _memoryImage, and its PrintPage handler lays that image out on a landscape page with device,
 * contact and comment text around it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Ixberel.IO.Localization;
using Verifier.SymbolResult;

namespace Verifier.Controls
{
	/// <summary>
	/// Gets OwnerDocument and the overridable Reload from ViewBase. Every result control sits in
	/// panelView, which in turn sits in the scrolling panel1.
	/// </summary>
	internal class Multi1DMeasureView : ViewBase, IView
	{
		#region Reset Components initialization
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Has no parent after InitializeComponent. Reload docks it into the first page of
		/// tabControlTraditionalandError on the first reload that finds that page empty.
		/// </summary>
		private Verifier.Controls.ErrorList valuationErrors;
		/// <summary>
		/// Shown only through the "ADBTabpage" tab, which Reload adds when CreateADBInfo returns
		/// text.
		/// </summary>
		private TextContent articleDatabaseInfo;
		/// <summary>
		/// Hosted by the "GradingTabpage" tab, which Reload creates once in tabControlDeviation.
		/// </summary>
		private SRPGradeControl srpgradingCtrl;
		/// <summary>
		/// ReloadComment places this in the comment tab. It sets the field to null when it removes
		/// that tab, and builds a fresh instance when a comment appears again.
		/// </summary>
		private UserComment userComments;
		private System.Windows.Forms.Label labelScanReflectanceProfileClass;
		private System.Windows.Forms.Label labelSelectedGrade;
		private Verifier.Controls.EvaluationGrade evaluationgradeDecode;
		private Verifier.Controls.EvaluationGrade evaluationgradeMinimumEdgeContrast;
		private Verifier.Controls.EvaluationGrade evaluationgradeModulation;
		private Verifier.Controls.EvaluationGrade evaluationgradeRminRmax;
		private Verifier.Controls.EvaluationGrade evaluationgradeDefects;
		private Verifier.Controls.EvaluationGrade evaluationgradeDecodability;
		private Verifier.Controls.EvaluationGrade evaluationgradeSymbolcontrast;
		private System.Windows.Forms.Label textScanReflectanceProfileClass;
		private System.Windows.Forms.Label textSelectedGrade;
		/// <summary>
		/// Page 0 is the Error page. Page 1, when present, is the user-comment page; ReloadComment
		/// relies on that index.
		/// </summary>
		private System.Windows.Forms.TabControl tabControlTraditionalandError;
		private System.Windows.Forms.TabPage tabPageError;
		/// <summary>
		/// Starts with no pages. Reload adds the overall-grade tab and, when there is
		/// article-database text, the ADB tab.
		/// </summary>
		private System.Windows.Forms.TabControl tabControlDeviation;
		/// <summary>
		/// panel1 shows scroll bars. Multi1DMeasureView_SizeChanged either docks panelView to fill
		/// it or gives panelView a fixed size so panel1 scrolls.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelView;
		private System.Windows.Forms.Label labelCaption;
		private System.Windows.Forms.Label textSymbol;
		/// <summary>
		/// A scrolling frame around panelTable. Reload resizes panelTable to the measured table
		/// size, so this frame's scroll bars follow the table.
		/// </summary>
		private System.Windows.Forms.UserControl panelFrame;

        private System.Windows.Forms.UserControl panelTable;
		/// <summary>
		/// Not placed in any container. Only its Width (900) is read, as the width of the template
		/// cell rectangle in CreateTableGrafics.
		/// </summary>
		private System.Windows.Forms.UserControl panelDocument;
		private Verifier.Controls.Result1DImageControl resultImageControl;
		private Verifier.Controls.SymbologyAndContent symbologyContent;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) {
			// Events, child components and the capture bitmap are released only on the disposing
			// path.
			if(disposing) {
				if(this.OwnerDocument != null) {
					// Removes the same handlers that Multi1DMeasureView_Load attached, so the
					// document's events no longer reference this view.
					this.OwnerDocument.CommentModified -= new DocumentEventHandler(OwnerDocument_CommentModified);
					this.OwnerDocument.ConfigurationChanged -= new DocumentEventHandler(OwnerDocument_ConfigurationChanged);
					this.OwnerDocument.TitleModified -= new DocumentEventHandler(OwnerDocument_TitleModified);

					// Mirrors the type check in Multi1DMeasureView_Load, because
					// ResultDataModified exists on each document type separately.
					if(this.OwnerDocument is ScanDocument) {
						(OwnerDocument as ScanDocument).ResultDataModified -= new DocumentEventHandler(Multi1DMeasureView_ResultDataModified);
					}
					else if(OwnerDocument is IndividualScanDocument) {
						(OwnerDocument as IndividualScanDocument).ResultDataModified -= new DocumentEventHandler(Multi1DMeasureView_ResultDataModified);
					}

					// With OwnerDocument cleared, a second Dispose call skips the unsubscription
					// block.
					this.OwnerDocument = null;
				}

				if(this.components != null) {
					this.components.Dispose();
				}

				_scanresult = null;

				// _memoryImage holds the last screen capture made by PrintCaptureScreen.
				if(_memoryImage != null)
				_memoryImage.Dispose();
				_memoryImage = null;
			}

			// Base disposal runs on both paths, after this view's own cleanup.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates every control with fixed pixel positions sized for a 1280-pixel-wide layout. The
		/// constructor then scales the widths to the actual screen.
		/// </summary>
		private void InitializeComponent() {
			this.labelScanReflectanceProfileClass = new System.Windows.Forms.Label();
			this.labelSelectedGrade = new System.Windows.Forms.Label();
			this.textScanReflectanceProfileClass = new System.Windows.Forms.Label();
			this.textSelectedGrade = new System.Windows.Forms.Label();
			this.tabControlTraditionalandError = new System.Windows.Forms.TabControl();
			this.tabPageError = new System.Windows.Forms.TabPage();
			this.tabControlDeviation = new System.Windows.Forms.TabControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelView = new System.Windows.Forms.Panel();
			this.symbologyContent = new Verifier.Controls.SymbologyAndContent();
			this.panelFrame = new System.Windows.Forms.UserControl();
			this.panelTable = new System.Windows.Forms.UserControl();
            this.panelDocument = new System.Windows.Forms.UserControl();
			this.resultImageControl = new Verifier.Controls.Result1DImageControl();
			this.evaluationgradeDecodability = new Verifier.Controls.EvaluationGrade();
			this.textSymbol = new System.Windows.Forms.Label();
			this.evaluationgradeDefects = new Verifier.Controls.EvaluationGrade();
			this.evaluationgradeRminRmax = new Verifier.Controls.EvaluationGrade();
			this.evaluationgradeModulation = new Verifier.Controls.EvaluationGrade();
			this.evaluationgradeMinimumEdgeContrast = new Verifier.Controls.EvaluationGrade();
			this.evaluationgradeDecode = new Verifier.Controls.EvaluationGrade();
			this.evaluationgradeSymbolcontrast = new Verifier.Controls.EvaluationGrade();
			this.labelCaption = new System.Windows.Forms.Label();
			this.valuationErrors = new Verifier.Controls.ErrorList();
			this.articleDatabaseInfo = new Verifier.Controls.TextContent();
			this.srpgradingCtrl = new Verifier.Controls.SRPGradeControl();
			this.userComments = new Verifier.Controls.UserComment();
			this.tabControlTraditionalandError.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelView.SuspendLayout();
			this.panelFrame.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelScanReflectanceProfileClass
			// 
			this.labelScanReflectanceProfileClass.BackColor = System.Drawing.Color.PaleTurquoise;
			this.labelScanReflectanceProfileClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelScanReflectanceProfileClass.Location = new System.Drawing.Point(3, 59);
			this.labelScanReflectanceProfileClass.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.labelScanReflectanceProfileClass.Name = "labelScanReflectanceProfileClass";
			this.labelScanReflectanceProfileClass.Size = new System.Drawing.Size(182, 30);
			this.labelScanReflectanceProfileClass.TabIndex = 2;
			this.labelScanReflectanceProfileClass.Text = "SRP Grade:";
			this.labelScanReflectanceProfileClass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelSelectedGrade
			// 
			this.labelSelectedGrade.BackColor = System.Drawing.Color.PaleTurquoise;
			this.labelSelectedGrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSelectedGrade.Location = new System.Drawing.Point(3, 89);
			this.labelSelectedGrade.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.labelSelectedGrade.Name = "labelSelectedGrade";
			this.labelSelectedGrade.Size = new System.Drawing.Size(182, 30);
			this.labelSelectedGrade.TabIndex = 4;
			this.labelSelectedGrade.Text = "Selected Grade:";
			this.labelSelectedGrade.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textScanReflectanceProfileClass
			// 
			this.textScanReflectanceProfileClass.BackColor = System.Drawing.Color.PaleTurquoise;
			this.textScanReflectanceProfileClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textScanReflectanceProfileClass.Location = new System.Drawing.Point(185, 59);
			this.textScanReflectanceProfileClass.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.textScanReflectanceProfileClass.Name = "textScanReflectanceProfileClass";
			this.textScanReflectanceProfileClass.Size = new System.Drawing.Size(41, 30);
			this.textScanReflectanceProfileClass.TabIndex = 3;
			this.textScanReflectanceProfileClass.Text = "##";
			this.textScanReflectanceProfileClass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textSelectedGrade
			// 
			this.textSelectedGrade.BackColor = System.Drawing.Color.PaleTurquoise;
			this.textSelectedGrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textSelectedGrade.Location = new System.Drawing.Point(185, 89);
			this.textSelectedGrade.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.textSelectedGrade.Name = "textSelectedGrade";
			this.textSelectedGrade.Size = new System.Drawing.Size(41, 30);
			this.textSelectedGrade.TabIndex = 5;
			this.textSelectedGrade.Text = "##";
			this.textSelectedGrade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabControlTraditionalandError
			// 
			this.tabControlTraditionalandError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControlTraditionalandError.Controls.Add(this.tabPageError);
			this.tabControlTraditionalandError.Location = new System.Drawing.Point(762, 37);
			this.tabControlTraditionalandError.Name = "tabControlTraditionalandError";
			this.tabControlTraditionalandError.SelectedIndex = 0;
			this.tabControlTraditionalandError.Size = new System.Drawing.Size(226, 563);
			this.tabControlTraditionalandError.TabIndex = 17;
			// 
			// tabPageError
			// 
			this.tabPageError.BackColor = System.Drawing.Color.Ivory;
			this.tabPageError.Location = new System.Drawing.Point(4, 22);
			this.tabPageError.Name = "tabPageError";
			this.tabPageError.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageError.Size = new System.Drawing.Size(218, 537);
			this.tabPageError.TabIndex = 13;
			this.tabPageError.Text = "Error";
			// 
			// tabControlDeviation
			// 
			this.tabControlDeviation.Location = new System.Drawing.Point(235, 37);
			this.tabControlDeviation.Name = "tabControlDeviation";
			this.tabControlDeviation.SelectedIndex = 0;
			this.tabControlDeviation.Size = new System.Drawing.Size(524, 141);
			this.tabControlDeviation.TabIndex = 14;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.panelView);
			this.panel1.Location = new System.Drawing.Point(3, 31);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(994, 606);
			this.panel1.TabIndex = 15;
			// 
			// panelView
			// 
			this.panelView.AutoScroll = true;
			this.panelView.BackColor = System.Drawing.SystemColors.Control;
			this.panelView.Controls.Add(this.symbologyContent);
			this.panelView.Controls.Add(this.panelFrame);
			this.panelView.Controls.Add(this.resultImageControl);
			this.panelView.Controls.Add(this.tabControlDeviation);
			this.panelView.Controls.Add(this.tabControlTraditionalandError);
			this.panelView.Controls.Add(this.textSelectedGrade);
			this.panelView.Controls.Add(this.textScanReflectanceProfileClass);
			this.panelView.Controls.Add(this.evaluationgradeDecodability);
			this.panelView.Controls.Add(this.textSymbol);
			this.panelView.Controls.Add(this.evaluationgradeDefects);
			this.panelView.Controls.Add(this.evaluationgradeRminRmax);
			this.panelView.Controls.Add(this.evaluationgradeModulation);
			this.panelView.Controls.Add(this.evaluationgradeMinimumEdgeContrast);
			this.panelView.Controls.Add(this.labelScanReflectanceProfileClass);
			this.panelView.Controls.Add(this.evaluationgradeDecode);
			this.panelView.Controls.Add(this.evaluationgradeSymbolcontrast);
			this.panelView.Controls.Add(this.labelSelectedGrade);
			this.panelView.Location = new System.Drawing.Point(0, 0);
			this.panelView.MinimumSize = new System.Drawing.Size(965, 527);
			this.panelView.Name = "panelView";
			this.panelView.Size = new System.Drawing.Size(991, 603);
			this.panelView.TabIndex = 0;
			// 
			// symbologyContent
			// 
			this.symbologyContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.symbologyContent.BackColor = System.Drawing.SystemColors.Control;
			this.symbologyContent.Location = new System.Drawing.Point(235, 3);
			this.symbologyContent.Name = "symbologyContent";
			this.symbologyContent.ScanResult = null;
			this.symbologyContent.Size = new System.Drawing.Size(756, 28);
			this.symbologyContent.TabIndex = 29;
			// 
			// panelFrame
			// 
			this.panelFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.panelFrame.AutoScroll = true;
			this.panelFrame.BackColor = System.Drawing.Color.Ivory;
			this.panelFrame.Controls.Add(this.panelTable);
			this.panelFrame.Location = new System.Drawing.Point(7, 382);
			this.panelFrame.Name = "panelFrame";
			this.panelFrame.Size = new System.Drawing.Size(749, 214);
			this.panelFrame.TabIndex = 22;
			// 
			// panelTable
			// 
			this.panelTable.BackColor = System.Drawing.Color.Ivory;
			this.panelTable.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.panelTable.Location = new System.Drawing.Point(3, 3);
			this.panelTable.Name = "panelTable";
			this.panelTable.Size = new System.Drawing.Size(700, 400);
			this.panelTable.TabIndex = 0;
			this.panelTable.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTable_Paint);
			// 
			// resultImageControl
			// 
			this.resultImageControl.BackColor = System.Drawing.SystemColors.Control;
			this.resultImageControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.resultImageControl.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.resultImageControl.Location = new System.Drawing.Point(235, 181);
			this.resultImageControl.MinimumSize = new System.Drawing.Size(300, 190);
			this.resultImageControl.Name = "resultImageControl";
			this.resultImageControl.Size = new System.Drawing.Size(522, 195);
			this.resultImageControl.TabIndex = 28;
			// 
			// evaluationgradeDecodability
			// 
			this.evaluationgradeDecodability.AxisColor = System.Drawing.Color.Black;
			this.evaluationgradeDecodability.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.evaluationgradeDecodability.AxisVisible = false;
			this.evaluationgradeDecodability.BackColor = System.Drawing.SystemColors.Control;
			this.evaluationgradeDecodability.Location = new System.Drawing.Point(3, 346);
			this.evaluationgradeDecodability.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.evaluationgradeDecodability.Name = "evaluationgradeDecodability";
			this.evaluationgradeDecodability.Size = new System.Drawing.Size(225, 30);
			this.evaluationgradeDecodability.TabIndex = 12;
			this.evaluationgradeDecodability.TextVisible = true;
			// 
			// textSymbol
			// 
			this.textSymbol.BackColor = System.Drawing.Color.Pink;
			this.textSymbol.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textSymbol.ForeColor = System.Drawing.Color.Blue;
			this.textSymbol.Location = new System.Drawing.Point(3, 3);
			this.textSymbol.Name = "textSymbol";
			this.textSymbol.Size = new System.Drawing.Size(222, 55);
			this.textSymbol.TabIndex = 1;
			this.textSymbol.Text = "##";
			this.textSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// evaluationgradeDefects
			// 
			this.evaluationgradeDefects.AxisColor = System.Drawing.Color.Black;
			this.evaluationgradeDefects.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.evaluationgradeDefects.AxisVisible = false;
			this.evaluationgradeDefects.BackColor = System.Drawing.SystemColors.Control;
			this.evaluationgradeDefects.Location = new System.Drawing.Point(3, 313);
			this.evaluationgradeDefects.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.evaluationgradeDefects.Name = "evaluationgradeDefects";
			this.evaluationgradeDefects.Size = new System.Drawing.Size(225, 30);
			this.evaluationgradeDefects.TabIndex = 11;
			this.evaluationgradeDefects.TextVisible = true;
			// 
			// evaluationgradeRminRmax
			// 
			this.evaluationgradeRminRmax.AxisColor = System.Drawing.Color.Black;
			this.evaluationgradeRminRmax.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.evaluationgradeRminRmax.AxisVisible = false;
			this.evaluationgradeRminRmax.BackColor = System.Drawing.SystemColors.Control;
			this.evaluationgradeRminRmax.Location = new System.Drawing.Point(3, 280);
			this.evaluationgradeRminRmax.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.evaluationgradeRminRmax.Name = "evaluationgradeRminRmax";
			this.evaluationgradeRminRmax.Size = new System.Drawing.Size(225, 30);
			this.evaluationgradeRminRmax.TabIndex = 10;
			this.evaluationgradeRminRmax.TextVisible = true;
			// 
			// evaluationgradeModulation
			// 
			this.evaluationgradeModulation.AxisColor = System.Drawing.Color.Black;
			this.evaluationgradeModulation.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.evaluationgradeModulation.AxisVisible = false;
			this.evaluationgradeModulation.BackColor = System.Drawing.SystemColors.Control;
			this.evaluationgradeModulation.Location = new System.Drawing.Point(3, 247);
			this.evaluationgradeModulation.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.evaluationgradeModulation.Name = "evaluationgradeModulation";
			this.evaluationgradeModulation.Size = new System.Drawing.Size(225, 30);
			this.evaluationgradeModulation.TabIndex = 9;
			this.evaluationgradeModulation.TextVisible = true;
			// 
			// evaluationgradeMinimumEdgeContrast
			// 
			this.evaluationgradeMinimumEdgeContrast.AxisColor = System.Drawing.Color.Black;
			this.evaluationgradeMinimumEdgeContrast.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.evaluationgradeMinimumEdgeContrast.AxisVisible = false;
			this.evaluationgradeMinimumEdgeContrast.BackColor = System.Drawing.SystemColors.Control;
			this.evaluationgradeMinimumEdgeContrast.Location = new System.Drawing.Point(3, 214);
			this.evaluationgradeMinimumEdgeContrast.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.evaluationgradeMinimumEdgeContrast.Name = "evaluationgradeMinimumEdgeContrast";
			this.evaluationgradeMinimumEdgeContrast.Size = new System.Drawing.Size(225, 30);
			this.evaluationgradeMinimumEdgeContrast.TabIndex = 8;
			this.evaluationgradeMinimumEdgeContrast.TextVisible = true;
			// 
			// evaluationgradeDecode
			// 
			this.evaluationgradeDecode.AxisColor = System.Drawing.Color.Black;
			this.evaluationgradeDecode.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.evaluationgradeDecode.AxisVisible = true;
			this.evaluationgradeDecode.BackColor = System.Drawing.SystemColors.Control;
			this.evaluationgradeDecode.Location = new System.Drawing.Point(3, 121);
			this.evaluationgradeDecode.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.evaluationgradeDecode.Name = "evaluationgradeDecode";
			this.evaluationgradeDecode.Size = new System.Drawing.Size(225, 57);
			this.evaluationgradeDecode.TabIndex = 6;
			this.evaluationgradeDecode.TextVisible = true;
			// 
			// evaluationgradeSymbolcontrast
			// 
			this.evaluationgradeSymbolcontrast.AxisColor = System.Drawing.Color.Black;
			this.evaluationgradeSymbolcontrast.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.evaluationgradeSymbolcontrast.AxisVisible = false;
			this.evaluationgradeSymbolcontrast.BackColor = System.Drawing.SystemColors.Control;
			this.evaluationgradeSymbolcontrast.Location = new System.Drawing.Point(3, 181);
			this.evaluationgradeSymbolcontrast.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.evaluationgradeSymbolcontrast.Name = "evaluationgradeSymbolcontrast";
			this.evaluationgradeSymbolcontrast.Size = new System.Drawing.Size(225, 30);
			this.evaluationgradeSymbolcontrast.TabIndex = 7;
			this.evaluationgradeSymbolcontrast.TextVisible = true;
			// 
			// labelCaption
			// 
			this.labelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCaption.ForeColor = System.Drawing.Color.DarkBlue;
			this.labelCaption.Location = new System.Drawing.Point(6, 3);
			this.labelCaption.Margin = new System.Windows.Forms.Padding(3);
			this.labelCaption.Name = "labelCaption";
			this.labelCaption.Size = new System.Drawing.Size(991, 24);
			this.labelCaption.TabIndex = 0;
			this.labelCaption.Text = "##";
			// 
			// valuationErrors
			// 
			this.valuationErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.valuationErrors.BackColor = System.Drawing.Color.Ivory;
			this.valuationErrors.Cursor = System.Windows.Forms.Cursors.No;
			this.valuationErrors.Errors = "";
			this.valuationErrors.Location = new System.Drawing.Point(0, 0);
			this.valuationErrors.MainErrors = "";
			this.valuationErrors.Name = "valuationErrors";
			this.valuationErrors.Size = new System.Drawing.Size(158, 281);
			this.valuationErrors.TabIndex = 11;
			this.valuationErrors.Warnings = "";
			// 
			// articleDatabaseInfo
			// 
			this.articleDatabaseInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.articleDatabaseInfo.BackColor = System.Drawing.Color.Ivory;
			this.articleDatabaseInfo.Content = "";
			this.articleDatabaseInfo.Cursor = System.Windows.Forms.Cursors.No;
			this.articleDatabaseInfo.IsError = false;
			this.articleDatabaseInfo.IsWarning = false;
			this.articleDatabaseInfo.Location = new System.Drawing.Point(0, 0);
			this.articleDatabaseInfo.Name = "articleDatabaseInfo";
			this.articleDatabaseInfo.Size = new System.Drawing.Size(600, 150);
			this.articleDatabaseInfo.TabIndex = 5;
			this.articleDatabaseInfo.Titel = null;
			// 
			// srpgradingCtrl
			// 
			this.srpgradingCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.srpgradingCtrl.BackColor = System.Drawing.Color.Ivory;
			this.srpgradingCtrl.Content = "";
			this.srpgradingCtrl.Light = Verifier.SymbolResult.ResultLights.Good;
			this.srpgradingCtrl.Location = new System.Drawing.Point(0, 0);
			this.srpgradingCtrl.Name = "srpgradingCtrl";
			this.srpgradingCtrl.ProfileName = "";
			this.srpgradingCtrl.Size = new System.Drawing.Size(600, 150);
			this.srpgradingCtrl.TabIndex = 22;
			// 
			// userComments
			// 
			this.userComments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.userComments.BackColor = System.Drawing.Color.Ivory;
			this.userComments.Location = new System.Drawing.Point(0, 0);
			this.userComments.Name = "userComments";
			this.userComments.Size = new System.Drawing.Size(158, 281);
			this.userComments.TabIndex = 20;
			// 
			// panelDocument
			// 
			this.panelDocument.BackColor = System.Drawing.Color.Ivory;
			this.panelDocument.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.panelDocument.Location = new System.Drawing.Point(3, 3);
			this.panelDocument.Name = "panelDocument";
			this.panelDocument.Size = new System.Drawing.Size(900, 800);
			this.panelDocument.TabIndex = 0;
			// 
			// Multi1DMeasureView
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.labelCaption);
			this.Controls.Add(this.panel1);
			this.Name = "Multi1DMeasureView";
			this.Size = new System.Drawing.Size(997, 640);
			this.Load += new System.EventHandler(this.Multi1DMeasureView_Load);
			this.SizeChanged += new System.EventHandler(this.Multi1DMeasureView_SizeChanged);
			this.tabControlTraditionalandError.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panelView.ResumeLayout(false);
			this.panelFrame.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Filled by Reload from the owner document's ScanResultMapping, or assigned through the
		/// ScanResult property.
		/// </summary>
		private ScanResult _scanresult = null;
		/// <summary>
		/// Holds the table rows from Create1DMultiTable, one line per row and tab-separated cells.
		/// Each cell may carry formatting that SpecialSymbol.GetFormatString splits off before
		/// drawing.
		/// </summary>
		private string _tableString = "";
        
        /// <summary>
        /// Scales the designer layout to the primary screen width and prepares the print font and
        /// table width.
        /// </summary>
        public Multi1DMeasureView()
		{

			InitializeComponent();
			// Keeps the designer minimum size (965x527) as the threshold at which panel1 needs
			// scroll bars. The minimum is then cleared so SizeChanged can make panelView smaller
			// than that.
			_scrollSize = new Size(this.panelView.MinimumSize.Width, this.panelView.MinimumSize.Height);
			this.panelView.MinimumSize = new Size(0, 0);

			// Falls back to 1280 if reading the primary screen bounds throws, which gives a scale
			// of exactly 1 and no resizing.
			int width = 1280;
			try {
				width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
			}
			catch { }

			// For a 1920-pixel screen, expandRate is 1920 / 1280 = 1.5. Narrower screens give a
			// value of 1 or less and keep the designer layout.
			float expandRate = (float)((float)width / 1280.0);
			if(expandRate > 1.0) {	// expand the panel if the resolution is larger than 1280*1024
				this.SuspendLayout();
				this.panel1.SuspendLayout();
				this.panelView.SuspendLayout();
				this.tabControlTraditionalandError.SuspendLayout();
				this.symbologyContent.SuspendLayout();

				// Each container is widened by the same factor; at 1.5, panelView goes from 991 to
				// 1486 pixels.
				this.panelView.Width = (int)((float)this.panelView.Width * expandRate);
				this.panel1.Width = (int)((float)this.panel1.Width * expandRate);
				this.Width = (int)((float)this.Width * expandRate);
				this.labelCaption.Width = this.Width - this.labelCaption.Left;
				int x = textSymbol.Location.X;
				// The symbol banner width becomes 222 * 1.5 = 333. The seven grade bars below
				// reuse this width so the left column stays aligned.
				int texSymbol = (int)((float)expandRate * (float)textSymbol.Width);	// widen the symbol status bar
				this.textSymbol.SetBounds(x, this.textSymbol.Location.Y, texSymbol, this.textSymbol.Height);
				int symContent = (int)((float)expandRate * (float)symbologyContent.Width);	// widen the symbol status bar
				// symbologyContent moves to 10 pixels right of the widened banner, and the middle
				// column aligns to its new Left.
				this.symbologyContent.SetBounds(x + texSymbol + 10, this.symbologyContent.Location.Y, symContent, this.symbologyContent.Height);
				this.evaluationgradeDecode.SetBounds(x, this.evaluationgradeDecode.Location.Y, texSymbol, this.evaluationgradeDecode.Height);
				this.evaluationgradeSymbolcontrast.SetBounds(x, this.evaluationgradeSymbolcontrast.Location.Y, texSymbol, this.evaluationgradeSymbolcontrast.Height);
				this.evaluationgradeMinimumEdgeContrast.SetBounds(x, this.evaluationgradeMinimumEdgeContrast.Location.Y, texSymbol, this.evaluationgradeMinimumEdgeContrast.Height);
				this.evaluationgradeModulation.SetBounds(x, this.evaluationgradeModulation.Location.Y, texSymbol, this.evaluationgradeModulation.Height);
				this.evaluationgradeRminRmax.SetBounds(x, this.evaluationgradeRminRmax.Location.Y, texSymbol, this.evaluationgradeRminRmax.Height);
				this.evaluationgradeDefects.SetBounds(x, this.evaluationgradeDefects.Location.Y, texSymbol, this.evaluationgradeDefects.Height);
				this.evaluationgradeDecodability.SetBounds(x, this.evaluationgradeDecodability.Location.Y, texSymbol, this.evaluationgradeDecodability.Height);


				// Label width 182 * 1.5 = 273.
				int grideWidth = (int)((float)expandRate * (float)this.labelSelectedGrade.Width);
				this.labelScanReflectanceProfileClass.SetBounds(x, this.labelScanReflectanceProfileClass.Location.Y, grideWidth, this.labelScanReflectanceProfileClass.Height);
				this.labelSelectedGrade.SetBounds(x, this.labelSelectedGrade.Location.Y, grideWidth, this.labelSelectedGrade.Height);
				// The value labels take what is left of the banner width (333 - 273 = 60) and
				// start where the labels end.
				grideWidth = textSymbol.Width - this.labelSelectedGrade.Width;
				x = this.labelSelectedGrade.Left + this.labelSelectedGrade.Width;
				this.textScanReflectanceProfileClass.SetBounds(x, this.textScanReflectanceProfileClass.Location.Y, grideWidth, this.textScanReflectanceProfileClass.Height);
				this.textSelectedGrade.SetBounds(x, this.textSelectedGrade.Location.Y, grideWidth, this.textSelectedGrade.Height);

				// The deviation tabs and the image control share one scaled width (524 * 1.5 =
				// 786) and symbologyContent's left edge.
				int deviationTableControlWidth = (int)((float)expandRate * (float)this.tabControlDeviation.Width);
				this.tabControlDeviation.SetBounds(symbologyContent.Left, this.tabControlDeviation.Location.Y, deviationTableControlWidth, this.tabControlDeviation.Height);

				this.resultImageControl.SetBounds(symbologyContent.Left, this.resultImageControl.Location.Y, deviationTableControlWidth, this.resultImageControl.Height);
				// panelFrame is stretched so its right edge matches the deviation tabs' right
				// edge.
				this.panelFrame.Width = this.tabControlDeviation.Left + this.tabControlDeviation.Width - this.panelFrame.Left;

				grideWidth = (int)((float)expandRate * (float)this.tabControlTraditionalandError.Width);
				// The right-hand error/comment column starts 5 pixels right of the middle column.
				x = this.tabControlDeviation.Left + this.tabControlDeviation.Width + 5;
				this.tabControlTraditionalandError.SetBounds(x, this.tabControlTraditionalandError.Location.Y, grideWidth, this.tabControlTraditionalandError.Height);

				// Replaces the designer scroll threshold width with the frame width plus 250,
				// leaving room for the right column. The height threshold keeps the designer
				// value.
				this._scrollSize.Width = this.panelFrame.Width + 250;

				this.tabControlTraditionalandError.ResumeLayout(false);
				this.symbologyContent.ResumeLayout(false);
				this.panel1.ResumeLayout(false);
				this.panelView.ResumeLayout(false);
				this.ResumeLayout(false);
			}

			// _printFont is used both to measure and to draw the table. _maxWidth starts at
			// panelTable's width (700) and only grows as wider rows are measured.
			this._printFont = new Font("Arial", 12);
			this._maxWidth = this.panelTable.Width;
		}

        /// <summary>
        /// Hidden from the designer's property grid.
        /// </summary>
        [Browsable(false)]
        public override ViewTypes ViewType {
			get {
				return ViewTypes.Graphic;
			}
		}

		private Bitmap _memoryImage = null;

		/// <summary>
		/// Reload overwrites this with the owner document's result, so a value set here lasts only
		/// until the next reload.
		/// </summary>
		public Verifier.SymbolResult.ScanResult ScanResult {
			get {
				return _scanresult;
			}
			set {
				_scanresult = value;
			}
		}

		/// <summary>
		/// OwnerDocument must be assigned before the control loads, because it is used here without
		/// a null check.
		/// </summary>
		private void Multi1DMeasureView_Load(object sender, System.EventArgs e) {
			this.OwnerDocument.CommentModified += new DocumentEventHandler(OwnerDocument_CommentModified);
			this.OwnerDocument.ConfigurationChanged += new DocumentEventHandler(OwnerDocument_ConfigurationChanged);
			this.OwnerDocument.TitleModified += new DocumentEventHandler(OwnerDocument_TitleModified);

			if(this.OwnerDocument is ScanDocument) {
				(OwnerDocument as ScanDocument).ResultDataModified += new DocumentEventHandler(Multi1DMeasureView_ResultDataModified);
			}
			else if(OwnerDocument is IndividualScanDocument) {
				(OwnerDocument as IndividualScanDocument).ResultDataModified += new DocumentEventHandler(Multi1DMeasureView_ResultDataModified);
			}

			// Reload runs only after the subscriptions are in place, so a change raised during the
			// first fill is not missed.
			Reload();
		}

		/// <summary>
		/// Fills panel1 when it is at least as large as _scrollSize in both directions. Otherwise
		/// panelView gets a fixed size so panel1 shows scroll bars.
		/// </summary>
		private void Multi1DMeasureView_SizeChanged(object sender, System.EventArgs e) {
			if(panel1.Width >= _scrollSize.Width && panel1.Height >= _scrollSize.Height) {
				this.panelView.Dock = DockStyle.Fill;
				return;
			}

			this.panelView.Dock = DockStyle.None;
			this.panelView.Anchor = AnchorStyles.Left | AnchorStyles.Top;

			// Only a vertical bar is needed. The width is reduced by the bar width plus 5 so the
			// view does not also force a horizontal bar.
			if(panel1.Width >= _scrollSize.Width) {		// only height bar of Panel1
				this.panelView.Width = panel1.Width - SystemInformation.VerticalScrollBarWidth - 5;
				this.panelView.Height = _scrollSize.Height;
			}
			else if(panel1.Height >= _scrollSize.Height) {	// only width bar of Panel1
				// Only a horizontal bar is needed, so the height is reduced by that bar's height
				// plus 5 in the same way.
				this.panelView.Height = panel1.Height - System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight - 5;
				this.panelView.Width = _scrollSize.Width;
			}
			else {	// both height and width bars of Panel1
				// Both bars are needed, so each dimension is reduced by the opposite bar's size
				// plus 5.
				this.panelView.Height = _scrollSize.Height - SystemInformation.HorizontalScrollBarHeight - 5;
				this.panelView.Width = _scrollSize.Width - SystemInformation.VerticalScrollBarWidth - 5;
			}

			// Scrolls back to the origin before SetBounds(0, 0), so panelView is placed at
			// panel1's logical top-left.
			if(panel1.HorizontalScroll.Visible) {
				panel1.HorizontalScroll.Value = 0;
			}

			if(panel1.VerticalScroll.Visible) {
				panel1.VerticalScroll.Value = 0;
			}

			this.panelView.SetBounds(0, 0, this.panelView.Width, this.panelView.Height);
		}

		/// <summary>
		/// Draws the table on each repaint, using the same method that Reload uses to measure it.
		/// </summary>
		private void panelTable_Paint(object sender, PaintEventArgs e) {
			this.CreateTableGrafics(e.Graphics);
		}

		/// <summary>
		/// Draws _tableString row by row and returns the y position after the last row. With a null
		/// Graphics it only measures, and it still widens _maxWidth.
		/// </summary>
		private int CreateTableGrafics(Graphics gs) {
			int pageTotalLength = 0;
			int marginX = 30;
			int marginY = 30;
			// Rows start 30 pixels down, below the title, and each row's cells start 30 pixels
			// from the left.
			int rectHeight = marginY;
			int rectWidth = marginX;

			StringReader strReader = new StringReader(this._tableString);
			int usingfontHeight = this._printFont.Height;				//String Height
			String fileLine;

			///////////////////// print title line first ///////////////////////////
			string multiTableStr = "Table of multiple measure";
			string tstr = "SymbolResult.Text.MultiMeasureTable";
			multiTableStr = Localizator.Translate(tstr, multiTableStr);
			// The title is centred only roughly, at one third of the current _maxWidth, at y 0.
			if(gs != null)
				gs.DrawString(multiTableStr, new Font(this._printFont.FontFamily, 14, System.Drawing.FontStyle.Bold),
					Brushes.Black, (int)(_maxWidth / 3), 0);

			string[] strInfo;      //for split sub string
			// Rectangle is a struct, so each DrawOneLineStringItem call gets its own copy of this
			// template and cannot change it.
			Rectangle resultB = new Rectangle(rectWidth, rectHeight, this.panelDocument.Width, this._printFont.Height);

			////////////////// Create and print every line///////////////////////////////
			try {
				do {
					fileLine = strReader.ReadLine();					//get a line
					if(fileLine != null) {
						// Each tab-separated item becomes one cell. DrawOneLineStringItem advances
						// rectWidth past it, using 300 as the default item size.
						strInfo = fileLine.Split('\t');
						for(int i = 0; i < strInfo.Length; i++) {
							//get the print information
							DrawOneLineStringItem(gs, resultB, ref rectWidth, rectHeight, strInfo[i], 300, ref usingfontHeight);
						}

						// Widens _maxWidth to the widest row plus 30; a row ending at x 850 makes
						// it 880. Reload uses this to size panelTable.
						if(rectWidth + 30 > _maxWidth) {
							_maxWidth = rectWidth + 30;
						}

						rectWidth = marginX;
						// The row height comes from the last cell drawn in the row, because each
						// cell overwrites usingfontHeight.
						rectHeight += usingfontHeight;
					}
				}
				while(fileLine != null);

			}
			catch(Exception e1) {
				e1.ToString();
			}
			// Three rows at a cell height of 21 return 30 + 3 * 21 = 93.
			pageTotalLength = rectHeight;

			return pageTotalLength;
		}

		/// <summary>
		/// Each document handler acts only when the event's Document is this view's owner.
		/// </summary>
		private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e) {
			if(e.Document == this.OwnerDocument) {
				this.ReloadTitel();
			}
		}

		private void OwnerDocument_ConfigurationChanged(object sender, DocumentEventArgs e) {
			if(e.Document == this.OwnerDocument) {
				this.Reload();
			}
		}

		private void OwnerDocument_CommentModified(object sender, DocumentEventArgs e) {
			if(e.Document == this.OwnerDocument) {
				string actionString = e.ActionString;
				// The comment tab is rebuilt only for actions whose string starts with "Comment".
				// The caption is refreshed for every comment event of this document.
				if(actionString.StartsWith("Comment")) {
					this.ReloadComment();
				}

				this.ReloadTitel();
			}
		}

		/// <summary>
		/// A change to the result data reloads the whole view, including _scanresult.
		/// </summary>
		private void Multi1DMeasureView_ResultDataModified(object sender, DocumentEventArgs e) {
			if(e.Document == this.OwnerDocument) {
				this.Reload();
			}
		}



		/// <summary>
		/// Captures the current view and prints it on one landscape page. The print-language
		/// setting is changed first and restored in the finally block, whether or not printing
		/// fails.
		/// </summary>
		public void PrintCaptureScreen() {
			try {
				Verifier.Device.BasicFunctions.SetPrintLanguageSetting();
				PrintDocument document = new PrintDocument();
				// Printer settings must be read before they are copied into the document. Page
				// settings are then applied to that document by reference.
				Verifier.Device.PrinterSettingHelper.ReadSetting();					// Read Protocol Printer settings
				document.PrinterSettings = Verifier.Device.PrinterSettingHelper.MyPrinterSetting;
				Verifier.Device.PrinterSettingHelper.ReadPageSetting(ref document);		// Read Protocol Page settings

				// Repaints before the capture so the bitmap shows current values.
				this.Refresh();
				// If panelView fits inside panel1, the bitmap has panel1's visible size. Otherwise
				// it has panelView's full size, so the parts scrolled out of view are included.
				if(panel1.Width >= panelView.Width
					&& panel1.Height >= panelView.Height) {
					_memoryImage = new Bitmap(panel1.Width, panel1.Height);
					Rectangle rc = new Rectangle(0, 0, panel1.Width, panel1.Height);
					panelView.DrawToBitmap(_memoryImage, rc);
				}
				else {
					_memoryImage = new Bitmap(panelView.Width, panelView.Height);
					Rectangle rc = new Rectangle(0, 0, panelView.Width, panelView.Height);
					panelView.DrawToBitmap(_memoryImage, rc);
				}

				string documentName = this.OwnerDocument.Title;
				document.DocumentName = documentName;
				// printDocumentCaptureScreen_PrintPage does the page layout and reads
				// _memoryImage, so the capture must exist before Print is called.
				document.PrintPage += new PrintPageEventHandler(this.printDocumentCaptureScreen_PrintPage);
				document.DefaultPageSettings.Landscape = true; // Print in Landscape
				document.OriginAtMargins = true; // Calculate trailing, leading and top margin from crop marks
				document.Print();

				// If the owner is not a ScanDocument, the cast yields null, the access throws and
				// guid stays empty.
				string guid = "";
				try {
					guid = Verifier.SymbolResult.Functions.FormatGUID((this.OwnerDocument as ScanDocument).ScanResultMapping);
				}
				catch { }
				// Records the print job under the document name with " (screen capture)" appended.
				Ixberel.VrfDataServerClient.VrfDataServerDllClient.startWritePrintEventThread(document.PrinterSettings.PrinterName, document.DocumentName + " (screen capture)", guid);
			}
			catch(Exception ex) {
				Verifier.Debugging.DebugTranswin32("Printing error: " + ex.ToString());
			}
			finally {
				Verifier.Device.BasicFunctions.SetBackPrintLanguageSetting();
			}
		}

		private Font _printFont;
		private int _maxWidth;
		Size _scrollSize;
		/// <summary>
		/// PrintPage shifts its origin by the printable-area offset only when this equals
		/// PrintToPreview.
		/// </summary>
		private PrintAction _printAction;

		/// <summary>
		/// Lays out the page from top to bottom: measure text and contact text side by side, the
		/// captured image scaled to fit, then comments on the left and the file name on the right.
		/// </summary>
		private void printDocumentCaptureScreen_PrintPage(object sender, PrintPageEventArgs e) {
			RectangleF r1 = e.PageSettings.PrintableArea;
			// When the page is landscape, r1's X/Y and width/height are swapped so r2 describes
			// the rotated page.
			RectangleF r2 = new RectangleF(
				e.PageSettings.Landscape ? r1.Y : r1.X,
				e.PageSettings.Landscape ? r1.X : r1.Y,
				e.PageSettings.Landscape ? r1.Height : r1.Width,
				e.PageSettings.Landscape ? r1.Width : r1.Height);

			// OriginAtMargins puts the origin at the margin corner. Translating back by
			// MarginBounds lets the MarginBounds coordinates be used directly below.
			e.Graphics.TranslateTransform((this._printAction == PrintAction.PrintToPreview ? r2.X : 0.0f) - e.MarginBounds.X,
										  (this._printAction == PrintAction.PrintToPreview ? r2.Y : 0.0f) - e.MarginBounds.Y);

			RectangleF _r1F = (RectangleF)e.MarginBounds;
			// Keeps all drawing inside both the margins and the area the printer can reach.
			_r1F.Intersect(r2);
			Rectangle _marginsRectangle = new Rectangle((int)_r1F.X, (int)_r1F.Y, (int)_r1F.Width, (int)_r1F.Height);

			string result1Str = "";
			string result2Str = "";
			string result3Str = "";
			Font printFont = new Font("Arial", 12);
			bool hasNextPage = false;

			// Both flags are true, so the software version and the full contact block are printed.
			CreateCaptureScreenPrintingTexts(ref result1Str, ref result2Str, ref result3Str, ref hasNextPage, this._scanresult, this.OwnerDocument.Administrative, this.OwnerDocument.Comment, true, true);

			int outcurrentBoxBMargin = _marginsRectangle.Top + 5;
			int result1Height = 0;
			int result2Height = 0;
			// Measure info starts at the left margin and contact info at the page's horizontal
			// middle, both 5 pixels below the top.
			if(result1Str.Length > 0) {
				e.Graphics.DrawString(result1Str, printFont, Brushes.Black,
					_marginsRectangle.Left,
					outcurrentBoxBMargin);
				Size size = TextRenderer.MeasureText(e.Graphics, result1Str, printFont);
				result1Height = size.Height;
			}

			if(result2Str.Length > 0) {
				result2Height = TextRenderer.MeasureText(e.Graphics, result2Str, printFont).Height;

				e.Graphics.DrawString(result2Str, printFont, Brushes.Black,
					_marginsRectangle.Left + _marginsRectangle.Width / 2,
					outcurrentBoxBMargin);
			}

			// The image starts 5 pixels below the taller of the two text blocks.
			outcurrentBoxBMargin += Math.Max(result1Height, result2Height);
			outcurrentBoxBMargin = Math.Max(outcurrentBoxBMargin, _marginsRectangle.Top);
			outcurrentBoxBMargin += 5;

			int forShowWidth = _marginsRectangle.Width;
			int forShowHeight = _marginsRectangle.Bottom - outcurrentBoxBMargin;

			try {
				// Fits the image to the page by aspect ratio. A 1486x603 capture has a ratio of
				// about 2.46, so with 1000 available pixels of width it is drawn 406 pixels high.
				float expectingRate = (float)_memoryImage.Width / (float)_memoryImage.Height;
				if(expectingRate >= 1) {
					forShowHeight = (int)((float)forShowWidth / expectingRate);
				}
				else {
					forShowWidth = (int)((float)forShowHeight * expectingRate);
				}
				// Without a capture, reading _memoryImage throws, the catch skips the image, and
				// the page is printed with text only.
				e.Graphics.DrawImage(_memoryImage, _marginsRectangle.Left, outcurrentBoxBMargin, forShowWidth, forShowHeight);
			}
			catch {
			}
			// Text below the image is kept at or above the bottom margin.
			outcurrentBoxBMargin = Math.Min(outcurrentBoxBMargin + forShowHeight, _marginsRectangle.Bottom);

			if(result3Str.Length > 0) {
				// Comments go into a box 80 pixels high on the left half, 5 pixels below the
				// image.
				Rectangle borderRectangle = new Rectangle(_marginsRectangle.Left, outcurrentBoxBMargin + 5, _marginsRectangle.Width / 2, 80);

				e.Graphics.DrawString(result3Str, printFont, Brushes.Black, (RectangleF)borderRectangle);
			}

			string forioString = this.OwnerDocument.Title;
			// The file name is shown with a ".tws" extension, which is added when the title lacks
			// one.
			if(!forioString.EndsWith(".tws")) {
				forioString += ".tws";
			}

			StringFormat stringFormat = new StringFormat();
			Rectangle adminRectangle;
			adminRectangle = new Rectangle(_marginsRectangle.Left + _marginsRectangle.Width / 2 + 5, outcurrentBoxBMargin + 5, _marginsRectangle.Width / 2, 80);

			e.Graphics.DrawString(forioString, printFont, Brushes.Black,
				(RectangleF)adminRectangle, stringFormat);
		}

		/// <summary>
		/// Formats a tolerance range. ("-5", "10", "%") gives "-5%/+10%" and ("5", "10", "%") gives
		/// "5%/10%". Only a minimum gives "min 5%" and only a maximum "max 10%". With neither, a
		/// single space is returned, so the table column is still filled.
		/// </summary>
		private string CreateTolerance(string paraMin, string paraMax, string suffix) {
			string tolerance = "";
			if(paraMin != null && paraMax != null) {
				if(paraMin.StartsWith("-") && !paraMax.StartsWith("-")) {
					tolerance = paraMin + suffix + "/+" + paraMax + suffix;
				}
				else {
					tolerance = paraMin + suffix + "/" + paraMax + suffix;
				}
			}
			else if(paraMin != null && paraMax == null) {
				tolerance = "min";
				tolerance += " " + paraMin + suffix;
			}
			else if(paraMax != null && paraMin == null) {
				tolerance = "max";
				tolerance += " " + paraMax + suffix;
			}
			else {
				tolerance = " ";
			}
			return tolerance;
		}

		/// <summary>
		/// Returns an empty string when there is no result or the article-database status is None.
		/// Otherwise it returns a translated "Article look up: Found/Not found" line followed by
		/// the first dataset's description.
		/// </summary>
		private string CreateADBInfo(ref bool isError) {
			if(this._scanresult == null) {
				return string.Empty;
			}

			if(this._scanresult.ADBResult == null || this._scanresult.ADBResult.ResultStati == ResultStatus.None) {
				return string.Empty;
			}
			StringBuilder builder = new StringBuilder();
			builder.AppendFormat("{0}: ", Localizator.Translate("SymbolResult.Text.ADB.LookUp", "Article look up"));
			if(this._scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound) {
				builder.Append(string.Format("{0}\r\n", Localizator.Translate("SymbolResult.Text.Light.NotFound", "Not found")));
			}
			else {
				builder.Append(string.Format("{0}\r\n", Localizator.Translate("SymbolResult.Text.Light.Found", "Found")));
			}
			// isError becomes true when the database grade is 0. It is left untouched on the early
			// returns above.
			isError = this._scanresult.ADBResult.Grade == 0;
			if(this._scanresult.ADBResult.Datasets.Count > 0) {
				if(!string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].Description)) {
					// Uses the dataset's own description label when one is set, and the translated
					// "Description" otherwise.
					builder.Append(string.Format("{0}: ", string.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.DescriptionLabel) ? Localizator.Translate("SymbolResult.Text.ADB.Desription", "Description") : this._scanresult.ADBResult.DatasetGWW.DescriptionLabel));
					builder.Append(this._scanresult.ADBResult.Datasets[0].Description);
				}
			}

			return builder.ToString();

		}

		/// <summary>
		/// Builds the three text blocks for the printed capture and returns them through the ref
		/// parameters. The two bool flags switch the version line and the contact block on or off.
		/// </summary>
		private void CreateCaptureScreenPrintingTexts(ref string measureInfo, ref string contactInfo, ref string comments, ref bool hasNextPage, ResultNode result, AdministrativeData adminData, Verifier.Device.CommentData commentData, bool versionPrinted, bool companyPrinted) {
			string xmlValue = string.Empty;
			string forioString = string.Empty;
			string comment = string.Empty;
			string conStr = string.Empty;

			// Each administrative field is added only when it is non-empty. The separators give
			// lines such as "Department, Company" and "Street, City Country".
			if(versionPrinted) {
				if(adminData.SoftwareVersion != null && adminData.SoftwareVersion != string.Empty)
					forioString += adminData.SoftwareVersion + "\n";
			}

			if(companyPrinted) {
				if(adminData.Contact != null && adminData.Contact != string.Empty)
					forioString += adminData.Contact + "\n";

				if(adminData.Department != null && adminData.Department != string.Empty)
					forioString += adminData.Department + ", ";

				if(adminData.Company != null && adminData.Company != string.Empty)
					forioString += adminData.Company + "\n";

				if(adminData.Street != null && adminData.Street != string.Empty)
					forioString += adminData.Street + ", ";

				if(adminData.City != null && adminData.City != string.Empty)
					forioString += adminData.City + " ";

				if(adminData.Country != null && adminData.Country != string.Empty)
					forioString += adminData.Country + "\n";

				if(adminData.Note != null && adminData.Note != string.Empty)
					forioString += adminData.Note + "\n";
			}

			// device serial number
			conStr = Verifier.Device.DeviceType.Text(result.SerialNumber);
			// The device text gets " (V.x)" appended when the result carries a software version.
			if(result != null && result.SWVersion != null) {
				conStr = conStr + " (V." + result.SWVersion + ")";
			}

			xmlValue = Localizator.Translate("SymbolResult.Text.Device", "Device") + ": " + conStr + "\n";

			xmlValue += Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", "Device Serial Number") + ": " + result.SerialNumberText + "\n";

			// aperture
			try {
				// Converts the aperture from mil to mm at 0.0254 mm per mil; "6" gives "6 mil,
				// 0.152 mm". A value that is not an integer makes Parse throw, and the aperture
				// suffix is skipped.
				int sectionSize = int.Parse(result.Aperture);
				float stepWidth = sectionSize * 0.0254F;
				conStr = sectionSize.ToString() + " mil, " + stepWidth.ToString("F3") + " mm";
				if(this._scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLV
					|| this._scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLVPlus
					|| this._scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLVCube
					|| this._scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLVCubePlus
					|| this._scanresult.DeviceType == Verifier.Device.DeviceTypes.DevCK2D
					|| this._scanresult.DeviceType == Verifier.Device.DeviceTypes.DevCK2DPlus)
				{
					// For six device types the light source string is appended after a slash.
					conStr = conStr + "/" + this._scanresult.GetLightSourceString(true);
				}
			}
			catch(Exception) { }

			xmlValue += Localizator.Translate("SymbolResult.Text.Aperture", "Aperture") + ": " + conStr + "\n";

			// measurement time
			xmlValue += Localizator.Translate("SymbolResult.Text.MeasureDate", "Date") + ": " + Verifier.Device.DateTimeFormatHelper.FormatDateAndTime(result.MeasureDateTime) + "\n";

			// Responsible
			if(adminData != null && adminData.Responsible != null) {
				// With an alias the line reads "alias(name)". This is the last measure line, so no
				// newline follows it.
				conStr = adminData.Responsible;
				if(adminData.UserAlias.Length > 0) {
					conStr = adminData.UserAlias + "(" + conStr + ")";
				}
				xmlValue += Localizator.Translate("SymbolResult.Text.Responsible", "Responsible") + ": " + conStr;
			}

			// The order number goes into the comment block, with line feeds replaced by " [LF] "
			// so it stays on one printed line.
			if(adminData != null && !string.IsNullOrEmpty(adminData.Ordernumber)) {
				conStr = adminData.Ordernumber.Replace("\n", " [LF] ");
				comment += Localizator.Translate("SymbolResult.Text.Ordernumber", "Order number") + ": " + conStr + "\n";
			}

			// User comment
			if(commentData != null) {
				// The GS1 comments only set hasNextPage. When a user comment exists, its length
				// check runs last: more than 60 characters sets the flag to true and anything
				// shorter sets it to false.
				if(!string.IsNullOrEmpty(commentData.GS1Business)) {
					hasNextPage = true;
				}
				if(!string.IsNullOrEmpty(commentData.GS1Educational)) {
					hasNextPage = true;
				}
				if(!string.IsNullOrEmpty(commentData.User)) {
					conStr = commentData.User.Replace("\n", " [LF] ");
					conStr = Localizator.Translate("SymbolResult.Text.UserComment", "User Comment") + ": " + conStr;
					comment += conStr;
					//明示的な判定値を入れておく。
					if(conStr.Length > 60)
						hasNextPage = true;
					else
						hasNextPage = false;
				}
			}

			// The outputs are assigned only at the end, so the ref arguments keep their old values
			// if an earlier step throws.
			measureInfo = xmlValue;
			contactInfo = forioString;
			comments = comment;
		}

		/// <summary>
		/// display interface
		/// </summary>
		public override void Reload() {
			// Returns without touching any control unless the owner is a scan document of one of
			// the two supported types.
			if(this.OwnerDocument == null || !(this.OwnerDocument is IDocumentScan))
				return;

			if(this.OwnerDocument is ScanDocument) {
				this._scanresult = (this.OwnerDocument as ScanDocument).ScanResultMapping as ScanResult;
			}
			else if(this.OwnerDocument is IndividualScanDocument) {
				this._scanresult = (this.OwnerDocument as IndividualScanDocument).ScanResultMapping as ScanResult;
			}
			else
				return;

			// The view is hidden while its controls are refilled and shown again at the end of the
			// method.
			this.Hide();
			// Translates the view's own control texts before the result-specific texts are set.
			Localizator.Translate(this);	//translate current view
			this.ReloadTitel();
			int sectionSize;

			if(this._scanresult != null) {
				string selectedGradeStr = "";
				// Every light other than Good, Fail included, shows the symbol in red.
				if(_scanresult.StatusLight != ResultLights.Good) {
					this.textSymbol.ForeColor = Color.White;
					this.textSymbol.BackColor = Color.Red;
				}
				else {
					this.textSymbol.ForeColor = Color.White;
					this.textSymbol.BackColor = Color.FromArgb(46, 214, 45);
				}

				// The banner shows the translated light name followed by a space for Fail, and
				// otherwise the SRP class number to one decimal. It then adds "/aperture" and a
				// light suffix; class 3.5 with aperture "6" starts as "3.5/6".
				if(_scanresult.StatusLight == ResultLights.Fail) {
					Localizator.Translate("SymbolResult.Text.Light." + _scanresult.StatusLight.ToString(), ref selectedGradeStr);
					selectedGradeStr += " ";
				}
				else {
					selectedGradeStr += _scanresult.ScanReflectanceProfileClassNumber.ToString("F1");
				}

                if(_scanresult.Aperture != null)
                {
                    selectedGradeStr = selectedGradeStr + "/" + _scanresult.Aperture;
                }

                //Light condition
                if(_scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLV
                    || _scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLVPlus
                    || _scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLVCube
                    || _scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLVCubePlus
                    || _scanresult.DeviceType == Verifier.Device.DeviceTypes.DevCK2D
                    || _scanresult.DeviceType == Verifier.Device.DeviceTypes.DevCK2DPlus) {
				    selectedGradeStr = selectedGradeStr + "/" + this._scanresult.GetLightSourceString(false);
                }
                else if(this.ScanResult != null && this.ScanResult.KindofLightNumber != null)
                {
                    //Conduct and if the light condition has been set, just output.
                    selectedGradeStr = selectedGradeStr + "/" + this.ScanResult.KindofLightNumber;
                }

				this.textSymbol.Text = selectedGradeStr;

				this.symbologyContent.ScanResult = this._scanresult;

				if(_scanresult.SelectedGrade != null) {
					this.textSelectedGrade.Text = _scanresult.SelectedGrade;
				}
				else {
					this.textSelectedGrade.Text = string.Empty;
				}

				if(this._scanresult.ScanReflectanceProfileClass != null) {
					this.textScanReflectanceProfileClass.Text = _scanresult.ScanReflectanceProfileClass;
				}
				else {
					this.textScanReflectanceProfileClass.Text = string.Empty;
				}

				// The SRP value turns red for any light other than Good.
				if(_scanresult.StatusLight != ResultLights.Good) {
					this.labelScanReflectanceProfileClass.ForeColor = Color.Black;
					this.textScanReflectanceProfileClass.ForeColor = Color.Red;
				}
				else {
					this.labelScanReflectanceProfileClass.ForeColor = Color.Black;
					this.textScanReflectanceProfileClass.ForeColor = Color.Blue;
				}

				// Messages are split into errors, warnings, bold main errors and info text, and
				// each list is numbered separately from 0.
				StringBuilder errors = new StringBuilder();
				StringBuilder warnings = new StringBuilder();
				StringBuilder bolds = new StringBuilder();
				string infoString = "";
				int errorNo = 0;
				int warningNo = 0;
				int errorBoldNo = 0;
				int infoMessageNo = 0;

				string errorStr;
				// ErrorArray is used when it has entries, and ErrorV2Array only when ErrorArray is
				// empty. Within a message the checks run in the order warning, bold, error, info,
				// so a message goes to the first category that matches.
				if(this._scanresult.ErrorArray.Count > 0) {
					for(int i = 0; i < this._scanresult.ErrorArray.Count; i++) {
						Verifier.SymbolResult.ErrorMessage msg = this._scanresult.ErrorArray[i];
						if(msg.IsWarning) {
							errorStr = ResultNode.CreateErrorMessage(msg, warningNo, this._scanresult);
							warnings.Append(errorStr);
							warningNo++;
						}
						else if(msg.IsBoldDisplay) {
							errorStr = ResultNode.CreateErrorMessage(msg, errorBoldNo, this._scanresult);
							bolds.Append(errorStr);
							errorBoldNo++;
						}
						else if(msg.IsError) {
							errorStr = ResultNode.CreateErrorMessage(msg, errorNo, this._scanresult);

							// For message 593 the line breaks are removed and a translated note
							// pointing to the text report is appended, followed by its own line
							// break.
							if((int)msg.MessageID == 593) {
								errorStr = errorStr.Replace("\r\n", "");
								errors.Append(errorStr);
								errorStr = "Details of error message are in the text report";
								Localizator.Translate("SymbolResult.Text.DetailErrorInTextReport", ref errorStr);
								errors.Append(" <" + errorStr + ">\r\n");
							}
							else {
								errors.Append(errorStr);
							}

							errorNo++;
						}
						else if(msg.IsInfoMsg) {
							errorStr = ResultNode.CreateErrorMessage(msg, infoMessageNo, this._scanresult);
							infoString += errorStr;
							infoMessageNo++;
						}
					}
				}
				else if(this._scanresult.ErrorV2Array.Count > 0) {
					// Same classification as the loop above, but using the V2 message formatter.
					for(int i = 0; i < this._scanresult.ErrorV2Array.Count; i++) {
						Verifier.SymbolResult.ErrorMessageV2 msg = this._scanresult.ErrorV2Array[i];
						if(msg.IsWarning) {
							errorStr = ResultNode.CreateErrorMessageV2(this._scanresult, msg, warningNo);
							warnings.Append(errorStr);
							warningNo++;
						}
						else if(msg.IsBoldDisplay) {
							errorStr = ResultNode.CreateErrorMessageV2(this._scanresult, msg, errorBoldNo);
							bolds.Append(errorStr);
							errorBoldNo++;
						}
						else if(msg.IsError) {
							errorStr = ResultNode.CreateErrorMessageV2(this._scanresult, msg, errorNo);

							if((int)msg.MessageID == 593) {
								errorStr = errorStr.Replace("\r\n", "");
								errors.Append(errorStr);
								errorStr = "Details of error message are in the text report";
								Localizator.Translate("SymbolResult.Text.DetailErrorInTextReport", ref errorStr);
								errors.Append(" <" + errorStr + ">\r\n");
							}
							else {
								errors.Append(errorStr);
							}

							errorNo++;
						}
						else if(msg.IsInfoMsg) {
							errorStr = ResultNode.CreateErrorMessageV2(this._scanresult, msg, infoMessageNo);
							infoString += errorStr;
							infoMessageNo++;
						}
					}
				}
				

				this.valuationErrors.Errors = errors.ToString();
				this.valuationErrors.Warnings = warnings.ToString();
				this.valuationErrors.MainErrors = bolds.ToString();
				this.valuationErrors.InfoMessage = infoString;

				// The Error tab title is translated again on every reload.
				errorStr = this.tabControlTraditionalandError.TabPages[0].Text;
				Localizator.Translate("SymbolResult.Text.Error", ref errorStr);
				this.tabControlTraditionalandError.TabPages[0].Text = errorStr;
				// The first reload docks valuationErrors into the empty Error page. Later reloads
				// only call its Reload to show the new texts.
				if(this.tabControlTraditionalandError.TabPages[0].Controls.Count == 0) {
					this.tabControlTraditionalandError.TabPages[0].Controls.Add(this.valuationErrors);
					this.valuationErrors.Dock = DockStyle.Fill;
				}
				else {
					this.valuationErrors.Reload();
				}

				// The error list is hidden when the light is Fail.
				if(this._scanresult.StatusLight == ResultLights.Fail) {
					this.valuationErrors.Visible = false;
				}
				else {
					this.valuationErrors.Visible = true;
				}

				// The Error tab is brought forward only for errors or warnings; bold and info
				// messages do not trigger this.
				if(errorNo > 0 || warningNo > 0) {
					this.tabControlTraditionalandError.SelectedTab = this.tabControlTraditionalandError.TabPages[0];
				}

				// ----------------------- making table --------------------------------
				//check xml
				XmlNode resultTmp = _scanresult.XmlResult;
				if(resultTmp != null) {
					XmlNode selectedNode = resultTmp.SelectSingleNode("DECODE");
					if(selectedNode != null) {
						try {
							// Decode is flagged as an error when its grade is below the selected
							// grade; decode 2 against selected 3 is flagged.
							this.evaluationgradeDecode.ResultStatus = _scanresult.DecodeStatus;
							this.evaluationgradeDecode.Grade = _scanresult.DecodeGradeNumber;
							this.evaluationgradeDecode.ErrorValue = _scanresult.DecodeGradeNumber < _scanresult.SelectedGradeNumber;

							StringBuilder strB = new StringBuilder();
							errorStr = "Decode:";
							Localizator.Translate("SymbolResult.Text.Decode", ref errorStr);
							strB.Append(errorStr);
							// Decode has no value or tolerance, so three empty tab-separated
							// columns sit between its label and its grade.
							strB.Append(" \t");
							strB.Append(" \t");
							strB.Append(" \t");
							strB.Append(_scanresult.FormatGrade(_scanresult.DecodeGradeNumber.ToString()));
							this.evaluationgradeDecode.Text = strB.ToString();
						}
						catch(Exception) { }
					}

					selectedNode = resultTmp.SelectSingleNode("SC");
					if(selectedNode != null) {
						// Each bar's text is "label, value plus unit, tolerance, grade", with tabs
						// between. An exception partway through leaves the rest of that bar
						// unchanged, while the other bars are still filled.
						try {
							this.evaluationgradeSymbolcontrast.ResultStatus = _scanresult.SymbolContrast.ResultStati;
							this.evaluationgradeSymbolcontrast.Grade = _scanresult.SymbolContrast.Grade;
							this.evaluationgradeSymbolcontrast.ErrorValue = _scanresult.SymbolContrast.IsError;
							this.evaluationgradeSymbolcontrast.WarningValue = _scanresult.SymbolContrast.IsWarning;

							StringBuilder strB = new StringBuilder();
							errorStr = "Symbolcontrast:";
							Localizator.Translate("SymbolResult.Text.Symbolcontrast", ref errorStr);
							strB.Append(errorStr);
							strB.Append(" \t");
							errorStr = _scanresult.SymbolContrast.UnitString;
							strB.Append(_scanresult.SymbolContrast.ValueString + errorStr + "\t");
							strB.Append(CreateTolerance(_scanresult.SymbolContrast.MinToleranceStr, _scanresult.SymbolContrast.MaxToleranceStr, errorStr) + " \t");
							// Symbol contrast, modulation, defect and decodability grades are
							// formatted with their own decimal places. Edge contrast and Rmin/Rmax
							// pass the grade as a string instead.
							strB.Append(_scanresult.FormatGrade(_scanresult.SymbolContrast.Grade, _scanresult.SymbolContrast.GradeDecimalPlace, false));
							this.evaluationgradeSymbolcontrast.Text = strB.ToString();
						}
						catch(Exception) { }
					}

					selectedNode = resultTmp.SelectSingleNode("EC");
					if(selectedNode != null) {
						try {
							this.evaluationgradeMinimumEdgeContrast.ResultStatus = _scanresult.EdgeContrast.ResultStati;
							this.evaluationgradeMinimumEdgeContrast.Grade = _scanresult.EdgeContrast.Grade;
							this.evaluationgradeMinimumEdgeContrast.ErrorValue = _scanresult.EdgeContrast.IsError;
							this.evaluationgradeMinimumEdgeContrast.WarningValue = _scanresult.EdgeContrast.IsWarning;

							StringBuilder strB = new StringBuilder();
							errorStr = "Edgecontrast:";
							Localizator.Translate("SymbolResult.Text.Edgecontrast", ref errorStr);
							strB.Append(errorStr);
							strB.Append(" \t");
							errorStr = _scanresult.EdgeContrast.UnitString;
							strB.Append(_scanresult.EdgeContrast.ValueString + errorStr + "\t");
							strB.Append(CreateTolerance(_scanresult.EdgeContrast.MinToleranceStr, _scanresult.EdgeContrast.MaxToleranceStr, errorStr) + " \t");
							strB.Append(_scanresult.FormatGrade(_scanresult.EdgeContrast.Grade.ToString()));
							this.evaluationgradeMinimumEdgeContrast.Text = strB.ToString();
						}
						catch(Exception) { }
					}

					selectedNode = resultTmp.SelectSingleNode("MOD");
					if(selectedNode != null) {
						try {
							this.evaluationgradeModulation.ResultStatus = _scanresult.Modulation.ResultStati;
							this.evaluationgradeModulation.Grade = _scanresult.Modulation.Grade;
							this.evaluationgradeModulation.ErrorValue = _scanresult.Modulation.IsError;
							this.evaluationgradeModulation.WarningValue = _scanresult.Modulation.IsWarning;

							StringBuilder strB = new StringBuilder();
							errorStr = "Modulation:";
							Localizator.Translate("SymbolResult.Text.Modulation", ref errorStr);
							strB.Append(errorStr);
							strB.Append(" \t");
							errorStr = _scanresult.Modulation.UnitString;
							strB.Append(_scanresult.Modulation.ValueString + errorStr + "\t");
							strB.Append(CreateTolerance(_scanresult.Modulation.MinToleranceStr, _scanresult.Modulation.MaxToleranceStr, errorStr) + " \t");
							strB.Append(_scanresult.FormatGrade(_scanresult.Modulation.Grade, _scanresult.Modulation.GradeDecimalPlace, false));
							this.evaluationgradeModulation.Text = strB.ToString();
						}
						catch(Exception) { }
					}

					selectedNode = resultTmp.SelectSingleNode("RMIN");
					if(selectedNode != null) {
						try {
							this.evaluationgradeRminRmax.ResultStatus = _scanresult.RminRmax.ResultStati;
							this.evaluationgradeRminRmax.Grade = _scanresult.RminRmax.Grade;
							this.evaluationgradeRminRmax.ErrorValue = _scanresult.RminRmax.IsError;
							this.evaluationgradeRminRmax.WarningValue = _scanresult.RminRmax.IsWarning;

							StringBuilder strB = new StringBuilder();
							errorStr = "Rmin/Rmax:";
							Localizator.Translate("SymbolResult.Text.RminRmax", ref errorStr);
							strB.Append(errorStr);
							strB.Append(" \t");
							errorStr = _scanresult.RminRmax.UnitString;
							strB.Append(_scanresult.RminRmax.ValueString + errorStr + "\t");
							strB.Append(CreateTolerance(_scanresult.RminRmax.MinToleranceStr, _scanresult.RminRmax.MaxToleranceStr, errorStr) + " \t");
							strB.Append(_scanresult.FormatGrade(_scanresult.RminRmax.Grade.ToString()));
							this.evaluationgradeRminRmax.Text = strB.ToString();
						}
						catch(Exception) { }
					}

					selectedNode = resultTmp.SelectSingleNode("DEFECT");
					if(selectedNode != null) {
						try {
							this.evaluationgradeDefects.ResultStatus = _scanresult.Defect.ResultStati;
							this.evaluationgradeDefects.Grade = _scanresult.Defect.Grade;
							this.evaluationgradeDefects.ErrorValue = _scanresult.Defect.IsError;
							this.evaluationgradeDefects.WarningValue = _scanresult.Defect.IsWarning;

							StringBuilder strB = new StringBuilder();
							errorStr = "Defect:";
							Localizator.Translate("SymbolResult.Text.Defect", ref errorStr);
							strB.Append(errorStr);
							strB.Append(" \t");
							errorStr = _scanresult.Defect.UnitString;
							strB.Append(_scanresult.Defect.ValueString + errorStr + "\t");
							strB.Append(CreateTolerance(_scanresult.Defect.MinToleranceStr, _scanresult.Defect.MaxToleranceStr, errorStr) + " \t");
							strB.Append(_scanresult.FormatGrade(_scanresult.Defect.Grade, _scanresult.Defect.GradeDecimalPlace, false));
							this.evaluationgradeDefects.Text = strB.ToString();
						}
						catch(Exception) { }
					}

					selectedNode = resultTmp.SelectSingleNode("DECODABILITY");
					if(selectedNode != null) {
						try {
							this.evaluationgradeDecodability.ResultStatus = _scanresult.Decodability.ResultStati;
							this.evaluationgradeDecodability.Grade = _scanresult.Decodability.Grade;
							this.evaluationgradeDecodability.ErrorValue = _scanresult.Decodability.IsError;
							this.evaluationgradeDecodability.WarningValue = _scanresult.Decodability.IsWarning;

							StringBuilder strB = new StringBuilder();
							errorStr = "Decodability:";
							Localizator.Translate("SymbolResult.Text.Decodability", ref errorStr);
							strB.Append(errorStr);
							strB.Append(" \t");
							errorStr = _scanresult.Decodability.UnitString;
							strB.Append(_scanresult.Decodability.ValueString + errorStr + "\t");
							strB.Append(CreateTolerance(_scanresult.Decodability.MinToleranceStr, _scanresult.Decodability.MaxToleranceStr, errorStr) + " \t");
							strB.Append(_scanresult.FormatGrade(_scanresult.Decodability.Grade, _scanresult.Decodability.GradeDecimalPlace, false));
							this.evaluationgradeDecodability.Text = strB.ToString();
						}
						catch(Exception) { }
					}
				}

				try {
					bool result = true;
					if(result && _scanresult != null) {
						this.srpgradingCtrl.Light = this._scanresult.StatusLight;
						string str = "";
						// Fail, Good and Warning are translated by their own key. Any other light
						// is translated with the Fail key, and NoDecode's name is the starting
						// text.
						string contentStr = ResultLights.NoDecode.ToString();
						if(this._scanresult.StatusLight == ResultLights.Fail
							|| this._scanresult.StatusLight == ResultLights.Good
							|| this._scanresult.StatusLight == ResultLights.Warning) {
							Localizator.Translate("SymbolResult.Text.Light." + this._scanresult.StatusLight.ToString(), ref contentStr);
						}
						else {
							Localizator.Translate("SymbolResult.Text.Light.Fail", ref contentStr);
						}
						str += contentStr + " ";
						// The SRP class follows the light text unless the light is Fail.
						if(this._scanresult.StatusLight != ResultLights.Fail) {
							str += (this._scanresult.ScanReflectanceProfileClass);
						}
						this.srpgradingCtrl.Content = str;
						// An empty profile name keeps the name shown before. The order number is
						// set inside its own try, so a failure there does not stop the tab setup
						// below.
						if(!string.IsNullOrEmpty(this._scanresult.ProfileName)) {
							this.srpgradingCtrl.ProfileName = this._scanresult.ProfileName;
						}
						try {
							if(!string.IsNullOrEmpty(this.OwnerDocument.Administrative.Ordernumber)) {
								this.srpgradingCtrl.OrderNumber = this.OwnerDocument.Administrative.Ordernumber;
							}
						}
						catch {
						}

						// The grading tab is created and selected only once; later reloads update
						// only srpgradingCtrl.
						if(this.tabControlDeviation.TabPages.ContainsKey("GradingTabpage") == false) {
							TabPage tp = new TabPage();
							tp.Name = "GradingTabpage";
							tp.Text = Localizator.Translate("SymbolResult.Text.TotalGradeClass", "Overall Grade");
							tp.Controls.Add(this.srpgradingCtrl);
							this.tabControlDeviation.TabPages.Add(tp);
							this.srpgradingCtrl.Dock = DockStyle.Fill;
							this.tabControlDeviation.SelectedTab = tp;
						}
					}
				}
				catch(Exception) { }

				this.ReloadComment();
				this.ReloadAdministrativeData();

				try {
					if(this._scanresult != null) {
						bool isError = false;
						string measureInfo = this.CreateADBInfo(ref isError);
						// The ADB tab is added once, and only when there is text. Its content,
						// error flag and title are set only when it is created.
						if(!string.IsNullOrEmpty(measureInfo) && this.tabControlDeviation.TabPages.ContainsKey("ADBTabpage") == false) {
							this.articleDatabaseInfo.IsError = isError;
							this.articleDatabaseInfo.Content = measureInfo;
							this.articleDatabaseInfo.Titel = Localizator.Translate("SymbolResult.Text.ADB", "Database (ADB)");
							TabPage tp = new TabPage();
							tp.Name = "ADBTabpage";
							tp.Text = this.articleDatabaseInfo.Titel;
							tp.Controls.Add(this.articleDatabaseInfo);
							this.tabControlDeviation.TabPages.Add(tp);
							this.articleDatabaseInfo.Dock = DockStyle.Fill;
							this.tabControlDeviation.SelectedTab = tp;
						}
					}
				}
				catch(Exception) { }

				// The table text is rebuilt for the current result before it is measured and
				// painted.
				this._tableString = Text2DShortPrintDocument.Create1DMultiTable(this._scanresult);

				// create the table repeating for only getting the display size of the table
				int textHeight = this.CreateTableGrafics(null);
				// Sizes panelTable to the widest row and to the text height plus 10, so panelFrame
				// scrolls over the whole table.
				this.panelTable.SetBounds(this.panelTable.Location.X, this.panelTable.Location.Y, this._maxWidth, textHeight + 10);

				if(this._scanresult.ScanImage != null) {
					// scan image
					if(resultImageControl != null) {
						// Clears the previous image state before the new scale, grey levels, lines
						// and image are set.
						resultImageControl.Clear();
					}

					this._scanresult.ReloadImageInfo();

					resultImageControl.ImageScanScale = _scanresult.ImageScale;
					resultImageControl.ImageNormGray = _scanresult.NormGray;
					resultImageControl.ImageGrayNull = _scanresult.GrayNull;
					resultImageControl.IsNegativeSymbol = _scanresult.IsNegativeSymbol;

					try {
						string aper = this._scanresult.Aperture;
						aper = aper.Replace(',', '.');
						// A comma is turned into a dot before parsing, and the value is multiplied
						// by 25.4; "6" gives 152.4. A value that does not parse leaves ModuleSize
						// unchanged.
						sectionSize = int.Parse(aper, ResultNode.Culture);
						resultImageControl.ModuleSize = ((float)(sectionSize)) * 25.4F;
					}
					catch {
					}

					List<PointF> lines = new List<PointF>();
					// A Multiaverage result draws one start/stop pair for each child that is a
					// ScanResult. StaticModule draws no line, and every other type draws its own
					// single line.
					if(_scanresult.MeasureType == MeasureTypes.Multiaverage) {
						ScanResult _single = null;
						for(int i = 0; i < _scanresult.ChildResults.Count; i++) {
							_single = _scanresult.ChildResults[i] as ScanResult;
							if(_single != null) {
								lines.Add(_single.StartPoint);
								lines.Add(_single.StopPoint);
							}
						}
					}
					else if(_scanresult.MeasureType != MeasureTypes.StaticModule) {
						lines.Add(_scanresult.StartPoint);
						lines.Add(_scanresult.StopPoint);
					}

					// ScanLines is assigned only when there is at least one line.
					if(lines.Count > 0) {
						resultImageControl.ScanLines = lines;
					}
					// The image is set last, after its scale, grey levels and lines are in place.
					resultImageControl.ImageScan = _scanresult.ScanImage;
				}
			}
			this.Show();
		}

		/// <summary>
		/// Shows or removes the comment tab, which is always at index 1 after the error tab. Once
		/// removed, userComments is null and is created again for a later comment; _scanresult
		/// must be set before a comment is shown.
		/// </summary>
		private void ReloadComment() {
			if(this.OwnerDocument != null && this.OwnerDocument.Comment != null) {
				if(this.userComments == null) {
					this.userComments = new Verifier.Controls.UserComment();
					this.userComments.BackColor = System.Drawing.Color.Ivory;
					this.userComments.Name = "userComments";
				}
				this.userComments.Comment = this.OwnerDocument.Comment;
				// Reads _scanresult.Symbology to tell the comment control whether the code is GS1.
				this.userComments.IsGS1Code = Verifier.SymbolResult.Functions.IsGS1Code(this._scanresult.Symbology);
				this.userComments.Reload();

				// One page or fewer means only the Error page exists, so the comment page is added
				// as page 1.
				if(this.tabControlTraditionalandError.TabCount <= 1) {
					TabPage tp = new TabPage();
					tp.Name = "commentTabPage";
					tp.Text = "User Comment";
					string tmpStr = tp.Text;
					Localizator.Translate("SymbolResult.Text.UserComment", ref tmpStr);
					tp.Text = tmpStr;
					tp.Controls.Add(this.userComments);
					this.tabControlTraditionalandError.TabPages.Add(tp);

					this.userComments.Dock = DockStyle.Fill;
				}
				else {
					// Otherwise the existing page 1 only has its title translated again.
					string str = "User Comment";
					Localizator.Translate("SymbolResult.Text.UserComment", ref str);
					this.tabControlTraditionalandError.TabPages[1].Text = str;
				}
			}
			else {
				// With no comment, page 1 is removed and disposed, which also disposes
				// userComments with it.
				if(this.tabControlTraditionalandError.TabCount > 1) {
					TabPage detailedResultTabpage = this.tabControlTraditionalandError.TabPages[1];
					this.tabControlTraditionalandError.TabPages.Remove(detailedResultTabpage);
					detailedResultTabpage.Dispose();
					this.userComments = null;
				}
			}
		}

		/// <summary>
		/// Sets the caption to the document title, prefixed with the not-saved marker when
		/// CreateFileNameString reports a new file. If that call throws, the plain title stays.
		/// </summary>
		private void ReloadTitel() {
			if(this.OwnerDocument != null) {
				this.labelCaption.Text = OwnerDocument.Title;
			}
			try {
				bool isNewFile = false;
				Single2DTextView.CreateFileNameString(this.OwnerDocument, ref isNewFile);
				if(isNewFile) {
					this.labelCaption.Text = Verifier.Device.BasicFunctions.NotSavedSymbol + this.labelCaption.Text;
				}
			}
			catch { }
		}

		private void ReloadAdministrativeData() {
			//empty
		}

		/// <summary>
		/// Splits formatting from one cell's text, draws it at marginX (or only measures when
		/// graphics is null), and advances marginX past the cell. It also sets usingfontHeight for
		/// the row.
		/// </summary>
		private void DrawOneLineStringItem(Graphics graphics, Rectangle r, ref int marginX, int marginY, string textToPrint, int defaultItemSize, ref int usingfontHeight) {
			string strText = "";
			string position = "Left";
			int itemSize = defaultItemSize;
			string colorOfString = "Black";
			Brush stringBrush = Brushes.Black;
			Font printFont = this._printFont;
			int fontsize = 10;
			int fontstyle = 0;

			Verifier.Device.SpecialSymbol.GetFormatString(textToPrint, ref strText, ref position, ref itemSize, ref colorOfString,
				ref fontsize, ref fontstyle);
			// Takes 2 off the item size and keeps it at least 1, so the percentage branch below
			// always runs.
			itemSize -= 2;

			if(itemSize <= 0)
				itemSize = 1;

			// Only Red, Brown and Blue are recognised; any other colour name draws in black.
			if(colorOfString == "Red")
				stringBrush = Brushes.Red;
			else if(colorOfString == "Brown")
				stringBrush = Brushes.Brown;
			else if(colorOfString == "Blue")
				stringBrush = Brushes.Blue;
			else
				stringBrush = Brushes.Black;

			if(fontsize <= 0)
				fontsize = 10;

			// The font size is relative to 10. A value of 15 with the 12-point print font gives
			// (int)(1.5 * 12) = 18 points.
			if(fontsize != 10) {
				printFont = new Font(this._printFont.FontFamily, (int)(fontsize / 10f * this._printFont.Size));
			}

			if(fontstyle > 0) {
				// Only bit 0 of fontstyle is read, and it adds bold.
				if((fontstyle & 0x1) != 0) //Bold
				{
					printFont = new Font(printFont, printFont.Style | FontStyle.Bold);
				}
			}

			if(itemSize <= 0)
				itemSize = defaultItemSize;
			else
				itemSize = (int)(((float)itemSize * (float)r.Width) / 100);

			r.Y = marginY;
			r.Height = printFont.Height;
			int width = TextRenderer.MeasureText(strText, printFont).Width;
			// Left cells start at marginX and are at least as wide as their text. Right cells end
			// at marginX + itemSize. Any other position keeps the template rectangle's X.
			if(position == "Left") {
				r.X = marginX;
				if(width > itemSize)
					r.Width = width;
				else
					r.Width = itemSize;
			}
			else if(position == "Right") {
				r.X = marginX + itemSize - width;
				r.Width = width + 10;
			}

			if(graphics != null)
				graphics.DrawString(strText, printFont, stringBrush, r);

			//calculate the value of X per loop
			marginX = marginX + itemSize;

			//height of the font to be used
			usingfontHeight = (int)(printFont.Height * 1.2f);
		}
	}
}
