/*
 * Holds one verification result as an XML document, together with the administrative, comment and
 * result-node data read from it, and presents it as a document that can be shown, saved and
 * exported. The document type stored in the XML chooses the icon. The result node's status light
 * chooses the state icon. Its measure type decides which view kinds can be offered. Changing the
 * document type saves the file at once when autosave is on, and otherwise sets the modified flag.
 * The title comes from the saved file name, from a "restored_" pattern, or from a file-name
 * template in the user configuration whose macros are filled from the result data. Dispose
 * releases the view objects, the reflectance graphics, the result node and the component
 * container.
 */
using System;
using System.Xml;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Ixberel.IO;
using Ixberel.IO.Configuration;
using Ixberel.VrfDataServerClient;

using Verifier.SymbolResult;



namespace Verifier.Controls
{
    //
    // The symbol result document
public partial class ScanDocument : DocumentBase, IDocument, IDocumentScan, IDocumentFile, IDocumentExport, IDocumentPrint
{
#region Event

    #region ResultDataModified

    /// <summary>
    /// Backing delegate for ResultDataModified; the public event forwards add and remove here so
    /// that OnResultDataModified can raise it from inside the class.
    /// </summary>
    private event DocumentEventHandler ResultDataModifiedEvent;
    public event DocumentEventHandler ResultDataModified
    {
        add => this.ResultDataModifiedEvent += value;
        remove => this.ResultDataModifiedEvent -= value;
    }
    protected void OnResultDataModified(DocumentEventArgs e)
    {
        // The null-conditional call reads the delegate once, so raising the event with no
        // subscribers does nothing instead of throwing.
        this.ResultDataModifiedEvent?.Invoke(this, e);
    }

    #endregion

#endregion Event

    // Define a system generted component container.
    private System.ComponentModel.IContainer components;

    // The xml document
    XmlDocument		_xmlresult;			// the xmldocument of the whole xml-result-file

    // A reference at the node "ADMINSTRATIVE"
    AdministrativeData _administrative;

    // A reference at the node "COMMENT"
    Device.CommentData _comment;

    // A reference at the node "RESULT"
    ResultNode _scanresultmapping;

    //
    // Field: _filename
    // The filename that contains the stored verification results
    string _filename;

    private int _tryTimesToSaveCSV = 1;
    /// <summary>
    /// Daily measure counter used in titles. Zero means no index has been assigned yet, and the
    /// restored-title branch of GenerateTitle then fetches the next one from the application
    /// configuration.
    /// </summary>
    int _indexOfMeasureThisDay;

    // The last modified time
    private long _lastModifiedTime;

    // Indicate the document object has been modified after load from file or save to file
    bool _modified;

    bool _isLoadedFromFile;
    bool _isNewMeasure;

    //
    // Progress tracing
    bool _tracesymbolresultprocessing;

    /// <summary>
    /// The view fields stay null until assigned; Dispose checks each view it releases for null
    /// before disposing it.
    /// </summary>
    SingleMeasureView _singleMeasureView;
    SingleTextView _singleTextView;
    SingleGS1View _singleGS1View;
    SingleMeasureMPView _singleMeasureMPView;
    SingleTextMPView _singleTextMPView;

    /// <summary>
    /// Of these, _multiTextView and then _multi2DTextView are the sources for ScanlinkImageInMulti
    /// and ScanlinkPrintImageInMulti.
    /// </summary>
    Multi1DMeasureView _multiMeasureView;
    MultiTextView _multiTextView;
    MultiGS1View _multiGS1View;

    StackedTextView _stackedTextView;

    CrossRowTextView _crossRowTextView;

    CompositeTextView _compositeTextView;

    DifferenceTextView _differenceTextView;

    Single2DMeasureView _single2DMeasureView;
    Single2DSimplieView _single2DSimpleView;
    Single1DSimplieView _single1DSimpleView;
    Single2DTextView _single2DTextView;
    Multi2DTextView _multi2DTextView;
    // richtextview
    ADBTextView _adbTextView;

    /// <summary>
    /// Set through the ReflectanceGraphics property and disposed by Dispose, so the document takes
    /// ownership of whatever object is assigned here.
    /// </summary>
    private ReflectanceGraphics _reflectanceGraphics;

    //
    // Document State
    public bool IsDoingRename = false;
    public bool IsDoingAutoSaveTWS = false;
    public bool IsDoingAutoSaveCSV = false;
    public bool IsDoingAutoSaveTXT = false;
    /// <summary>
    /// When true, GenerateTitle builds a "restored_" title for a document with no file name instead
    /// of filling the file-name template.
    /// </summary>
    public bool IsLoadingMissedFile = false;

    // Dispose
    protected override void Dispose(bool disposing)
    {

        // Release the managed resources you added
        if (disposing && this.components != null)
        {
            // Release the managed resources you added in
            // this derived class here.
            if (this._singleMeasureView != null)
            {
                // This cleanup runs only when disposing is true and components is still set.
                // Components is nulled at the end, so a second Dispose call skips the whole block.
                this._singleMeasureView.Dispose();
            }

            // Each field is nulled after disposal so that later reads see null rather than a
            // disposed view.
            this._singleMeasureView = null;

            if (this._singleTextView != null)
            {
                this._singleTextView.Dispose();
            }

            this._singleTextView = null;

            if (this._singleGS1View != null)
            {
                this._singleGS1View.Dispose();
            }

            this._singleGS1View = null;

            if (this._multiMeasureView != null)
            {
                this._multiMeasureView.Dispose();
            }

            this._multiMeasureView = null;

            if (this._multiTextView != null)
            {
                this._multiTextView.Dispose();
            }

            // With this field null, the ScanlinkImageInMulti getters fall through to the 2D text
            // view or return null instead of reading a disposed control.
            this._multiTextView = null;

            if (this._multiGS1View != null)
            {
                this._multiGS1View.Dispose();
            }

            this._multiGS1View = null;

            if (this._single2DMeasureView != null)
            {
                this._single2DMeasureView.Dispose();
            }

            this._single2DMeasureView = null;

            if (this._single2DSimpleView != null)
            {
                this._single2DSimpleView.Dispose();
            }

            this._single2DSimpleView = null;

            if (this._single1DSimpleView != null)
            {
                this._single1DSimpleView.Dispose();
            }

            this._single1DSimpleView = null;

            if (this._single2DTextView != null)
            {
                this._single2DTextView.Dispose();
            }

            this._single2DTextView = null;

            if (this._adbTextView != null)
            {
                this._adbTextView.Dispose();
            }

            this._adbTextView = null;

            if (this._stackedTextView != null)
            {
                this._stackedTextView.Dispose();
            }

            this._stackedTextView = null;

            if (this._crossRowTextView != null)
            {
                this._crossRowTextView.Dispose();
            }

            this._crossRowTextView = null;

            if (this._singleMeasureMPView != null)
            {
                this._singleMeasureMPView.Dispose();
            }

            this._singleMeasureMPView = null;

            if (this._compositeTextView != null)
            {
                this._compositeTextView.Dispose();
            }

            this._compositeTextView = null;

            if (this._differenceTextView != null)
            {
                this._differenceTextView.Dispose();
            }

            this._differenceTextView = null;

            if (this._multi2DTextView != null)
            {
                this._multi2DTextView.Dispose();
            }

            this._multi2DTextView = null;

            if (this._reflectanceGraphics != null)
            {
                this._reflectanceGraphics.Dispose();
            }
            this._reflectanceGraphics = null;


            // Only the references to the XML and its administrative and comment data are cleared
            // here; the result node below is disposed.
            this._xmlresult = null;
            this._administrative = null;
            this._comment = null;

            // After this, StateSymbol returns null because it finds no result node.
            if (this._scanresultmapping != null)
            {
                this._scanresultmapping.Dispose();
            }

            this._scanresultmapping = null;

            this.View = null;

            // The container is disposed last and then nulled, which is what marks this block as
            // done for any repeated Dispose call.
            this.components.Dispose();
            this.components = null;
        }

        // The base class is disposed on every call, whether or not disposing is true.
        base.Dispose(disposing);
    }


#region Windows Generated Components

    /// <summary>
    /// Both constructors call this first, so components is never null on a newly built document and
    /// Dispose's guard passes.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }

    // Symbol
    [Browsable(false)]
    public override Bitmap Symbol
    {
        get
        {
            try
            {
                // DataType already returns Unknown when the XML or its DOCUMENT TYPE attribute
                // can't be read. That reaches the default branch, and the catch also absorbs any
                // failure in the resource lookups.
                switch (DataType)
                {
                    case DocumentDataTypes.Scan:
                        return Properties.Resources.imageScan;
                    case DocumentDataTypes.Single:
                        return Properties.Resources.imageSingle;
                    case DocumentDataTypes.Multi:
                        return Properties.Resources.imageMulti;
                    case DocumentDataTypes.MultiUnfinished:
                        return Properties.Resources.imageMultiUnfinished;
                    case DocumentDataTypes.Stacked:
                        return Properties.Resources.imageStacked;
                    case DocumentDataTypes.StackedUnfinished:
                        return Properties.Resources.imageStackedUnfinished;
                    case DocumentDataTypes.Single2D:
                        return Properties.Resources.imageSingle2D;
                    case DocumentDataTypes.Multi2D:
                        return Properties.Resources.imageMulti2D;
                    case DocumentDataTypes.Multi2DUnfinished:
                        return Properties.Resources.imageMulti2DUnfinished;
                    case DocumentDataTypes.Difference:
                        return Properties.Resources.imageDifference;
                    case DocumentDataTypes.DifferenceEvaluation:
                        return Properties.Resources.imageDifferenceEvaluation;
                    case DocumentDataTypes.ADB:
                        return Properties.Resources.imageADB;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }

            // Fallback icon for Unknown, for any type not listed above, and after any exception.
            return Properties.Resources.imageDocument;
        }
    }
    [Browsable(false)]
    public override Bitmap StateSymbol
    {
        get
        {
            // Returns null when there is no result node or when the status light is none of the
            // four handled values.
            if (this._scanresultmapping != null)
            {
                switch (this._scanresultmapping.StatusLight)
                {
                    case ResultLights.NoDecode:
                        return Properties.Resources.imageLightNone;
                    case ResultLights.Good:
                        return Properties.Resources.imageLightPass;
                    case ResultLights.Warning:
                        return Properties.Resources.imageLightWarning;
                    case ResultLights.Fail:
                        return Properties.Resources.imageLightFail;
                    default:
                        break;
                }
            }

            return null;
        }
    }

    // Administrative Data
    public override AdministrativeData Administrative => this._administrative;

    // Comment Data
    public override Device.CommentData Comment => this._comment;

    // CanViewTypes
    [Browsable(false)]
    public override ViewTypes CanViewTypes
    {
        get
        {
            // Expects a result node to be present, because the measure type is read here without a
            // null check.
            MeasureTypes MeasureType = this._scanresultmapping.MeasureType;

            // The result is a union of view flags starting from Unknown. is2DorSimple marks the
            // cases that may also add the GS1 view at the end.
            ViewTypes ret = ViewTypes.Unknown;
            bool is2DorSimple = false;

            DocumentDataTypes dataType;
            switch (MeasureType)
            {
                case MeasureTypes.Single:
                    // Unlike the DataType property, this read is not wrapped in a try, so a Single
                    // result needs the DOCUMENT element and its TYPE attribute. A Difference or
                    // DifferenceEvaluation document also offers the Difference view.
                    dataType = DocumentDataType.Parse(this._xmlresult.DocumentElement["DOCUMENT"].Attributes["TYPE"].Value);
                    if (dataType == DocumentDataTypes.Difference ||
                        dataType == DocumentDataTypes.DifferenceEvaluation)
                    {
                        ret |= ViewTypes.Difference;
                    }
                    ret |= ViewTypes.Graphic;
                    ret |= ViewTypes.Text;
                    ret |= ViewTypes.ADB;
                    // The structure check shows in the ADB view, offered above for every result; the
                    // test below adds it again when the ADB result or the structure check is reported
                    // (IsParam, Calculate and Report all set, as in Result_Reported).
                    if ((this._scanresultmapping.ADBResult != null && (this._scanresultmapping.ADBResult.ResultStati & (ResultStatus.IsParam | ResultStatus.Calculate | ResultStatus.Report))
                            == (ResultStatus.IsParam | ResultStatus.Calculate | ResultStatus.Report))
                        || (this._scanresultmapping.StructureCheck != null && (this._scanresultmapping.StructureCheck.CheckStatus & (ResultStatus.IsParam | ResultStatus.Calculate | ResultStatus.Report))
                            == (ResultStatus.IsParam | ResultStatus.Calculate | ResultStatus.Report)))
                    {
                        ret |= ViewTypes.ADB;
                    }
                    // Only Single, Single2D, SinglePreview and the barcode-reader types set this
                    // flag, so only they can gain the GS1 view.
                    is2DorSimple = true;
                    break;
                case MeasureTypes.Single2D:
                case MeasureTypes.SinglePreview:
                    ret |= ViewTypes.Graphic;
                    ret |= ViewTypes.Text;
                    ret |= ViewTypes.ADB;
                    is2DorSimple = true;
                    break;
                // The backlight and diagnose measures offer only the graphic and ADB views, with
                // no text view and no GS1 check.
                case MeasureTypes.BacklightA:
                    ret |= ViewTypes.Graphic;
                    ret |= ViewTypes.ADB;
                    break;
                case MeasureTypes.BacklightU:
                    ret |= ViewTypes.Graphic;
                    ret |= ViewTypes.ADB;
                    break;
                case MeasureTypes.DiagnoseScan:
                    ret |= ViewTypes.Graphic;
                    ret |= ViewTypes.ADB;
                    break;

                // Barcode-reader results always offer the Difference view but never ADB.
                case MeasureTypes.BarcodeReader:
                case MeasureTypes.BarcodeReaderDMask:
                    ret |= ViewTypes.Graphic;
                    ret |= ViewTypes.Text;
                    ret |= ViewTypes.Difference;
                    is2DorSimple = true;
                    break;
                // Multiaverage adds ADB both unconditionally and through the same status test as
                // Single. Because is2DorSimple stays false, GS1 is never offered here.
                case MeasureTypes.Multiaverage:
                    ret |= ViewTypes.Graphic;
                    ret |= ViewTypes.Text;
                    ret |= ViewTypes.ADB;
                    if ((this._scanresultmapping.ADBResult != null && (this._scanresultmapping.ADBResult.ResultStati & (ResultStatus.IsParam | ResultStatus.Calculate | ResultStatus.Report))
                            == (ResultStatus.IsParam | ResultStatus.Calculate | ResultStatus.Report))
                        || (this._scanresultmapping.StructureCheck != null && (this._scanresultmapping.StructureCheck.CheckStatus & (ResultStatus.IsParam | ResultStatus.Calculate | ResultStatus.Report))
                            == (ResultStatus.IsParam | ResultStatus.Calculate | ResultStatus.Report)))
                    {
                        ret |= ViewTypes.ADB;
                    }
                    break;
                // Multi2D offers the graphic view only, and ADB measures offer the ADB view only.
                case MeasureTypes.Multi2D:
                    ret |= ViewTypes.Graphic;
                    break;

                case MeasureTypes.ADB:
                    ret |= ViewTypes.ADB;
                    break;
                // Any other measure type leaves ret as ViewTypes.Unknown.
                default:
                    break;
            }

            if (is2DorSimple)
            {
                // For example, a Single result with a GS1 symbology that is not a difference
                // document yields Graphic | Text | ADB | GS1.
                if (Functions.IsGS1Code(this.ScanResultMapping.Symbology))
                {
                    ret |= ViewTypes.GS1;
                }
            }
            return ret;
        }
    }

    // Modified
    // Indicate the document object has been modified after load from file or save to file
    public override bool Modified
    {
        get
        {
            return this._modified;
        }
        set
        {
            // The event fires only on a real change, so setting the same value twice raises
            // nothing. It goes out through OnCommentModified with a text such as "Modified:True",
            // not through ResultDataModified.
            if (this._modified != value)
            {
                this._modified = value;

                this.OnCommentModified(new DocumentEventArgs(this, "Modified:" + this._modified.ToString()));
            }
        }
    }

    // LastModifiedTime
    // The last modified time
    public long LastModifiedTime => this._lastModifiedTime;

    // IndexOfMeasureThisDay
    public int IndexOfMeasureThisDay { get => this._indexOfMeasureThisDay; set => this._indexOfMeasureThisDay = value; }

    // XmlResult
    // The xml document
    public virtual XmlDocument XmlResult => this._xmlresult;

    // IsLoadedFromFile
    public bool IsLoadedFromFile { get => this._isLoadedFromFile; set => this._isLoadedFromFile = value; }

    // FileName
    // The filename
    public virtual string FileName { get => this._filename; set => this._filename = value; }

    //
    // Property: SavedInFile
    // Indicate the document has been saved inside
    public virtual bool SavedInFile => (string.IsNullOrEmpty(this._filename) == false);

    // get ResultID
    public string GetMeasurementResultID()
    {
        string resultID = "";
        // When there is no result node, the exception is swallowed and the empty string set above
        // is returned.
        try
        {
            resultID = this._scanresultmapping.ResultIDString;
        }
        catch
        {
        }
        return resultID;
    }

    // DataType
    // The document datatype
    public virtual DocumentDataTypes DataType
    {
        get
        {
            DocumentDataTypes ret = DocumentDataTypes.Unknown;

            // Any failure along this chain (no XML, no DOCUMENT element, no TYPE attribute, or a
            // parse error) yields Unknown.
            try
            {
                ret = DocumentDataType.Parse(this._xmlresult.DocumentElement["DOCUMENT"].Attributes["TYPE"].Value);
            }
            catch (Exception)
            {
            }

            return ret;
        }
        set
        {
            // The comparison goes through the getter, so a document whose type can't be read
            // compares as Unknown.
            if (this.DataType != value)
            {
                // The write is not guarded, so it needs the DOCUMENT element and its TYPE
                // attribute. The enum name is what gets stored.
                this._xmlresult.DocumentElement["DOCUMENT"].Attributes["TYPE"].Value = value.ToString();

                // With autosave on, the change is written out at once, to the existing file when
                // there is a file name, otherwise under an automatically generated name. With
                // autosave off, the document is only marked as modified.
                if (ScanDocument.Autosave)
                {
                    // Relies on _filename being non-null; InitializeDocument sets it to an empty
                    // string for that reason.
                    if (this._filename.Length > 0)
                    {
                        this.Save(false);
                    }
                    else
                    {
                        this.SaveAutoFilename();
                    }
                }
                else
                {
                    // Writes the field directly, so the Modified setter's notification is not
                    // raised for this change.
                    this._modified = true;
                }
            }

        }
    }

    // DocumentSymbolResultMapping
    // A reference at the node "RESULT"
    public virtual ResultNode ScanResultMapping => this._scanresultmapping;
    /// <summary>
    /// Whatever is assigned here is disposed along with the document in Dispose.
    /// </summary>
    public ReflectanceGraphics ReflectanceGraphics { get => this._reflectanceGraphics; set => this._reflectanceGraphics = value; }
    public Bitmap ScanlinkImageInMulti
    {
        get
        {
            // If both multi views exist, the 1D text view wins; with neither, the result is null.
            if (this._multiTextView != null)
            {
                return this._multiTextView.ScanlinkImage;
            }
            else if (this._multi2DTextView != null)
            {
                return this._multi2DTextView.ScanlinkImage;
            }
            else
            {
                return null;
            }
        }
    }
    public Bitmap ScanlinkPrintImageInMulti
    {
        get
        {
            // Same precedence as ScanlinkImageInMulti, but for the print image.
            if (this._multiTextView != null)
            {
                return this._multiTextView.ScanlinkPrintImage;
            }
            else if (this._multi2DTextView != null)
            {
                return this._multi2DTextView.ScanlinkPrintImage;
            }
            else
            {
                return null;
            }
        }
    }


    // Autosave
    public static bool Autosave
    {
        get
        {
            bool ret = false;
            // A missing DOCUMENTS node or AUTOSAVE attribute, or a value that Boolean.Parse
            // rejects, leaves autosave off. The setting is read on every access, so a
            // configuration change takes effect on the next read.
            try
            {
                ret = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["AUTOSAVE"].Value);
            }
            catch (Exception) { }
            return ret;
        }
    }

    // AutoSaveText
    public static bool AutoSaveText
    {
        get
        {
            bool ret = false;
            try
            {
                // Same rules as Autosave, using the AUTOSAVETEXT attribute.
                ret = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["AUTOSAVETEXT"].Value);
            }
            catch (Exception) { }
            return ret;
        }
    }


    // DocumentPath
    public static string DataPath
    {
        get
        {
            string path = "";
            // If GetDefaultDocPath throws, the user document path is used instead.
            try
            {
                path = Configuration.User.GetDefaultDocPath();
            }
            catch
            {
                path = Configuration.User.UserDocPath;
            }
            return path;
        }
    }

#endregion

    // Constructor
    public ScanDocument()
    {
        this.InitializeComponent();

        this.InitializeDocument();
    }
    /// <summary>
    /// This overload registers the document with the given container before running the same
    /// initialization as the default constructor.
    /// </summary>
    public ScanDocument(System.ComponentModel.IContainer container)
    {
        container.Add(this);

        this.InitializeComponent();

        this.InitializeDocument();
    }

    // InitializeDocument
    private void InitializeDocument()
    {
        // An empty string rather than null, because GenerateTitle and the DataType setter read
        // _filename.Length directly.
        this._filename = "";
        this._modified = false;

        this._xmlresult = null;
        this._administrative = null;
        this._scanresultmapping = null;
        this._comment = null;

        try
        {
            // Tracing is on only when the permission node has a TRACESYMBOLRESULTPROCESSING child.
            // A missing node or any exception turns it off.
            this._tracesymbolresultprocessing =
                (Configuration.User.PermissionNode["TRACESYMBOLRESULTPROCESSING"] != null);
        }
        catch (Exception)
        {
            this._tracesymbolresultprocessing = false;
        }
    }

    //
    // Filename
    public override void GenerateTitle()
    {
        // A saved document takes its file name without directory or extension as its title, so
        // "run_01.xml" gives "run_01".
        if (this._filename.Length > 0)
        {
            {
                this._title = Path.GetFileNameWithoutExtension(this._filename);
            }
        }
        else
        {
            // The title of a document is depend on the configuration in setting
            if (this.IsLoadingMissedFile)
            {
                // The title is "restored_", then today's date as yyyy-MM-dd, then "#" and the
                // three-digit daily index; index 7 gives "#007".
                string _autosaveTitle = "restored_" + DateTime.Now.ToString("yyyy-MM-dd");
                string _savetime = "";
                // Zero means no index has been assigned yet. The next one is fetched from the
                // application configuration, and the returned save time is not used.
                if (this._indexOfMeasureThisDay == 0)
                {
                    this._indexOfMeasureThisDay =
                        ConfigApplication.GetNextMeasureIndex(ref _savetime, Configuration.Application.Xml);
                }
                _autosaveTitle = _autosaveTitle + "#" + this._indexOfMeasureThisDay.ToString("D3");
                this._title = _autosaveTitle;
            }
            else if (this.ScanResultMapping != null)
            {
                string marco_splitter = "_";
                // The template and its splitter come from the user configuration; the splitter
                // starts as "_" and may be replaced through the ref argument.
                string marco_format = Device.BasicFunctions.GetFileNameMarcoDefinition(Configuration.User.Xml, ref marco_splitter);
                {
                    // Substitutions are applied to temp. marco_format is only checked to see which
                    // macros occur.
                    string temp = marco_format;
                    // OrderNumber
                    if (marco_format.Contains(Device.SpecialSymbols.FileNameMarco_OrderNumber))
                    {
                        string ordernumber = this.Administrative.Ordernumber;
                        // A null order number is treated as empty.
                        if (ordernumber == null)
                        {
                            ordernumber = "";
                        }
                        // An empty value removes the splitter in front of the macro as well, so no
                        // dangling separator is left. With "_" as splitter, a Date_OrderNumber
                        // template becomes just the date.
                        if (ordernumber.Length == 0)
                        {
                            temp = temp.Replace(marco_splitter + Device.SpecialSymbols.FileNameMarco_OrderNumber, ordernumber);
                        }
                        temp = temp.Replace(Device.SpecialSymbols.FileNameMarco_OrderNumber, ordernumber);
                    }

                    // Code Content
                    if (marco_format.Contains(Device.SpecialSymbols.FileNameMarco_CodeContent))
                    {
                        ResultNode node = ScanDocument.GetRootSymbolResultNode(this.ScanResultMapping);
                        string hr = "";
                        try
                        {
                            // The human-readable word list is tried first, then the plain
                            // human-readable text. An exception here leaves hr at its last
                            // assigned value.
                            hr = HumanReadableList.GetHRStringFromHumanReadable(node.HumanReadWords, "", false);
                            if (hr.Length == 0)
                            {
                                hr = node.HumanRead;
                            }
                        }
                        catch
                        {
                        }
                        if (hr.Length > 0)
                        {
                            // Default window: start at the first character (the setting is
                            // 1-based) and keep at most 30 characters. Each value falls back to
                            // its default when its attribute is missing or can't be parsed.
                            int CodeContentPosition_Offset_From_Left = 1;
                            int CodeContentPosition_Max_Length = 30;
                            bool CodeContentFromRightToLeft = false;

                            try
                            {
                                CodeContentPosition_Offset_From_Left = Int32.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["CODECONTENTPOSITION"].Value);
                            }
                            catch
                            {
                            }
                            // Converts the 1-based configured position into a 0-based offset.
                            CodeContentPosition_Offset_From_Left = CodeContentPosition_Offset_From_Left - 1;

                            try
                            {
                                CodeContentPosition_Max_Length = Int32.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["CODECONTENTLENGTH"].Value);
                            }
                            catch
                            {
                            }

                            try
                            {
                                CodeContentFromRightToLeft = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["CODECONTENTFROMRIGHTTOLEFT"].Value);
                            }
                            catch
                            {
                            }

                            // Left to right, the offset characters are skipped from the start and
                            // the first max-length characters are kept. For "0123456789" with
                            // position 3 and length 4, the offset is 2, giving "23456789" and then
                            // "2345".
                            if (CodeContentFromRightToLeft == false)
                            {
                                if (CodeContentPosition_Offset_From_Left >= hr.Length)
                                {
                                    hr = "";
                                }
                                else
                                {
                                    hr = hr.Substring(CodeContentPosition_Offset_From_Left);
                                }

                                if (hr.Length > CodeContentPosition_Max_Length)
                                {
                                    hr = hr.Substring(0, CodeContentPosition_Max_Length);
                                }
                            }
                            else
                            {
                                // Right to left, the offset characters are dropped from the end
                                // and the last max-length characters are kept. The same input with
                                // position 3 and length 4 gives "01234567" and then "4567". An
                                // offset at or beyond the length empties hr in both directions.
                                if (CodeContentPosition_Offset_From_Left >= hr.Length)
                                {
                                    hr = "";
                                }
                                else
                                {
                                    hr = hr.Substring(0, hr.Length - CodeContentPosition_Offset_From_Left);
                                }

                                if (hr.Length > CodeContentPosition_Max_Length)
                                {
                                    hr = hr.Substring(hr.Length - CodeContentPosition_Max_Length, CodeContentPosition_Max_Length);
                                }
                            }

                        }
                        // As with the order number, empty code content also removes the splitter
                        // in front of the macro.
                        if (hr.Length == 0)
                        {
                            temp = temp.Replace(marco_splitter + Device.SpecialSymbols.FileNameMarco_CodeContent, hr);
                        }
                        temp = temp.Replace(Device.SpecialSymbols.FileNameMarco_CodeContent, hr);
                    }

                    // Date
                    if (marco_format.Contains(Device.SpecialSymbols.FileNameMarco_Date))
                    {
                        DateTime datetime = this.ScanResultMapping.MeasureDateTime;
                        // The date comes from the measurement time, not from the time the title is
                        // built.
                        string strdate = datetime.ToString("yyyy-MM-dd");

                        temp = temp.Replace(Device.SpecialSymbols.FileNameMarco_Date, strdate);
                    }
                    // Time
                    if (marco_format.Contains(Device.SpecialSymbols.FileNameMarco_Time))
                    {
                        DateTime datetime = this.ScanResultMapping.MeasureDateTime;
                        // Uses hyphens rather than colons, which file names on Windows can't
                        // contain.
                        string strdatetime = datetime.ToString("HH-mm-ss");

                        temp = temp.Replace(Device.SpecialSymbols.FileNameMarco_Time, strdatetime);
                    }

                    // Measure Index in today
                    if (marco_format.Contains(Device.SpecialSymbols.FileNameMarco_Index))
                    {
                        // This branch does not fetch a new index, so an unassigned index appears
                        // as "#000"; an index of 12 appears as "#012".
                        string _indexString = "#" + _indexOfMeasureThisDay.ToString("D3");
                        temp = temp.Replace(Device.SpecialSymbols.FileNameMarco_Index, _indexString);
                    }

                    // UserName
                    if (marco_format.Contains(Device.SpecialSymbols.FileNameMarco_UserName))
                    {
                        string username = "";
                        try
                        {
                            // The responsible person is used unless a non-empty user alias exists,
                            // which then takes precedence. Any exception leaves the name empty.
                            // Unlike the order number, an empty name does not remove the splitter
                            // in front of it.
                            username = this.Administrative.Responsible;
                            if (!string.IsNullOrEmpty(this.Administrative.UserAlias))
                            {
                                username = this.Administrative.UserAlias;
                            }
                        }
                        catch
                        {
                        }
                        temp = temp.Replace(Device.SpecialSymbols.FileNameMarco_UserName, username);
                    }

                    // AI, e.g. (AI-11)
                    {
                        string _aiid = "";
                        bool bContinue = false;
                        int posStart = -1;
                        int posEnd = -1;
                        // Length of the start token; the AI id is the text between the end of this
                        // token and the end token.
                        int wordLength = Device.SpecialSymbols.FileNameMarco_AI_Start.Length;
                        ContentCheck cc = this.ScanResultMapping.StructureCheck;
                        bool __structcheckchecked = true;
                        // AI values can be resolved only when a structure check exists and has a
                        // status other than None. Otherwise every AI and DI marker resolves to
                        // empty and is removed together with its leading splitter.
                        if ((cc == null) || cc.CheckStatus == ResultStatus.None) { __structcheckchecked = false; }
                        string _aiValue = "";
                        string _orgaiValue = "";
                        // The ASCII group-separator character, which is removed from AI values
                        // together with its "[GS]" text form so that neither ends up in the title.
                        string fncString = '\u001D'.ToString();
                        if (marco_format.Contains(Device.SpecialSymbols.FileNameMarco_AI_Start))
                        {
                            do
                            {
                                posStart = temp.IndexOf(Device.SpecialSymbols.FileNameMarco_AI_Start);
                                bContinue = posStart >= 0;
                                if (bContinue)
                                {
                                    // The search starts after the start token's first character,
                                    // so the end token is looked for only after the marker begins.
                                    posEnd = temp.IndexOf(Device.SpecialSymbols.FileNameMarco_AIDI_End, posStart + 1);

                                    // Each pass resolves the first AI marker still left in temp
                                    // and replaces every copy of it, so the loop ends once IndexOf
                                    // finds no marker. A marker with no closing end symbol has
                                    // no id to resolve, so it stays as text and the loop ends
                                    // there; no marker after it can have an end symbol either.
                                    _aiValue = "";
                                    // posStart is at least 0 and the end search begins at posStart
                                    // + 1, so a found end token always gives posEnd > 0.
                                    if (posEnd > 0)
                                    {
                                        _aiid = temp.Substring(posStart + wordLength, posEnd - posStart - wordLength);
                                        if (_aiid.Length > 0)
                                        {
                                            if (__structcheckchecked)
                                            {
                                                AIField aifield = cc.SearchAIFieldFromAIID(_aiid);
                                                if (aifield != null && aifield.AIValue.Length > 0)
                                                {
                                                    _aiValue = aifield.AIValue;
                                                    _aiValue = _aiValue.Replace("[GS]", "");
                                                    _aiValue = _aiValue.Replace(fncString, "");
                                                }
                                            }
                                        }
                                    }

                                    _orgaiValue = Device.SpecialSymbols.FileNameMarco_AI_Start +
                                        _aiid +
                                        Device.SpecialSymbols.FileNameMarco_AIDI_End;
                                    // A resolved value replaces the marker. An unresolved one is
                                    // removed together with the splitter in front of it, then
                                    // again on its own in case it had no splitter before it.
                                    if (_aiValue.Length > 0)
                                    {
                                        temp = temp.Replace(_orgaiValue, _aiValue);
                                    }
                                    else
                                    {
                                        temp = temp.Replace(marco_splitter + _orgaiValue, "");
                                        temp = temp.Replace(_orgaiValue, "");
                                    }
                                }
                            } while (bContinue && posEnd > 0);
                        }

                        // DI (for RSS)
                        wordLength = Device.SpecialSymbols.FileNameMarco_DI_Start.Length;
                        // DI markers are handled exactly like AI markers. They use their own start
                        // token but share the end token and the same structure-check lookup.
                        if (marco_format.Contains(Device.SpecialSymbols.FileNameMarco_DI_Start))
                        {
                            do
                            {
                                posStart = temp.IndexOf(Device.SpecialSymbols.FileNameMarco_DI_Start);
                                bContinue = posStart >= 0;
                                if (bContinue)
                                {
                                    posEnd = temp.IndexOf(Device.SpecialSymbols.FileNameMarco_AIDI_End, posStart + 1);
                                    _aiValue = "";
                                    if (posEnd > 0)
                                    {
                                        _aiid = temp.Substring(posStart + wordLength, posEnd - posStart - wordLength);
                                        if (_aiid.Length > 0)
                                        {
                                            if (__structcheckchecked)
                                            {
                                                AIField aifield = cc.SearchAIFieldFromAIID(_aiid);
                                                if (aifield != null && aifield.AIValue.Length > 0)
                                                {
                                                    _aiValue = aifield.AIValue;
                                                    _aiValue = _aiValue.Replace("[GS]", "");
                                                    _aiValue = _aiValue.Replace(fncString, "");
                                                }
                                            }
                                        }
                                    }

                                    _orgaiValue = Device.SpecialSymbols.FileNameMarco_DI_Start +
                                        _aiid +
                                        Device.SpecialSymbols.FileNameMarco_AIDI_End;
                                    if (_aiValue.Length > 0)
                                    {
                                        temp = temp.Replace(_orgaiValue, _aiValue);
                                    }
                                    else
                                    {
                                        temp = temp.Replace(marco_splitter + _orgaiValue, "");
                                        temp = temp.Replace(_orgaiValue, "");
                                    }
                                }
                            } while (bContinue && posEnd > 0);
                        }
                        // When the first macro resolves to empty, nothing comes before it, so the
                        // splitter that followed it is left at the front. For example, AI_Date
                        // with an unresolved AI becomes "_" plus the date, and one splitter is
                        // stripped here.
                        if (temp.StartsWith(marco_splitter))
                        {
                            temp = temp.Substring(marco_splitter.Length);
                        }

                    }

                    temp = Ixberel.VrfDataServerClient.VrfDataServerDllClient.RemoveInvalidPathChar(temp);
                    this._title = temp;
                }
            }
        }
        // Runs in every case. When there is no file name, no restore is in progress and there is
        // no result node, _title is left as it was before the call.
        base.GenerateTitle();
    }
}
}
