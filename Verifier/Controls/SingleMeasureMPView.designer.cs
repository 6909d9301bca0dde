using System.Drawing;

namespace Verifier.Controls
{
    partial class SingleMeasureMPView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private MetricDeviation metricDeviationEValue;

        private MetricDeviation metricDeviationPValue;

        private ErrorList valuationErrors;

        private UserComment userComments;

        private TraditionalDetail traditionalDetail1;

        private MetricDeviation metricDeviationBar;

        private MetricDeviation metricDeviationSpace;

        private ReflectanceGraphics reflectanceGraph;

        private Histogramm histogramm;

        private System.Windows.Forms.TabControl tabControlTraditionalandError;

        private System.Windows.Forms.TabPage tabPageTraditionalTable;

        private System.Windows.Forms.TabPage tabPageError;

        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.Panel panelView;

        private System.Windows.Forms.Label labelCaption;

        private System.Windows.Forms.Panel panelMeasureProgram;

        private System.Windows.Forms.Label labelMPEvaluation;

        private System.Windows.Forms.Label labelMPBarCount;

        private System.Windows.Forms.Label textMPTotalLenth;

        private System.Windows.Forms.Label labelMPTotalLength;

        private System.Windows.Forms.Label textMPMinReflOfSpace;

        private System.Windows.Forms.Label labelMPMinReflOfSpace;

        private System.Windows.Forms.Label textMPMaxReflOfBar;

        private System.Windows.Forms.Label labelMPMaxReflOfBar;

        private System.Windows.Forms.Label textMPBarCount;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.reflectanceGraph = new ReflectanceGraphics();
            this.metricDeviationBar = new MetricDeviation();
            this.metricDeviationSpace = new MetricDeviation();
            this.valuationErrors = new ErrorList();
            this.userComments = new UserComment();
            this.traditionalDetail1 = new TraditionalDetail();
            this.metricDeviationEValue = new MetricDeviation();
            this.metricDeviationPValue = new MetricDeviation();
            this.histogramm = new Histogramm();
            this.tabControlTraditionalandError = new System.Windows.Forms.TabControl();
            this.tabPageTraditionalTable = new System.Windows.Forms.TabPage();
            this.tabPageError = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelView = new System.Windows.Forms.Panel();
            this.panelMeasureProgram = new System.Windows.Forms.Panel();
            this.textMPMinReflOfSpace = new System.Windows.Forms.Label();
            this.labelMPMinReflOfSpace = new System.Windows.Forms.Label();
            this.textMPMaxReflOfBar = new System.Windows.Forms.Label();
            this.labelMPMaxReflOfBar = new System.Windows.Forms.Label();
            this.textMPBarCount = new System.Windows.Forms.Label();
            this.labelMPBarCount = new System.Windows.Forms.Label();
            this.textMPTotalLenth = new System.Windows.Forms.Label();
            this.labelMPTotalLength = new System.Windows.Forms.Label();
            this.labelMPEvaluation = new System.Windows.Forms.Label();
            this.labelCaption = new System.Windows.Forms.Label();
            this.tabControlTraditionalandError.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelView.SuspendLayout();
            this.panelMeasureProgram.SuspendLayout();
            this.SuspendLayout();
            // 
            // reflectanceGraph
            // 
            this.reflectanceGraph.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.reflectanceGraph.BarCount = 0;
            this.reflectanceGraph.EdgePoints = null;
            this.reflectanceGraph.Location = new System.Drawing.Point(3, 182);
            this.reflectanceGraph.Name = "reflectanceGraph";
            this.reflectanceGraph.ScanPoints = null;
            this.reflectanceGraph.Size = new System.Drawing.Size(735, 312);
            this.reflectanceGraph.SpecialPoints = new float[12];
            this.reflectanceGraph.Symbology = Verifier.SymbolResult.Symbologies.None;
            this.reflectanceGraph.TabIndex = 38;
            this.reflectanceGraph.TotalLenth = 0f;
            this.reflectanceGraph.XFactor = 0.008F;
            this.reflectanceGraph.Zoomed = true;
            // 
            // metricDeviationBar
            // 
            this.metricDeviationBar.AxisColor = System.Drawing.Color.Black;
            this.metricDeviationBar.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.metricDeviationBar.BackColor = System.Drawing.SystemColors.Control;
            this.metricDeviationBar.BarMargin = 0F;
            this.metricDeviationBar.LineLabelRate = 50;
            this.metricDeviationBar.LineRate = 10;
            this.metricDeviationBar.LineType = Verifier.Controls.MetricDeviation.ScaleLineType.Top;
            this.metricDeviationBar.Location = new System.Drawing.Point(240, 58);
            this.metricDeviationBar.Name = "metricDeviationBar";
            this.metricDeviationBar.Size = new System.Drawing.Size(272, 79);
            this.metricDeviationBar.TabIndex = 35;
            this.metricDeviationBar.ValueMax = 20F;
            this.metricDeviationBar.ValueMin = 0F;
            // 
            // metricDeviationSpace
            // 
            this.metricDeviationSpace.AxisColor = System.Drawing.Color.Black;
            this.metricDeviationSpace.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.metricDeviationSpace.BackColor = System.Drawing.SystemColors.Control;
            this.metricDeviationSpace.BarMargin = 0F;
            this.metricDeviationSpace.LineLabelRate = 50;
            this.metricDeviationSpace.LineRate = 10;
            this.metricDeviationSpace.LineType = Verifier.Controls.MetricDeviation.ScaleLineType.Top;
            this.metricDeviationSpace.Location = new System.Drawing.Point(240, 58);
            this.metricDeviationSpace.Name = "metricDeviationSpace";
            this.metricDeviationSpace.Size = new System.Drawing.Size(272, 79);
            this.metricDeviationSpace.TabIndex = 34;
            this.metricDeviationSpace.ValueMax = 20F;
            this.metricDeviationSpace.ValueMin = 0F;
            // 
            // valuationErrors
            // 
            this.valuationErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valuationErrors.BackColor = System.Drawing.Color.Ivory;
            this.valuationErrors.Location = new System.Drawing.Point(0, 0);
            this.valuationErrors.Name = "valuationErrors";
            this.valuationErrors.Size = new System.Drawing.Size(158, 281);
            this.valuationErrors.TabIndex = 30;
            // 
            // userComments
            // 
            this.userComments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userComments.BackColor = System.Drawing.Color.Ivory;
            this.userComments.Location = new System.Drawing.Point(0, 0);
            this.userComments.Name = "userComments";
            this.userComments.Size = new System.Drawing.Size(158, 281);
            this.userComments.TabIndex = 29;
            // 
            // traditionalDetail1
            // 
            this.traditionalDetail1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.traditionalDetail1.Font = new System.Drawing.Font("Courier New", 10F);
            this.traditionalDetail1.Location = new System.Drawing.Point(0, 0);
            this.traditionalDetail1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.traditionalDetail1.Name = "traditionalDetail1";
            this.traditionalDetail1.ScanResult = null;
            this.traditionalDetail1.Size = new System.Drawing.Size(158, 281);
            this.traditionalDetail1.TabIndex = 28;
            // 
            // metricDeviationEValue
            // 
            this.metricDeviationEValue.AxisColor = System.Drawing.Color.Black;
            this.metricDeviationEValue.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.metricDeviationEValue.BackColor = System.Drawing.SystemColors.Control;
            this.metricDeviationEValue.BarMargin = 0F;
            this.metricDeviationEValue.LineLabelRate = 50;
            this.metricDeviationEValue.LineRate = 10;
            this.metricDeviationEValue.LineType = Verifier.Controls.MetricDeviation.ScaleLineType.Top;
            this.metricDeviationEValue.Location = new System.Drawing.Point(240, 58);
            this.metricDeviationEValue.Name = "metricDeviationEValue";
            this.metricDeviationEValue.Size = new System.Drawing.Size(272, 79);
            this.metricDeviationEValue.TabIndex = 26;
            this.metricDeviationEValue.ValueMax = 20F;
            this.metricDeviationEValue.ValueMin = 0F;
            // 
            // metricDeviationPValue
            // 
            this.metricDeviationPValue.AxisColor = System.Drawing.Color.Black;
            this.metricDeviationPValue.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.metricDeviationPValue.BackColor = System.Drawing.SystemColors.Control;
            this.metricDeviationPValue.BarMargin = 0F;
            this.metricDeviationPValue.LineLabelRate = 50;
            this.metricDeviationPValue.LineRate = 10;
            this.metricDeviationPValue.LineType = Verifier.Controls.MetricDeviation.ScaleLineType.Top;
            this.metricDeviationPValue.Location = new System.Drawing.Point(240, 58);
            this.metricDeviationPValue.Name = "metricDeviationPValue";
            this.metricDeviationPValue.Size = new System.Drawing.Size(272, 79);
            this.metricDeviationPValue.TabIndex = 25;
            this.metricDeviationPValue.ValueMax = 20F;
            this.metricDeviationPValue.ValueMin = 0F;
            // 
            // histogramm
            // 
            this.histogramm.DeviationType = "";
            this.histogramm.Location = new System.Drawing.Point(0, 0);
            this.histogramm.Name = "histogramm";
            this.histogramm.ScanResult = null;
            this.histogramm.Size = new System.Drawing.Size(251, 47);
            this.histogramm.TabIndex = 17;
            // 
            // tabControlTraditionalandError
            // 
            this.tabControlTraditionalandError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlTraditionalandError.Controls.Add(this.tabPageTraditionalTable);
            this.tabControlTraditionalandError.Controls.Add(this.tabPageError);
            this.tabControlTraditionalandError.Location = new System.Drawing.Point(744, 3);
            this.tabControlTraditionalandError.Name = "tabControlTraditionalandError";
            this.tabControlTraditionalandError.SelectedIndex = 0;
            this.tabControlTraditionalandError.Size = new System.Drawing.Size(240, 491);
            this.tabControlTraditionalandError.TabIndex = 16;
            // 
            // tabPageTraditionalTable
            // 
            this.tabPageTraditionalTable.BackColor = System.Drawing.Color.Ivory;
            this.tabPageTraditionalTable.Location = new System.Drawing.Point(4, 22);
            this.tabPageTraditionalTable.Name = "tabPageTraditionalTable";
            this.tabPageTraditionalTable.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTraditionalTable.Size = new System.Drawing.Size(232, 465);
            this.tabPageTraditionalTable.TabIndex = 15;
            this.tabPageTraditionalTable.Text = "Traditional Table";
            // 
            // tabPageError
            // 
            this.tabPageError.BackColor = System.Drawing.Color.Ivory;
            this.tabPageError.Location = new System.Drawing.Point(4, 22);
            this.tabPageError.Name = "tabPageError";
            this.tabPageError.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageError.Size = new System.Drawing.Size(232, 465);
            this.tabPageError.TabIndex = 14;
            this.tabPageError.Text = "Error";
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
            this.panel1.Size = new System.Drawing.Size(993, 533);
            this.panel1.TabIndex = 12;
            // 
            // panelView
            // 
            this.panelView.AutoScroll = true;
            this.panelView.BackColor = System.Drawing.SystemColors.Control;
            this.panelView.Controls.Add(this.panelMeasureProgram);
            this.panelView.Controls.Add(this.tabControlTraditionalandError);
            this.panelView.Controls.Add(this.reflectanceGraph);
            this.panelView.Location = new System.Drawing.Point(3, 3);
            this.panelView.MinimumSize = new System.Drawing.Size(951, 527);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(987, 527);
            this.panelView.TabIndex = 11;
            // 
            // panelMeasureProgram
            // 
            this.panelMeasureProgram.Controls.Add(this.textMPMinReflOfSpace);
            this.panelMeasureProgram.Controls.Add(this.labelMPMinReflOfSpace);
            this.panelMeasureProgram.Controls.Add(this.textMPMaxReflOfBar);
            this.panelMeasureProgram.Controls.Add(this.labelMPMaxReflOfBar);
            this.panelMeasureProgram.Controls.Add(this.textMPBarCount);
            this.panelMeasureProgram.Controls.Add(this.labelMPBarCount);
            this.panelMeasureProgram.Controls.Add(this.textMPTotalLenth);
            this.panelMeasureProgram.Controls.Add(this.labelMPTotalLength);
            this.panelMeasureProgram.Controls.Add(this.labelMPEvaluation);
            this.panelMeasureProgram.Location = new System.Drawing.Point(3, 3);
            this.panelMeasureProgram.Name = "panelMeasureProgram";
            this.panelMeasureProgram.Size = new System.Drawing.Size(735, 173);
            this.panelMeasureProgram.TabIndex = 10;
            // 
            // textMPMinReflOfSpace
            // 
            this.textMPMinReflOfSpace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textMPMinReflOfSpace.BackColor = System.Drawing.Color.Transparent;
            this.textMPMinReflOfSpace.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textMPMinReflOfSpace.ForeColor = System.Drawing.Color.Blue;
            this.textMPMinReflOfSpace.Location = new System.Drawing.Point(185, 134);
            this.textMPMinReflOfSpace.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.textMPMinReflOfSpace.Name = "textMPMinReflOfSpace";
            this.textMPMinReflOfSpace.Size = new System.Drawing.Size(547, 30);
            this.textMPMinReflOfSpace.TabIndex = 9;
            this.textMPMinReflOfSpace.Text = "                                                                ";
            // 
            // labelMPMinReflOfSpace
            // 
            this.labelMPMinReflOfSpace.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMPMinReflOfSpace.Location = new System.Drawing.Point(11, 134);
            this.labelMPMinReflOfSpace.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.labelMPMinReflOfSpace.Name = "labelMPMinReflOfSpace";
            this.labelMPMinReflOfSpace.Size = new System.Drawing.Size(168, 15);
            this.labelMPMinReflOfSpace.TabIndex = 8;
            this.labelMPMinReflOfSpace.Text = "Min Refl. of Space:";
            // 
            // textMPMaxReflOfBar
            // 
            this.textMPMaxReflOfBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textMPMaxReflOfBar.BackColor = System.Drawing.Color.Transparent;
            this.textMPMaxReflOfBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textMPMaxReflOfBar.ForeColor = System.Drawing.Color.MediumBlue;
            this.textMPMaxReflOfBar.Location = new System.Drawing.Point(185, 94);
            this.textMPMaxReflOfBar.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.textMPMaxReflOfBar.Name = "textMPMaxReflOfBar";
            this.textMPMaxReflOfBar.Size = new System.Drawing.Size(547, 30);
            this.textMPMaxReflOfBar.TabIndex = 7;
            this.textMPMaxReflOfBar.Text = "                                                                ";
            // 
            // labelMPMaxReflOfBar
            // 
            this.labelMPMaxReflOfBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMPMaxReflOfBar.Location = new System.Drawing.Point(11, 94);
            this.labelMPMaxReflOfBar.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.labelMPMaxReflOfBar.Name = "labelMPMaxReflOfBar";
            this.labelMPMaxReflOfBar.Size = new System.Drawing.Size(168, 15);
            this.labelMPMaxReflOfBar.TabIndex = 6;
            this.labelMPMaxReflOfBar.Text = "Max Refl. of Bar:";
            // 
            // textMPBarCount
            // 
            this.textMPBarCount.BackColor = System.Drawing.Color.Transparent;
            this.textMPBarCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textMPBarCount.ForeColor = System.Drawing.Color.Blue;
            this.textMPBarCount.Location = new System.Drawing.Point(185, 69);
            this.textMPBarCount.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.textMPBarCount.Name = "textMPBarCount";
            this.textMPBarCount.Size = new System.Drawing.Size(88, 15);
            this.textMPBarCount.TabIndex = 5;
            this.textMPBarCount.Text = "                           ";
            // 
            // labelMPBarCount
            // 
            this.labelMPBarCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMPBarCount.Location = new System.Drawing.Point(11, 69);
            this.labelMPBarCount.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.labelMPBarCount.Name = "labelMPBarCount";
            this.labelMPBarCount.Size = new System.Drawing.Size(168, 15);
            this.labelMPBarCount.TabIndex = 4;
            this.labelMPBarCount.Text = "Bar Count:";
            // 
            // textMPTotalLenth
            // 
            this.textMPTotalLenth.BackColor = System.Drawing.Color.Transparent;
            this.textMPTotalLenth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textMPTotalLenth.ForeColor = System.Drawing.Color.Blue;
            this.textMPTotalLenth.Location = new System.Drawing.Point(185, 44);
            this.textMPTotalLenth.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.textMPTotalLenth.Name = "textMPTotalLenth";
            this.textMPTotalLenth.Size = new System.Drawing.Size(88, 15);
            this.textMPTotalLenth.TabIndex = 3;
            this.textMPTotalLenth.Text = "                           ";
            // 
            // labelMPTotalLength
            // 
            this.labelMPTotalLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMPTotalLength.Location = new System.Drawing.Point(11, 44);
            this.labelMPTotalLength.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.labelMPTotalLength.Name = "labelMPTotalLength";
            this.labelMPTotalLength.Size = new System.Drawing.Size(168, 15);
            this.labelMPTotalLength.TabIndex = 2;
            this.labelMPTotalLength.Text = "Total Length:";
            // 
            // labelMPEvaluation
            // 
            this.labelMPEvaluation.AutoSize = true;
            this.labelMPEvaluation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMPEvaluation.Location = new System.Drawing.Point(5, 14);
            this.labelMPEvaluation.Name = "labelMPEvaluation";
            this.labelMPEvaluation.Size = new System.Drawing.Size(208, 16);
            this.labelMPEvaluation.TabIndex = 1;
            this.labelMPEvaluation.Text = "Measure Program Evaluation";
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
            this.labelCaption.Size = new System.Drawing.Size(987, 24);
            this.labelCaption.TabIndex = 0;
            this.labelCaption.Text = "##";
            // 
            // SingleMeasureMPView
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.labelCaption);
            this.Controls.Add(this.panel1);
            this.Name = "SingleMeasureMPView";
            this.Size = new System.Drawing.Size(996, 567);
            this.Load += new System.EventHandler(this.SingleMeasureMPView_Load);
            this.SizeChanged += new System.EventHandler(this.SingleMeasureMPView_SizeChanged);
            this.tabControlTraditionalandError.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelView.ResumeLayout(false);
            this.panelMeasureProgram.ResumeLayout(false);
            this.panelMeasureProgram.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
