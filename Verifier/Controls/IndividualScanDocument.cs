/*
 * Shows one measured result node of a verifier scan as a document of its own, under a scan
 * document or under another document of this kind. CreateIndividualScanDocument is the way in. It
 * links the document to its owner, the document manager and the result node, builds the title, and
 * picks a starting view from the user configuration. It then registers the document with the
 * manager and repeats the process for qualifying child results. ChangeView builds each kind of
 * view the first time it is asked for, makes this document its owner, reloads it and keeps it in a
 * field for later switches. UpdateView reloads the kept views that are not current, and Dispose
 * releases them. The print members fall back to a text view when the current view cannot print,
 * switching to it briefly and then restoring the earlier view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;

using Verifier.SymbolResult;

using Verifier;
using Verifier.Device;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;

namespace Verifier.Controls
{
    /// <summary>
    /// Document for a single result node: it relays comment, title and configuration events from
    /// its owner, offers views chosen by measure type, and supports printing through the current
    /// view or a text view.
    /// </summary>
    public class IndividualScanDocument : DocumentBase, IDocumentScan, IDocumentIndividual, IDocumentPrint
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// The result node this document presents. Only CreateIndividualScanDocument assigns it.
        /// CanViewTypes, ChangeView, the print images and the print methods read it without a null
        /// check, so they need a document built through that method.
        /// </summary>
        private ResultNode _scanresultmapping = null;

		/// <summary>
		/// Views are cached one per kind, built on the first ChangeView that needs them, and kept
		/// after another view becomes current, so switching back reuses the same instance instead
		/// of building and reloading a new one.
		/// </summary>
		private SingleMeasureView _singleMeasureView = null;
		private SingleTextView _singleTextView = null;
        private SingleGS1View _singleGS1View = null;

        /// <summary>
        /// Multi views are built only for Multiaverage results; the multi text view is also built
        /// for StaticModule results by the print methods.
        /// </summary>
        private Multi1DMeasureView _multiMeasureView = null;
        private MultiTextView _multiTextView = null;
        private MultiGS1View _multiGS1View = null;

		/// <summary>
		/// _single2DSimpleView is shared by Single2D and CrossRowStacked, while _single1DSimpleView
		/// is shared by Single, Multiaverage and Stacked15416 results.
		/// </summary>
		private Single2DMeasureView _single2DMeasureView = null;
        private Single2DSimplieView _single2DSimpleView = null;
        private Single1DSimplieView _single1DSimpleView = null;
		private Single2DTextView _single2DTextView = null;
        private ADBTextView _adbTextView = null;
        private StackedTextView _stackedTextView = null;
        private CrossRowTextView _crossRowTextView = null;

        /// <summary>
        /// Only stored and returned by the ReflectanceGraphics property; the graphic-count checks
        /// in ChangeView and getDefaultViewType read static members of the ReflectanceGraphics
        /// type, not this field.
        /// </summary>
        private ReflectanceGraphics _reflectanceGraphics = null;        // open Reflectance Graphics, if opened

        /// <summary>
        /// Backing field of ShowItAfterGenerate; CreateIndividualScanDocument takes its own flag as
        /// a parameter and does not write this field.
        /// </summary>
        private bool _showItAfterGenerate = false;

        #region IDisposable region
        /// <summary>
        /// Dispose the object
        /// </summary>
        /// <param name="disposing">true if disposed by some one! If object is finalized by garbage collector. It's false</param>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on explicit disposal; during finalization only
            // base.Dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();

                // Each cached view is disposed and its field cleared, so a later UpdateView or
                // print call finds null and does not touch a disposed control.
                if (this._singleMeasureView != null)
                    this._singleMeasureView.Dispose();
                this._singleMeasureView = null;
                if (this._singleTextView != null)
                    this._singleTextView.Dispose();
                this._singleTextView = null;
                if (this._singleGS1View != null)
                    this._singleGS1View.Dispose();
                this._singleGS1View = null;
                if (this._multiMeasureView != null)
                    this._multiMeasureView.Dispose();
                this._multiMeasureView = null;
                if (this._multiTextView != null)
                    this._multiTextView.Dispose();
                this._multiTextView = null;
                if (this._multiGS1View != null)
                    this._multiGS1View.Dispose();
                this._multiGS1View = null;
                if (this._single2DMeasureView != null)
                    this._single2DMeasureView.Dispose();
                this._single2DMeasureView = null;
                if (this._single2DSimpleView != null)
                    this._single2DSimpleView.Dispose();
                this._single2DSimpleView = null;
                if (_single1DSimpleView != null)
                    _single1DSimpleView.Dispose();
                this._single1DSimpleView = null;
                if (this._single2DTextView != null)
                    this._single2DTextView.Dispose();
                this._single2DTextView = null;
                if (this._adbTextView != null)
                    this._adbTextView.Dispose();
                this._adbTextView = null;
                if (this._stackedTextView != null)
                    this._stackedTextView.Dispose();
                this._stackedTextView = null;
                if (this._crossRowTextView != null)
                    this._crossRowTextView.Dispose();
                this._crossRowTextView = null;

                // The document disposes its result node, so the node must not be shared with
                // another live document.
                if (_scanresultmapping != null)
                    _scanresultmapping.Dispose();
                _scanresultmapping = null;

                // The current view is disposed on its own. It may be a placeholder ViewBase that
                // is not one of the cached fields. Any exception is ignored so that base.Dispose
                // is still reached.
                try
                {
                    if (this.View is Verifier.Controls.ViewBase)
                    {
                        ((this.View as Verifier.Controls.ViewBase) as Component).Dispose();
                        this.View = null;
                    }
                }
                catch { }
            }
            // Called on every path, whether or not the managed cleanup above ran.
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// The icon of the scandocument
        /// </summary>
        [Browsable(false)]
        public override Bitmap Symbol
        {
            // The same image for every individual document, whatever its result.
            get { return Verifier.Controls.Properties.Resources.imageMultiIndividual; }
        }
        /// <summary>
        /// The state icon of the scandocument
        /// </summary>
        [Browsable(false)]
        public override Bitmap StateSymbol
        {
            get
            {
                // With no result node, or with a light value not listed below, no state icon is
                // shown and null is returned.
                if (_scanresultmapping != null)
                {
                    // Maps the node's overall light to one of the four light images; for example,
                    // a Fail light yields the fail image.
                    switch (_scanresultmapping.StatusLight)
                    {
                        case ResultLights.NoDecode:
                            return Verifier.Controls.Properties.Resources.imageLightNone;
                        case ResultLights.Good:
                            return Verifier.Controls.Properties.Resources.imageLightPass;
                        case ResultLights.Warning:
                            return Verifier.Controls.Properties.Resources.imageLightWarning;
                        case ResultLights.Fail:
                            return Verifier.Controls.Properties.Resources.imageLightFail;
                        default:
                            break;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// The administrative data of this document
        /// </summary>
        public override AdministrativeData Administrative
        {
            get
            {
                // Administrative data is not held here; it is read from the owner, and it is null
                // when there is no owner.
                if (_ownerdocument != null)
                    return _ownerdocument.Administrative;
                return null;
            }
        }
        /// <summary>
        /// The comment of this document
        /// <para>Reading or Writing a DocumentComment.</para>
        /// </summary>
        public override CommentData Comment
        {
            get
            {
                // The comment also belongs to the owner, which is why CommentModified events from
                // the owner are relayed by OwnerDocument_CommentModified.
                if (_ownerdocument != null)
                    return _ownerdocument.Comment;
                return null;
            }
        }

        /// <summary>
        /// Every kind of view can be shown in this document
        /// </summary>
        [Browsable(false)]
        public override ViewTypes CanViewTypes
        {
            get
            {
                // Reads the result node directly, so the document must already have its node.
                MeasureTypes measuretype = _scanresultmapping.MeasureType;

                // Starts with no views and sets flags for each view that ChangeView can build for
                // this measure type.
                ViewTypes cantypes = ViewTypes.Unknown;
                bool gssymbols = false;

                // Measure types without a case here, such as Multi2D, StaticModule and Composite,
                // offer no view at all.
                switch (measuretype)
                {
                    case MeasureTypes.Single:
                        cantypes |= ViewTypes.Graphic;
                        cantypes |= ViewTypes.Text;
                        cantypes |= ViewTypes.SimpleGraphic;
                        // ADB is offered only when the ADB result or the structure check has both
                        // IsParam and Report set; one flag alone is not enough. For example, a
                        // status of Report only yields Graphic, Text and SimpleGraphic.
                        if (_scanresultmapping.ADBResult != null && (_scanresultmapping.ADBResult.ResultStati & (ResultStatus.IsParam | ResultStatus.Report)) == (ResultStatus.IsParam | ResultStatus.Report) ||
                            _scanresultmapping.StructureCheck != null && (_scanresultmapping.StructureCheck.CheckStatus & (ResultStatus.IsParam | ResultStatus.Report)) == (ResultStatus.IsParam | ResultStatus.Report))
                            cantypes |= ViewTypes.ADB;
                        // Only Single and Multiaverage results can gain the GS1 view, and only if
                        // the symbology also passes the check after the switch.
                        gssymbols = true;
                        break;
                    case MeasureTypes.Multiaverage:
                        cantypes |= ViewTypes.Text;
                        cantypes |= ViewTypes.SimpleGraphic;
                        cantypes |= ViewTypes.Graphic;
                        gssymbols = true;
                        break;
                    // Single2D has no GS1 flag, matching ChangeView, which turns a GS1 request for
                    // Single2D into Graphic.
                    case MeasureTypes.Single2D:
                        cantypes |= ViewTypes.Graphic;
                        cantypes |= ViewTypes.Text;
                        cantypes |= ViewTypes.SimpleGraphic;
                        if (_scanresultmapping.ADBResult != null && (_scanresultmapping.ADBResult.ResultStati & (ResultStatus.IsParam | ResultStatus.Report)) == (ResultStatus.IsParam | ResultStatus.Report) ||
                            _scanresultmapping.StructureCheck != null && (_scanresultmapping.StructureCheck.CheckStatus & (ResultStatus.IsParam | ResultStatus.Report)) == (ResultStatus.IsParam | ResultStatus.Report))
                            cantypes |= ViewTypes.ADB;
                        break;
                    // A pure ADB result offers only the ADB flag, although ChangeView has no ADB
                    // measure-type case and throws for it.
                    case MeasureTypes.ADB:
                        cantypes |= ViewTypes.ADB;
                        break;
                    case MeasureTypes.Stacked15416:
                        cantypes |= ViewTypes.Text;
                        cantypes |= ViewTypes.SimpleGraphic;
                        break;
                    case MeasureTypes.CrossRowStacked:
                        cantypes |= ViewTypes.Text;
                        cantypes |= ViewTypes.SimpleGraphic;
                        break;
                    default:
                        break;
                }

                // For example, a Single result with a GS1 symbology and no qualifying ADB data
                // yields Graphic, Text, SimpleGraphic and GS1.
                if (gssymbols && Verifier.SymbolResult.Functions.IsGS1Code(this.ScanResultMapping.Symbology))
                    cantypes |= ViewTypes.GS1;

                return cantypes;
            }
        }
        /// <summary>
        /// The voted owner document for this document
        /// </summary>
        [Browsable(false)]
        public override IDocument OwnerDocument
        {
            get
            {
                return base.OwnerDocument;
            }
            set
            {
                // Handlers are detached from the old owner before it is replaced, so a document
                // moved to a new owner stops reacting to the old one. A new delegate instance
                // removes the old subscription because delegates compare equal by target and
                // method.
                if (base.OwnerDocument != null)
                {
                    this.OwnerDocument.CommentModified -= new DocumentEventHandler(OwnerDocument_CommentModified);
                    this.OwnerDocument.ConfigurationChanged -= new DocumentEventHandler(OwnerDocument_ConfigurationChanged);
                    this.OwnerDocument.TitleModified -= new DocumentEventHandler(OwnerDocument_TitleModified);
                }

                // The base property is set first, so the re-read OwnerDocument below returns the
                // new owner when the handlers are attached.
                base.OwnerDocument = value;

                // Assigning null leaves the document detached with no handlers, and setting the
                // same owner again does not double-subscribe because the handlers are first
                // removed.
                if (value != null)
                {
                    this.OwnerDocument.CommentModified += new DocumentEventHandler(OwnerDocument_CommentModified);
                    this.OwnerDocument.ConfigurationChanged += new DocumentEventHandler(OwnerDocument_ConfigurationChanged);
                    this.OwnerDocument.TitleModified += new DocumentEventHandler(OwnerDocument_TitleModified);
                }
            }
        }
        /// <summary>
        /// Returns the xml result when exists from OwnerDocument
        /// </summary>
        [Browsable(false)]
        public virtual XmlDocument XmlResult
        {
            get
            {
                // The XML result comes from the owner if it is a scan document; otherwise the
                // result is null.
                if (_ownerdocument == null)
                    return null;
                if ((_ownerdocument as IDocumentScan) == null)
                    return null;
                return (_ownerdocument as IDocumentScan).XmlResult;
            }
        }

        /// <summary>
        /// Show the result after you have generated (without user input)
        /// </summary>
        public bool ShowItAfterGenerate
        {
            // A plain flag with no side effects; reading or writing it does not change the current
            // view.
            get { return _showItAfterGenerate; }
            set { _showItAfterGenerate = value; }
        }

        /// <summary>
        /// Gets the PartialScanImage for Print
        /// </summary>
        public Image PrintPartialScanImage
        {
            get 
            {
                // Only Single results have a partial scan image; any other measure type returns
                // null.
                Image image = null;
                // individual scans.. print single measurement image
                if (_scanresultmapping.MeasureType == MeasureTypes.Single)
                {
                    // If the text view has never been built, the document switches to Text to
                    // build it, reads the image, and then switches back. Each switch raises
                    // ViewModified.
                    if (_singleTextView == null)
                    {
                        // View must not be null here; CreateIndividualScanDocument always leaves
                        // either a real view or a placeholder ViewBase.
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        image = _singleTextView.PrintPartialScanImage;
                        // The earlier view is restored only if it had a known type, so a document
                        // that had only a placeholder stays on the Text view afterwards.
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                    }
                    else
                        image = _singleTextView.PrintPartialScanImage;
                }
                return image; 
            }
        }
        /// <summary>
        /// Gets the FullScanImage for Print
        /// </summary>
        public Image PrintFullScanImage
        {
            get 
            {
                Image image = null;
                // individual scans.. print single measurement image
                if (_scanresultmapping.MeasureType == MeasureTypes.Single)
                {
                    if (_singleTextView == null)
                    {
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        image = _singleTextView.PrintFullScanImage;
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                    }
                    else
                        image = _singleTextView.PrintFullScanImage;
                }
                return image; 
            }
        }
        /// <summary>
        /// Gets the HistoImage for Print
        /// </summary>
        public Image PrintHistoImage
        {
            get 
            {
                Image image = null;
                // individual scans.. print single measurement histogramms image
                if (_scanresultmapping.MeasureType == MeasureTypes.Single)
                {
                    if (_singleTextView == null)
                    {
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        image = _singleTextView.GetPrintHistoImage();
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                    }
                    else
                        image = _singleTextView.GetPrintHistoImage();
                }
                else if (_scanresultmapping.MeasureType == MeasureTypes.Single2D)
                {
                    // Switching to Text for a Single2D result builds a Single2DTextView, which is
                    // why the field is read after the ChangeView call.
                    if (_single2DTextView == null)
                    {
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        image = _single2DTextView.PrintHistoImage;
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                    }
                    else
                        image = _single2DTextView.PrintHistoImage;
                }
                return image; 
            }
        }

        /// <summary>
        /// Gets the scanvalue of this object
        /// </summary>
        public virtual ResultNode ScanResultMapping
        {
            // Read-only; the node is assigned once by CreateIndividualScanDocument.
            get { return _scanresultmapping; }
        }

        /// <summary>
        /// Gets/sets if opened the reflectancegraphic
        /// </summary>
        public ReflectanceGraphics ReflectanceGraphics
        {
            // Plain storage so that the code which opens the reflectance graphics can keep a
            // reference on the document.
            get { return _reflectanceGraphics; }
            set { _reflectanceGraphics = value; }
        }

        /// <summary>
        /// Realized the resultdatamodified event.
        /// </summary>
        public event DocumentEventHandler ResultDataModified;
        /// <summary>
        /// Raised every time by data modified.
        /// </summary>
        /// <param name="e">EventArgs of type <see cref="DocumentEventArgs"/>.</param>
        protected void OnResultDataModified(DocumentEventArgs e)
        {
            // Raised by CreateIndividualScanDocument when a call finds this document already
            // exists for the same result and processes its children again.
            if (this.ResultDataModified != null)
                this.ResultDataModified(this, e);
        }

        #region constructor region
        /// <summary>
        /// Constructor
        /// </summary>
        public IndividualScanDocument() : base()
        {
            //				// This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        /// <summary>
        /// Constructor with Container for Designers
        /// </summary>
        /// <param name="container">Generates a new instance based on the container</param>
        public IndividualScanDocument(System.ComponentModel.IContainer container) : base()
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        #endregion

        #region event handling
        /// <summary>
        /// The owner's comment change is re-raised with this document as the source, keeping the
        /// owner's action text, because Comment is read from the owner.
        /// </summary>
        private void OwnerDocument_CommentModified(object sender, DocumentEventArgs e)
        {
            this.OnCommentModified(new DocumentEventArgs(this, e.ActionString));
        }
        /// <summary>
        /// The title is built from the owner's title, so a change there must rebuild this one.
        /// </summary>
        private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
        {
            this.GenerateTitle();
        }
        /// <summary>
        /// Configuration changes of the owner are re-raised with this document as the source.
        /// </summary>
        private void OwnerDocument_ConfigurationChanged(object sender, DocumentEventArgs e)
        {
            this.OnConfigurationChanged(new DocumentEventArgs(this));
        }
        #endregion

        /// <summary>
        /// Generates the title from document information
        /// </summary>
        public override void GenerateTitle()
        {
            // The title is recomputed only when the owner is a scan document and the result node
            // is set; otherwise _title keeps its earlier value and only base.GenerateTitle runs.
            if (OwnerDocument != null && OwnerDocument is IDocumentScan &&
                this.ScanResultMapping != null)
            {
                // Starts from the owner's title; the suffix depends on the parent node's measure
                // type, so ParentNode must be set when this branch runs.
                _title = OwnerDocument.Title;

                switch (this.ScanResultMapping.ParentNode.MeasureType)
			    {
                    case MeasureTypes.Multiaverage:
                    case MeasureTypes.Multi2D:
                        // Repeated scans are told apart by scan number; for example, an owner
                        // title "Scan" and scan number 3 give "Scan #3".
                        _title += " #" + ((this.ScanResultMapping.ScanNumber).ToString()); break;
                    case MeasureTypes.StaticModule:
                        // Static module results use their index in the suffix instead of a scan
                        // number.
                        _title += " #" + ((this.ScanResultMapping.ST_Index).ToString()); break;
                    case MeasureTypes.Stacked15416:
                        // Stacked and cross-row rows get a row suffix; for example, row index 2
                        // gives "Scan Row 2".
                        _title += " Row " + ((this.ScanResultMapping.RowIndex).ToString()); break;
                    case MeasureTypes.CrossRowStacked:
                        _title += " Row " + ((this.ScanResultMapping.RowIndex).ToString()); break;

                    // Under a composite parent, the node's own measure type decides the suffix: a
                    // CrossRowStacked node is the secondary component, and any other node is the
                    // primary one.
                    case MeasureTypes.Composite:
                        switch (this.ScanResultMapping.MeasureType)
			            {
			                case MeasureTypes.CrossRowStacked:
                                _title += " Secondary Component"; break;
			                default:
                                _title += " Primary Component"; break;
			            }
                        break;	
			        // Any other parent type, such as Single, leaves the owner's title unchanged.
			        default:
                        break;
			    };
            }
            // Runs on every call, including when no title was computed above.
            base.GenerateTitle();
        }
        /// <summary>
        /// Changes to the given viewtype
        /// </summary>
        public override void ChangeView(ViewTypes viewtype)
        {
            // Each measure type has its own set of allowed views. A request outside that set
            // throws, and the document's View is left unchanged.
            MeasureTypes measuretype = _scanresultmapping.MeasureType;

            switch (measuretype)
            {
                case MeasureTypes.Multiaverage:
                    // A GS1 request on a symbology that is not GS1 does not fail; it falls through
                    // as a Graphic request.
                    if (viewtype == ViewTypes.GS1)
                    {
                        // if we have GS measures we get a GShardware page
                        if (Verifier.SymbolResult.Functions.IsGS1Code(this.ScanResultMapping.Symbology))
                        {
                            // Views are built once. The owner is assigned before Reload, so the
                            // view can read this document's result while loading.
                            if (_multiGS1View == null)
                            {
                                // init the new view
                                _multiGS1View = new MultiGS1View();
                                _multiGS1View.OwnerDocument = this;
                                _multiGS1View.Reload();
                            }
                            // The view is made visible before it is assigned, because a cached
                            // view may have been hidden while another view was current.
                            _multiGS1View.Visible = true;

                            this.View = _multiGS1View;
                            // This break leaves the switch, so ViewModified is still raised at the
                            // end.
                            break;
                        }
                        else
                            viewtype = ViewTypes.Graphic;
                    }
                    if (viewtype == ViewTypes.Graphic)
                    {
                        if (_multiMeasureView == null)
                        {
                            _multiMeasureView = new Multi1DMeasureView();
                            _multiMeasureView.OwnerDocument = this;
                            _multiMeasureView.Reload();
                        }
                        _multiMeasureView.Visible = true;
                        this.View = _multiMeasureView;
                    }
                    else if (viewtype == ViewTypes.Text)
                    {
                        if (_multiTextView == null)
                        {
                            _multiTextView = new MultiTextView();
                            _multiTextView.OwnerDocument = this;
                            _multiTextView.Reload();
                        }
                        _multiTextView.Visible = true;
                        this.View = _multiTextView;
                    }
                    else if (viewtype == ViewTypes.SimpleGraphic)
                    {
                        // Multiaverage shares the 1D simple view with Single and Stacked15416
                        // results.
                        if (_single1DSimpleView == null)
                        {
                            _single1DSimpleView = new Single1DSimplieView();
                            _single1DSimpleView.OwnerDocument = this;
                            _single1DSimpleView.Reload();
                        }
                        _single1DSimpleView.Visible = true;
                        this.View = _single1DSimpleView;
                    }
                    else
                        throw new Exception("This type of measure can not be shown in this kind of viewtype");
                    break;

                case MeasureTypes.Single:
                    // Code_RSSExpanded results get no view of any kind when their measure type is
                    // Single, not even Text.
                    if (this.ScanResultMapping.Symbology == Symbologies.Code_RSSExpanded)
                        throw new Exception("This type of measure can not be shown in this kind of viewtype");
                    if (viewtype == ViewTypes.GS1)
                    {
                        // if we have GS measures we get a GShardware page
                        if (Verifier.SymbolResult.Functions.IsGS1Code(this.ScanResultMapping.Symbology))
                        {
                            if (_singleGS1View == null)
                            {
                                // init the new view
                                _singleGS1View = new SingleGS1View();
                                _singleGS1View.OwnerDocument = this;
                                _singleGS1View.Reload();
                            }
                            _singleGS1View.Visible = true;

                            this.View = _singleGS1View;
                            break;
                        }
                        else
                            viewtype = ViewTypes.Graphic;
                    }
                    // Text is tested first here, but the order does not matter because each branch
                    // checks a distinct view type.
                    if (viewtype == ViewTypes.Text)
                    {
                        if (_singleTextView == null)
                        {
                            _singleTextView = new SingleTextView();
                            _singleTextView.OwnerDocument = this;
                            _singleTextView.Reload();
                        }
                        _singleTextView.Visible = true;
                        this.View = _singleTextView;
                    }
                    else if (viewtype == ViewTypes.Graphic)
                    {
                        if (_singleMeasureView == null)
                        {
                            // A new graphic view is allowed while the global count is at or below
                            // the limit. For example, with a limit of 4, a count of 4 still passes
                            // and a count of 5 is refused. An existing cached graphic view is
                            // reused without this check.
                            bool graphicsallowed = ReflectanceGraphics.Total1DGraficControl <= ReflectanceGraphics.Max1DGraficControl;
                            if (graphicsallowed == false)
                            {
                                // English fallback text, replaced by the translation when the
                                // localizer has one for the key.
                                string reflectancegracichelp = "Max Reflectance Graphics controls reached. Please close some 1D measurements with graphic view, then try it again.";
                                Localizator.Translate("TransWin32.ErrorMsg.MaxReflectanceGraphicsReached", ref reflectancegracichelp);
                                base.DocumentManager.ShowErrorMessage(null, reflectancegracichelp, MessageTypes.Warning, true);
                                // Returns without raising ViewModified and without changing View,
                                // so the caller keeps the earlier view.
                                return;
                            }
                            _singleMeasureView = new SingleMeasureView();
                            _singleMeasureView.OwnerDocument = this;
                            _singleMeasureView.Reload();
                        }
                        _singleMeasureView.Visible = true;
                        this.View = _singleMeasureView;
                    }
                    else if (viewtype == ViewTypes.SimpleGraphic)
                    {
                        if (_single1DSimpleView == null)
                        {
                            _single1DSimpleView = new Single1DSimplieView();
                            _single1DSimpleView.OwnerDocument = this;
                            _single1DSimpleView.Reload();
                        }
                        _single1DSimpleView.Visible = true;
                        this.View = _single1DSimpleView;
                    }
                    else if (viewtype == ViewTypes.ADB)
                    {
                        if (_adbTextView == null)
                        {
                            _adbTextView = new ADBTextView();
                            _adbTextView.OwnerDocument = this;
                            _adbTextView.Reload();
                        }
                        _adbTextView.Visible = true;
                        this.View = _adbTextView;
                    }
                    else
                        throw new Exception("This type of measure can not be shown in this kind of viewtype");
                    break;

                case MeasureTypes.Single2D:
                    // Single2D has no GS1 view, so a GS1 request is shown as Graphic.
                    if (viewtype == ViewTypes.GS1)
                        viewtype = ViewTypes.Graphic;
                    if (viewtype == ViewTypes.Text)
                    {
                        if (_single2DTextView == null)
                        {
                            _single2DTextView = new Single2DTextView();
                            _single2DTextView.OwnerDocument = this;
                            _single2DTextView.Reload();
                        }
                        _single2DTextView.Visible = true;
                        this.View = _single2DTextView;
                    }
                    else if (viewtype == ViewTypes.Graphic)
                    {
                        if (_single2DMeasureView == null)
                        {
                            _single2DMeasureView = new Single2DMeasureView();
                            _single2DMeasureView.OwnerDocument = this;
                            _single2DMeasureView.Reload();
                        }
                        _single2DMeasureView.Visible = true;
                        this.View = _single2DMeasureView;
                    }
                    else if (viewtype == ViewTypes.SimpleGraphic)
                    {
                        if (_single2DSimpleView == null)
                        {
                            _single2DSimpleView = new Single2DSimplieView();
                            _single2DSimpleView.OwnerDocument = this;
                            _single2DSimpleView.Reload();
                        }
                        _single2DSimpleView.Visible = true;
                        this.View = _single2DSimpleView;
                    }
                    else if (viewtype == ViewTypes.ADB)
                    {
                        if (_adbTextView == null)
                        {
                            _adbTextView = new ADBTextView();
                            _adbTextView.OwnerDocument = this;
                            _adbTextView.Reload();
                        }
                        _adbTextView.Visible = true;
                        this.View = _adbTextView;
                    }
                    else
                        throw new Exception("This type of measure can not be shown in this kind of viewtype");
                    break;

                // Stacked results offer only Text and the shared 1D simple view.
                case MeasureTypes.Stacked15416:
                    if (viewtype == ViewTypes.Text)
                    {
                        if (_stackedTextView == null)
                        {
                            _stackedTextView = new StackedTextView();
                            _stackedTextView.OwnerDocument = this;
                            _stackedTextView.Reload();
                        }
                        _stackedTextView.Visible = true;
                        this.View = _stackedTextView;
                    }
                    else if (viewtype == ViewTypes.SimpleGraphic)
                    {
                        if (_single1DSimpleView == null)
                        {
                            _single1DSimpleView = new Single1DSimplieView();
                            _single1DSimpleView.OwnerDocument = this;
                            _single1DSimpleView.Reload();
                        }
                        _single1DSimpleView.Visible = true;
                        this.View = _single1DSimpleView;
                    }
                    else
                        throw new Exception("This type of measure can not be shown in this kind of viewtype");
                    break;

                // Cross-row results use the 2D simple view, unlike Stacked15416, which uses the 1D
                // one.
                case MeasureTypes.CrossRowStacked:
                    if (viewtype == ViewTypes.Text)
                    {
                        if (_crossRowTextView == null)
                        {
                            _crossRowTextView = new CrossRowTextView();
                            _crossRowTextView.OwnerDocument = this;
                            _crossRowTextView.Reload();
                        }
                        _crossRowTextView.Visible = true;
                        this.View = _crossRowTextView;
                    }
                    else if (viewtype == ViewTypes.SimpleGraphic)
                    {
                        if (_single2DSimpleView == null)
                        {
                            _single2DSimpleView = new Single2DSimplieView();
                            _single2DSimpleView.OwnerDocument = this;
                            _single2DSimpleView.Reload();
                        }
                        _single2DSimpleView.Visible = true;
                        this.View = _single2DSimpleView;
                    }
                    else
                        throw new Exception("This type of measure can not be shown in this kind of viewtype");
                    break;

                default:
                    // Reached, for example, for Multi2D, StaticModule or Composite results.
                    throw new Exception("There are no views to show this type of scan");
            }
            // Raised after every successful switch, including when the requested view was already
            // current.
            this.OnViewModified(new DocumentEventArgs(this));
        }
        private static ViewTypes getDefaultViewType(IndividualScanDocument document)
        {
            // SimpleGraphic is the fallback whenever the configuration cannot be read or parsed,
            // or the measure type has no case below.
            ViewTypes viewtype = ViewTypes.SimpleGraphic;
            try
            {
                // The outer try turns any failure, such as a missing result node, into the
                // fallback instead of an exception.
                switch (document.ScanResultMapping.MeasureType)
                {
                    case MeasureTypes.Single:
                    case MeasureTypes.Single2D:
                        try
                        {
                            // Reads the user's preferred view from the VIEW element's
                            // MULTIINDIVIDUALVIEW attribute; a missing element, missing attribute
                            // or bad value keeps SimpleGraphic.
                            viewtype = ViewType.Parse(
                                Configuration.User.Xml["VIEW"].Attributes["MULTIINDIVIDUALVIEW"].Value);
                        }
                        catch (Exception) { }

                        // For Single results, once the reflectance graphics count is above its
                        // limit, the default becomes SimpleGraphic whatever the configuration
                        // says, so ChangeView is not sent into the limit warning.
                        if (document.ScanResultMapping.MeasureType == MeasureTypes.Single &&
                            ReflectanceGraphics.Total1DGraficControl > ReflectanceGraphics.Max1DGraficControl)
                            viewtype = ViewTypes.SimpleGraphic;
                        break;

                    case MeasureTypes.Multiaverage:
                        try
                        {
                            // Multiaverage results use the configured view as parsed, with no
                            // further adjustment.
                            viewtype = ViewType.Parse(
                                Configuration.User.Xml["VIEW"].Attributes["MULTIINDIVIDUALVIEW"].Value);
                        }
                        catch (Exception) { }
                        break;

                    case MeasureTypes.Multi2D:
                        // Multi2D ignores the configuration and always defaults to Text.
                        viewtype = ViewTypes.Text;
                        break;

                    case MeasureTypes.Stacked15416:
                        try
                        {
                            viewtype = ViewType.Parse(
                                Configuration.User.Xml["VIEW"].Attributes["MULTIINDIVIDUALVIEW"].Value);
                        }
                        catch (Exception) { }
                        // Stacked results have only two views, so any configured value other than
                        // SimpleGraphic, for example Graphic, becomes Text.
                        if (viewtype != ViewTypes.SimpleGraphic)
                            viewtype = ViewTypes.Text;
                        break;

                    case MeasureTypes.CrossRowStacked:
                        try
                        {
                            viewtype = ViewType.Parse(
                                Configuration.User.Xml["VIEW"].Attributes["MULTIINDIVIDUALVIEW"].Value);
                        }
                        catch (Exception) { }
                        // Same reduction for cross-row results: SimpleGraphic stays, and
                        // everything else becomes Text.
                        if (viewtype != ViewTypes.SimpleGraphic)
                            viewtype = ViewTypes.Text;
                        break;
                }
            }
            catch { };
            // The returned value may still be one that ChangeView rejects for the measure type,
            // for example ADB for a Multiaverage result; ChangeToDefaultView absorbs the resulting
            // exception.
            return viewtype;
        }
        /// <summary>
        /// Changes the given view to the current default view based on the given scan document
        /// </summary>
        public static void ChangeToDefaultView(IndividualScanDocument document)
        {
            // Every failure is swallowed, including a null View, a rejected view type or the
            // reflectance warning path, so callers can invoke this freely.
            try
            {
                // no reason to change a loaded view
                if (document.View.ViewType == ViewTypes.Unknown)
                {
                    // Only a document whose current view has an Unknown type is switched. A view
                    // that was chosen earlier is never replaced by the default.
                    ViewTypes viewtype = getDefaultViewType(document);
                    document.ChangeView(viewtype);
                }
            }
            catch { }
        }
        /// <summary>
        /// Updates the corrent view.
        /// </summary>
        public override void UpdateView()
        {
            // The current view is left to base.UpdateView; the loop below reloads only the cached
            // views that are not current, so none is loaded twice.
            base.UpdateView();
            // Hidden views are reloaded too, so switching back later shows fresh data without
            // another Reload.
            if (_singleMeasureView != null && this.View != _singleMeasureView)
                _singleMeasureView.Reload();
            if (_single1DSimpleView != null && this.View != _single1DSimpleView)
                _single1DSimpleView.Reload();
            if (_singleTextView != null && this.View != _singleTextView)
                _singleTextView.Reload();
            if (_singleGS1View != null && this.View != _singleGS1View)
                _singleGS1View.Reload();
            if (_multiMeasureView != null && this.View != _multiMeasureView)
                _multiMeasureView.Reload();
            if (_multiTextView != null && this.View != _multiTextView)
                _multiTextView.Reload();
            if (_multiGS1View != null && this.View != _multiGS1View)
                _multiGS1View.Reload();
            if (_single2DMeasureView != null && this.View != _single2DMeasureView)
                _single2DMeasureView.Reload();
            if (_single2DSimpleView != null && this.View != _single2DSimpleView)
                _single2DSimpleView.Reload();
            if (_single2DTextView != null && this.View != _single2DTextView)
                _single2DTextView.Reload();
            if (_adbTextView != null && this.View != _adbTextView)
                _adbTextView.Reload();
            if (_stackedTextView != null && this.View != _stackedTextView)
                _stackedTextView.Reload();
            if (_crossRowTextView != null && this.View != _crossRowTextView)
                _crossRowTextView.Reload();

            // Each document in _documents is updated after this one, so updates run from the top
            // of the tree down.
            for (int index = 0; index < _documents.Count; ++index)
                _documents[index].UpdateView();

            // Raised once for this document, after all of its views and _documents have been
            // updated.
            this.OnViewModified(new DocumentEventArgs(this));
        }
        /// <summary>
        /// Called when the comment of the parent document were modified, fireChanged cannot be called
        /// </summary>
        public void ConfigComment()
        {
            // Does nothing unless the owner is a scan document; the comment itself belongs to the
            // owner.
            if (OwnerDocument != null && OwnerDocument is IDocumentScan)
                (OwnerDocument as IDocumentScan).ConfigComment();
        }

        /// <summary>
        /// Returns the scandocument this document belongs to
        /// </summary>
        public ScanDocument GetScanDocument()
        {
            // Walks up the owner chain and stops at the first ScanDocument. For example, from an
            // individual document under another individual document under a ScanDocument, the
            // ScanDocument is found after two steps. The result is null if the chain ends without
            // one.
            ScanDocument scandocument = null;
            IDocument owner = this.OwnerDocument;
            while (owner != null)
            {
                if (owner is ScanDocument)
                {
                    scandocument = owner as ScanDocument;
                    break;
                }
                owner = owner.OwnerDocument;
            }
            return scandocument;
        }

        #region IDocumentPrint region
        /// <summary>
        /// Prints the current document
        /// </summary>
        public void Print()
        {
            // if the current vew has implemented printing
            if (this._view is IViewPrint)
            {
                (this._view as IViewPrint).Print();
                // The current view prints itself, and no text view is built or switched to.
                return;
            }
            else
            {
                // individual scans.. print single measurement image
                if (this.ScanResultMapping.MeasureType == MeasureTypes.Single)
                {
                    // An existing Single text view prints directly without changing the current
                    // view.
                    if (this._singleTextView != null)
                    {
                        this._singleTextView.Print();
                        return;
                    }
                        // The text view is built and reloaded here first, so the ChangeView to
                        // Text below finds it already built and only shows it.
                        this._singleTextView = new SingleTextView();
                        this._singleTextView.OwnerDocument = this;
                        this._singleTextView.Reload();
                        // The current view type is saved before the switch so it can be restored
                        // after printing; a placeholder with Unknown type is not restored.
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._singleTextView.Print();
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                        return;
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.Multiaverage || ScanResultMapping.MeasureType == MeasureTypes.StaticModule)
                {
                    // Multiaverage and StaticModule results print through the multi text view.
                    if (this._multiTextView != null)
                    {
                        this._multiTextView.Print();
                        return;
                    }
                        this._multiTextView = new MultiTextView();
                        this._multiTextView.OwnerDocument = this;
                        this._multiTextView.Reload();
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._multiTextView.Print();
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                        return;
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.Stacked15416)
                {
                    // Stacked results print through the stacked text view, with the same build,
                    // switch and restore steps.
                    if (this._stackedTextView != null)
                    {
                        this._stackedTextView.Print();
                        return;
                    }
                        this._stackedTextView = new StackedTextView();
                        this._stackedTextView.OwnerDocument = this;
                        this._stackedTextView.Reload();
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._stackedTextView.Print();
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                        return;
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.Single2D)
                {
                    // Single2D results print through their own text view type.
                    if (this._single2DTextView != null)
                    {
                        this._single2DTextView.Print();
                        return;
                    }
                        this._single2DTextView = new Single2DTextView();
                        this._single2DTextView.OwnerDocument = this;
                        this._single2DTextView.Reload();
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._single2DTextView.Print();
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                        return;
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.CrossRowStacked)
                {
                    // Cross-row results print through the cross-row text view; measure types not
                    // listed here print nothing.
                    if (this._crossRowTextView != null)
                    {
                        this._crossRowTextView.Print();
                        return;
                    }
                        this._crossRowTextView = new CrossRowTextView();
                        this._crossRowTextView.OwnerDocument = this;
                        this._crossRowTextView.Reload();
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._crossRowTextView.Print();
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                        return;
                }
            }
        }
        /// <summary>
        /// Show the printdialog to select a printer
        /// </summary>
        public void ShowPrintDialog()
        {
            // if the current view has implemented printing..
            if (this._view is IViewPrint)
            {
                (this._view as IViewPrint).ShowPrintDialog();
                // A view that implements printing shows its own dialog, and the fallback below is
                // skipped.
                return;
            }
            else
            {
                // individual scans.. print measurement image
                if (this.ScanResultMapping.MeasureType == MeasureTypes.Single)
                {
                    // Mirrors Print, but opens the printer selection dialog on the chosen text
                    // view instead of printing directly.
                    if (this._singleTextView != null)
                    {
                        this._singleTextView.ShowPrintDialog();
                        return;
                    }
                        // Building the view before ChangeView lets the switch reuse it; the
                        // earlier view is restored after the dialog returns.
                        this._singleTextView = new SingleTextView();
                        this._singleTextView.OwnerDocument = this;
                        this._singleTextView.Reload();
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._singleTextView.ShowPrintDialog();
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                        return;
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.Multiaverage || ScanResultMapping.MeasureType == MeasureTypes.StaticModule)
                {
                    // Multiaverage and StaticModule results share the multi text view for the
                    // dialog.
                    if (this._multiTextView != null)
                    {
                        this._multiTextView.ShowPrintDialog();
                        return;
                    }
                        this._multiTextView = new MultiTextView();
                        this._multiTextView.OwnerDocument = this;
                        this._multiTextView.Reload();
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._multiTextView.ShowPrintDialog();
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                        return;
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.Stacked15416)
                {
                    if (this._stackedTextView != null)
                    {
                        this._stackedTextView.ShowPrintDialog();
                        return;
                    }
                        this._stackedTextView = new StackedTextView();
                        this._stackedTextView.OwnerDocument = this;
                        this._stackedTextView.Reload();
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._stackedTextView.ShowPrintDialog();
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                        return;
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.Single2D)
                {
                    if (this._single2DTextView != null)
                    {
                        this._single2DTextView.ShowPrintDialog();
                        return;
                    }
                        this._single2DTextView = new Single2DTextView();
                        this._single2DTextView.OwnerDocument = this;
                        this._single2DTextView.Reload();
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._single2DTextView.ShowPrintDialog();
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                        return;
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.CrossRowStacked)
                {
                    if (this._crossRowTextView != null)
                    {
                        this._crossRowTextView.ShowPrintDialog();
                        return;
                    }
                        this._crossRowTextView = new CrossRowTextView();
                        this._crossRowTextView.OwnerDocument = this;
                        this._crossRowTextView.Reload();
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._crossRowTextView.ShowPrintDialog();
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                        return;
                }
            }
        }
        /// <summary>
        /// Show the print preview dialog
        /// </summary>
        public void ShowPrintPreviewDialog()
        {
            // if the current view has implemented printing..
            if (this._view is IViewPrint)
            {
                (this._view as IViewPrint).ShowPrintPreviewDialog();
                return;
            }
            else
            {
                // individual scans.. print measurement image
                if (this.ScanResultMapping.MeasureType == MeasureTypes.Single)
                {
                    // Mirrors Print for the preview dialog. Here the cross-row case is tested
                    // before Single2D, which has no effect because each branch checks a distinct
                    // type.
                    if (this._singleTextView != null)
                    {
                        this._singleTextView.ShowPrintPreviewDialog();
                        return;
                    }
                        // The view is built, shown for the preview, and then replaced again by the
                        // saved view type when that type is known.
                        this._singleTextView = new SingleTextView();
                        this._singleTextView.OwnerDocument = this;
                        this._singleTextView.Reload();
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._singleTextView.ShowPrintPreviewDialog();
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                        return;
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.Multiaverage || ScanResultMapping.MeasureType == MeasureTypes.StaticModule)
                {
                    // Multiaverage and StaticModule results preview through the multi text view.
                    if (this._multiTextView != null)
                    {
                        this._multiTextView.ShowPrintPreviewDialog();
                        return;
                    }
                        this._multiTextView = new MultiTextView();
                        this._multiTextView.OwnerDocument = this;
                        this._multiTextView.Reload();
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._multiTextView.ShowPrintPreviewDialog();
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                        return;
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.Stacked15416)
                {
                    if (this._stackedTextView != null)
                    {
                        this._stackedTextView.ShowPrintPreviewDialog();
                        return;
                    }
                        this._stackedTextView = new StackedTextView();
                        this._stackedTextView.OwnerDocument = this;
                        this._stackedTextView.Reload();
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._stackedTextView.ShowPrintPreviewDialog();
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                        return;
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.CrossRowStacked)
                {
                    // Cross-row results preview through their own text view.
                    if (this._crossRowTextView != null)
                    {
                        this._crossRowTextView.ShowPrintPreviewDialog();
                        return;
                    }
                        this._crossRowTextView = new CrossRowTextView();
                        this._crossRowTextView.OwnerDocument = this;
                        this._crossRowTextView.Reload();
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._crossRowTextView.ShowPrintPreviewDialog();
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                        return;
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.Single2D)
                {
                    // Single2D results preview through the Single2D text view.
                    if (this._single2DTextView != null)
                    {
                        this._single2DTextView.ShowPrintPreviewDialog();
                        return;
                    }
                        this._single2DTextView = new Single2DTextView();
                        this._single2DTextView.OwnerDocument = this;
                        this._single2DTextView.Reload();
                        ViewTypes viewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._single2DTextView.ShowPrintPreviewDialog();
                        if (viewtype != ViewTypes.Unknown)
                            this.ChangeView(viewtype);
                        return;
                }
            }
        }
        /// <summary>
        /// Captures the current display screen and show a printdialog to select a printer
        /// </summary>
        public void PrintCaptureScreen()
        {
            // if the current view has implemented printing..
            if (this._view is IViewPrint)
            {
                (this._view as IViewPrint).PrintCaptureScreen();
                return;
            }
            else
            {
                // individual scans.. print measurement image
                if (ScanResultMapping.MeasureType == MeasureTypes.Single)
                {
                    // Screen capture is only done when a graphic or simple graphic view is
                    // current. No view is built or switched to, so a text view or any other view
                    // does nothing here.
                    if (this._view is Verifier.Controls.SingleMeasureView)
                        (this._view as Verifier.Controls.SingleMeasureView).PrintCaptureScreen();
                    else if (this._view is Verifier.Controls.Single1DSimplieView)
                        (this._view as Verifier.Controls.Single1DSimplieView).PrintCaptureScreen();
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.Multiaverage || ScanResultMapping.MeasureType == MeasureTypes.StaticModule)
                {
                    // Multiaverage and StaticModule results capture either the multi measure
                    // graphic or the shared 1D simple view.
                    if (this._view is Verifier.Controls.Multi1DMeasureView)
                        (this._view as Verifier.Controls.Multi1DMeasureView).PrintCaptureScreen();
                    else if (this._view is Verifier.Controls.Single1DSimplieView)
                        (this._view as Verifier.Controls.Single1DSimplieView).PrintCaptureScreen();
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.Stacked15416)
                {
                    // Stacked results can only be captured from the 1D simple view.
                    if (this._view is Verifier.Controls.Single1DSimplieView)
                        (this._view as Verifier.Controls.Single1DSimplieView).PrintCaptureScreen();
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.Single2D)
                {
                    // Single2D results capture from the 2D measure view or the 2D simple view.
                    if (this._view is Verifier.Controls.Single2DMeasureView)
                        (this._view as Verifier.Controls.Single2DMeasureView).PrintCaptureScreen();
                    else if (this._view is Verifier.Controls.Single2DSimplieView)
                        (this._view as Verifier.Controls.Single2DSimplieView).PrintCaptureScreen();
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.CrossRowStacked)
                {
                    // Cross-row results can only be captured from the 2D simple view.
                    if (this._view is Verifier.Controls.Single2DSimplieView)
                        (this._view as Verifier.Controls.Single2DSimplieView).PrintCaptureScreen();
                }
            }
        }
        #endregion

        #region IDocumentIndividual Members
#pragma warning disable 0618
        /// <summary>
        /// Generates an individualscandocument
        /// </summary>
        /// <param name="scanresultmapping"></param>
        /// <param name="documentmanager"></param>
        /// <param name="ownerdocument"></param>
        /// <param name="showItAfterGenerate">The result should be shown after you have generated (without user input)</param>
        /// <returns>Returns the individual scandocument</returns>
        public static IndividualScanDocument CreateIndividualScanDocument(ResultNode scanresultmapping,
																		  IDocumentManager documentmanager,
																		  IDocument ownerdocument,
                                                                          bool showItAfterGenerate)
		{
			// Both a manager and an owner are required; a missing one throws before any document
			// is built or looked up.
			if (documentmanager == null)
				throw new NullReferenceException("The documentmanager must not be null");
			if (documentmanager == null)
				throw new Exception("The documentmanager must be inherited from IDocumentManager");
			if (ownerdocument == null)
				throw new NullReferenceException("An owner of a scandocument cannot be null");
			// The owner must be a scan document, which is also what GenerateTitle requires before
			// it builds a title.
			if (ownerdocument is IDocumentScan == false)
				throw new Exception("An owner of a individual scandocument must be inherited from IDocumentDepartment or IDocumentDevice");

            #region because of 2.2 bug ..
            // Before building anything, the owner's documents are searched for an individual
            // document with the same ResultID. If one is found, it is reused instead of adding a
            // second document for the same result.
            for (int d = 0; d < ownerdocument.Documents.Count; d++)
            {
                if (ownerdocument.Documents[d] is IndividualScanDocument)
                {
                    IndividualScanDocument indscandoc = ownerdocument.Documents[d] as IndividualScanDocument;
                    // Documents without a result node are skipped during the search.
                    if (indscandoc.ScanResultMapping != null &&
                        indscandoc.ScanResultMapping.ResultID == scanresultmapping.ResultID)
                    {
                        // Update my view
                        for (int n = 0; n < indscandoc.ScanResultMapping.ChildResults.Count; n++)
                        {
                            // Each child result of the reused document is passed back through this
                            // method, with the reused document as owner, so children that appeared
                            // since the last call get documents. Unlike the path for a new
                            // document, this loop neither filters children by measure type nor
                            // skips CrossRowStacked.
                            CreateIndividualScanDocument(indscandoc.ScanResultMapping.ChildResults[n],
                                                         documentmanager,
                                                         indscandoc,
                                                         showItAfterGenerate);
                            // Raised once per child, so listeners are told each time the reused
                            // document's data has grown.
                            indscandoc.OnResultDataModified(new DocumentEventArgs(indscandoc));
                        }
                        // A repeated call for the same result returns the existing document; no
                        // new view, registration or title is produced.
                        return indscandoc;
                    }
                }
            }
            #endregion
            IndividualScanDocument document = new IndividualScanDocument();
			if (document == null)
				throw new Exception("Cannot create the individual scandocument for an unknown reason");

            try
            {
                // The owner is set first, which also subscribes to its events, and the result node
                // is set before GenerateTitle, because the title reads both.
                document.OwnerDocument = ownerdocument;
                document.DocumentManager = documentmanager;

                document._scanresultmapping = scanresultmapping;

                document.GenerateTitle();
            }
            catch (Exception e1)
            {
                // The original exception is only written to the debug output; callers receive a
                // plain Exception with the translated message.
                string lastMsg = "Cannot initialize ScanDocument for an unknown reason";
                Localizator.Translate("ScanDocument.ErrorMsg.InitFailed", ref lastMsg);
                Debugging.DebugTranswin32(e1.ToString());
                throw new Exception(lastMsg);
            }

            try
            {
                    // The default view type is computed even when the document is not shown yet,
                    // although it is only applied in the shown case.
                    ViewTypes viewtype = ViewTypes.Unknown;
                    viewtype = getDefaultViewType(document);
                    // A document meant to be shown right away gets its default view now. Any
                    // rejection from ChangeView ends up in the catch below and stops the creation.
                    if (showItAfterGenerate)
                        document.ChangeView(viewtype);
                    else
                    {
                        // A document that is not shown yet gets a bare ViewBase, so View is never
                        // null for the print members. ChangeToDefaultView can later swap the
                        // placeholder for a real view, because it only acts when the current view
                        // type is Unknown.
                        document.View = new ViewBase();
                        document.OnViewModified(new DocumentEventArgs(document));
                    }
            }
            catch (Exception e1)
            {
                // Same pattern as above: the details go to the debug output, and a translated
                // generic message is thrown.
                string lastMsg = "Cannot initialize a view for ScanDocument for an unknown reason";
                Localizator.Translate("ScanDocument.ErrorMsg.CreateViewFailed", ref lastMsg);
                Verifier.Debugging.DebugTranswin32(e1.ToString());
                throw new Exception(lastMsg);
            }

			try
			{
			    // The document is registered only after its title and view exist; the flag is
			    // passed through to the manager unchanged.
			    documentmanager.Add(document, showItAfterGenerate);
            }
			catch (Exception e2)
			{
                // A failure to register ends the call with a translated message, and no child
                // documents are built.
                string lastMsg = "Cannot add new document to documentmanager!";
                Localizator.Translate("ScanDocument.ErrorMsg.AddToManagerFailed", ref lastMsg);
                Verifier.Debugging.DebugTranswin32(e2.ToString());
                throw new Exception(lastMsg);
            }

            #region test if we have to add more documents due to its MeasureType
            // Children of a CrossRowStacked result get no documents of their own here.
            if (document.ScanResultMapping.MeasureType != MeasureTypes.CrossRowStacked)
            {
                // Null children are skipped, and only Single, Multiaverage, Single2D and Multi2D
                // children get documents; for example, a Stacked15416 child is ignored. Each child
                // goes through this same method, so the recursion follows the result tree down to
                // its leaves.
                for (int i = 0; i < document.ScanResultMapping.ChildResults.Count; i++)
                {
                    ResultNode child = document.ScanResultMapping.ChildResults[i];
                    if (child != null)
                    {
                        if (child.MeasureType == MeasureTypes.Single ||
                            child.MeasureType == MeasureTypes.Multiaverage ||
                            child.MeasureType == MeasureTypes.Single2D ||
                            child.MeasureType == MeasureTypes.Multi2D)
                        {
                            // Children inherit the same manager and show flag, and this new
                            // document becomes their owner, which also makes them part of its
                            // title chain.
                            CreateIndividualScanDocument(child,
                                                         documentmanager,
                                                         document,
                                                         showItAfterGenerate);
                        }
                    }
                }
            }
            #endregion
            // The returned document is already registered with the manager, has a view or
            // placeholder, and has documents for its qualifying children.
            return document;
		}
        #endregion
    }
}
