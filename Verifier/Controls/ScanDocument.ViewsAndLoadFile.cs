/*
 * Chooses, builds and refreshes the control that shows this scan document's result, and handles
 * comment editing and loading from a file. ChangeView maps the measure type of the current result
 * and the requested view type to one view control, rewriting some requests to a fallback view
 * first. Each view is created only on first use, cached in its own field and reused after that,
 * and some fields serve several measure types. UpdateView reloads every cached view except the one
 * on screen, then refreshes the child documents. ConfigComment edits the COMMENT node through a
 * dialog, and Load reads a file through the data server client before handing the parsed XML to
 * another Load overload.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;

using Verifier;
using Verifier.SymbolResult;
using Verifier.Device;
using Verifier.Controls;

namespace Verifier.Controls
{
	public partial class ScanDocument :DocumentBase, IDocument, IDocumentScan, IDocumentFile, IDocumentExport, IDocumentPrint
	{
		#region Public Methods
        /// <summary>
        /// 切换视图
        /// </summary>
		public override void ChangeView(ViewTypes viewtype)
		{
			// The measure type picks the branch, and the requested viewtype may be rewritten to a
			// fallback before a view is chosen; refGraphicLoss is computed once here from the
			// reflectance graphic counters, before any view is created.
			MeasureTypes type = _scanresultmapping.MeasureType;//当前解码类型
			//检查反射
			bool refGraphicLoss = (ReflectanceGraphics.Total1DGraficControl > ReflectanceGraphics.Max1DGraficControl);
			//按户类型切换
			switch (type)
			{
                // A throw in any branch ends the method before OnViewModified is raised, while a
                // break, even one inside an if, leaves the whole switch and still reaches that
                // event.
                case MeasureTypes.Single:
					#region
                    // MeasurementProgram symbologies get their own pair of views, and Graphic and
                    // SimpleGraphic both map to the same graphic view for them.
                    if (ScanResultMapping.Symbology == Symbologies.MeasurementProgram)//复合条码显示特殊的视图
					{
						#region
						if (viewtype == ViewTypes.Graphic || viewtype == ViewTypes.SimpleGraphic)
						{
							if (_singleMeasureMPView == null)
							{
								// The check only runs when the graphic view has not been built
								// yet, so an already cached view is still shown after the limit is
								// passed.
								if (refGraphicLoss)
								{
                                    // Over the limit the method returns without switching the view
                                    // and without raising OnViewModified, so the current view
                                    // stays on screen.
                                    string info = "Max Reflectance Graphics controls reached. Please close some 1D measurements with graphic view, then try it again.";
                                    // The message is passed by ref so Translate can substitute the
                                    // localized text for this key before it is shown.
                                    Localizator.Translate("TransWin32.ErrorMsg.MaxReflectanceGraphicsReached", ref info);
                                    DocumentManager.ShowErrorMessage(null, info, MessageTypes.Warning, true);
                                    return;
								}
								
								// Creating the view once, setting OwnerDocument and then calling
								// Reload binds the view to this document before it first loads its
								// content; later calls reuse the cached instance.
								this._singleMeasureMPView = new SingleMeasureMPView();
								this._singleMeasureMPView.OwnerDocument = this;
								this._singleMeasureMPView.Reload();
							}
							// Every call makes the chosen view visible and assigns it to View,
							// whether or not it was just created.
							this._singleMeasureMPView.Visible = true;
							this.View = this._singleMeasureMPView;
						}
						else if (viewtype == ViewTypes.Text)
						{
							if (_singleTextMPView == null)
							{
								this._singleTextMPView = new SingleTextMPView();
								this._singleTextMPView.OwnerDocument = this;
								this._singleTextMPView.Reload();
							}
							this._singleTextMPView.Visible = true;
							this.View = this._singleTextMPView;
						}
						else
						{
							// Text, Graphic and SimpleGraphic are the only views allowed here, so
							// a GS1, Difference or ADB request fails for a MeasurementProgram
							// result.
							throw new Exception("This type of measure can not be shown in this kind of viewtype");
						}
						#endregion
					}
					else 
					{
						//检查差异视图
						if (viewtype == ViewTypes.Difference)
						{
							// Without difference data the request is not rejected; viewtype
							// becomes Text and the Text check below shows the single text view.
							if (ScanResultMapping.Difference == null)
							{
								viewtype = ViewTypes.Text;
							}
							else
							{
								if (_differenceTextView == null)
								{
									this._differenceTextView = new DifferenceTextView();
									this._differenceTextView.OwnerDocument = this;
									this._differenceTextView.Reload();
								}
								this._differenceTextView.Visible = true;
								this.View = this._differenceTextView;
								// This break leaves the switch, which skips the GS1 and other
								// checks below and goes straight to the OnViewModified event.
								break;
							}
						}
						//检查GS1条码
						if (viewtype == ViewTypes.GS1)
						{
                            // The GS1 view is only for GS1 symbologies; for any other code the
                            // request becomes Graphic, so asking for GS1 on a non-GS1 code shows
                            // the graphic measure view.
                            if (Functions.IsGS1Code(ScanResultMapping.Symbology)) { 
                                 if (_singleGS1View == null)
                                {
                                    this._singleGS1View = new SingleGS1View();
                                    this._singleGS1View.OwnerDocument = this;
                                    this._singleGS1View.Reload();
                                }
                                this._singleGS1View.Visible = true;
                                this.View = this._singleGS1View;
                                break;
                            }
						    else{
						        viewtype = ViewTypes.Graphic;
						    }
						}
						// By this point viewtype may already be rewritten: Difference with no data
						// has become Text, and GS1 on a non-GS1 code has become Graphic.
						if (viewtype == ViewTypes.Text)
						{
							if (_singleTextView == null)
							{
								this._singleTextView = new SingleTextView();
								this._singleTextView.OwnerDocument = this;
								this._singleTextView.Reload();
							}
							this._singleTextView.Visible = true;
							this.View = this._singleTextView;
						}
						else if (viewtype == ViewTypes.Graphic)
						{
							if (_singleMeasureView == null)
							{
								if (refGraphicLoss)
								{
                                    string info = "Max Reflectance Graphics controls reached. Please close some 1D measurements with graphic view, then try it again.";
                                    Localizator.Translate("TransWin32.ErrorMsg.MaxReflectanceGraphicsReached", ref info);
                                    DocumentManager.ShowErrorMessage(null, info, MessageTypes.Warning, true);
								}
								
								this._singleMeasureView = new SingleMeasureView();
								this._singleMeasureView.OwnerDocument = this;
								this._singleMeasureView.Reload();
							}
							this._singleMeasureView.Visible = true;
							this.View = this._singleMeasureView;
						}
						else if (viewtype == ViewTypes.SimpleGraphic)
						{
							if (_single1DSimpleView == null)
							{
								// This simple 1D view field is shared with the Multiaverage,
								// StaticModule and Stacked15416 branches, so whichever branch
								// creates it first leaves the one instance the others reuse.
								this._single1DSimpleView = new Single1DSimplieView();
								this._single1DSimpleView.OwnerDocument = this;
								this._single1DSimpleView.Reload();
							}
							this._single1DSimpleView.Visible = true;
							this.View = this._single1DSimpleView;
						}
						else if (viewtype == ViewTypes.ADB)
						{
							// The ADB text view field is shared with the Single2D and ADB
							// branches.
							if (_adbTextView == null)
							{
								this._adbTextView = new ADBTextView();
								this._adbTextView.OwnerDocument = this;
								this._adbTextView.Reload();
							}
							this._adbTextView.Visible = true;
							this.View = this._adbTextView;
						}
						else
						{
							// Any other view type left at this point, such as an unhandled enum
							// value, is rejected.
							throw new Exception("This type of measure can not be shown in this kind of viewtype");
						}
					}
					#endregion
					break;
                // Multiaverage and StaticModule share this branch and therefore the same multi-row
                // view fields.
                case MeasureTypes.Multiaverage://多行一维
				case MeasureTypes.StaticModule:
					#region
                    //检查GS1条码
                    if (viewtype == ViewTypes.GS1)
                    {
                        // Same GS1 rule as for single 1D codes: a GS1 request on a non-GS1
                        // symbology falls back to Graphic.
                        if (Functions.IsGS1Code(ScanResultMapping.Symbology))
                        {
                            if (_multiGS1View == null)
                            {
                                this._multiGS1View = new MultiGS1View();
                                this._multiGS1View.OwnerDocument = this;
                                this._multiGS1View.Reload();
                            }
                            this._multiGS1View.Visible = true;
                            this.View = this._multiGS1View;
                            break;
                        }
                        else
                        {
                            viewtype = ViewTypes.Graphic;
                        }
                    }

					// Only Graphic, Text and SimpleGraphic are handled for multi-row results;
					// Difference and ADB requests throw.
					if (viewtype == ViewTypes.Graphic){ 
						if (_multiMeasureView == null)
						{
							this._multiMeasureView = new Multi1DMeasureView();
							this._multiMeasureView.OwnerDocument = this;
							this._multiMeasureView.Reload();
						}
						this._multiMeasureView.Visible = true;
						this.View = this._multiMeasureView;
					}
					else if (viewtype == ViewTypes.Text)
					{
						if (_multiTextView == null)
						{
							this._multiTextView = new MultiTextView();
							this._multiTextView.OwnerDocument = this;
							this._multiTextView.Reload();
						}
						this._multiTextView.Visible = true;
						this.View = this._multiTextView;
					}
					else if (viewtype == ViewTypes.SimpleGraphic)
					{
						// Reuses the simple 1D view that the Single branch may already have
						// created.
						if (_single1DSimpleView == null)
						{
							this._single1DSimpleView = new Single1DSimplieView();
							this._single1DSimpleView.OwnerDocument = this;
							this._single1DSimpleView.Reload();
						}
						this._single1DSimpleView.Visible = true;
						this.View = this._single1DSimpleView;
					}
					else
					{
						throw new Exception("This type of measure can not be shown in this kind of viewtype");
					}
					#endregion
					break;
				case MeasureTypes.Stacked15416:
					#region
					// Stacked results have only Text and SimpleGraphic views, so Graphic, GS1,
					// Difference and ADB requests throw.
					if (viewtype == ViewTypes.Text)
					{
						if (_stackedTextView == null)
						{
							this._stackedTextView = new StackedTextView();
							this._stackedTextView.OwnerDocument = this;
							this._stackedTextView.Reload();
						}
						this._stackedTextView.Visible = true;
						this.View = this._stackedTextView;
					}
					else if (viewtype == ViewTypes.SimpleGraphic)
					{
						if (_single1DSimpleView == null)
						{
							this._single1DSimpleView = new Single1DSimplieView();
							this._single1DSimpleView.OwnerDocument = this;
							this._single1DSimpleView.Reload();
						}
						this._single1DSimpleView.Visible = true;
						this.View = this._single1DSimpleView;
					}
					else
					{
						throw new Exception("This type of measure can not be shown in this kind of viewtype");
					}
					#endregion
					break;
                // CrossRowStacked and Composite both offer only Text and SimpleGraphic, and both
                // use the shared simple 2D view for SimpleGraphic.
                case MeasureTypes.CrossRowStacked://组合码复合码
					#region
					if (viewtype == ViewTypes.Text)
					{
						if (_crossRowTextView == null)
						{
							this._crossRowTextView = new CrossRowTextView();
							this._crossRowTextView.OwnerDocument = this;
							this._crossRowTextView.Reload();
						}
						this._crossRowTextView.Visible = true;
						this.View = this._crossRowTextView;
					}
					else if (viewtype == ViewTypes.SimpleGraphic)
					{
						if (_single2DSimpleView == null)
						{
							// The simple 2D view field is shared by the CrossRowStacked, Composite
							// and Single2D branches.
							this._single2DSimpleView = new Single2DSimplieView();
							this._single2DSimpleView.OwnerDocument = this;
							this._single2DSimpleView.Reload();
						}
						this._single2DSimpleView.Visible = true;
						this.View = this._single2DSimpleView;
					}
					else
					{
						throw new Exception("This type of measure can not be shown in this kind of viewtype");
					}
					#endregion
					break;
                case MeasureTypes.Composite://合成码ABC
					#region
					if (viewtype == ViewTypes.Text)
					{
						if (_compositeTextView == null)
						{
							this._compositeTextView = new CompositeTextView();
							this._compositeTextView.OwnerDocument = this;
							this._compositeTextView.Reload();
						}
						this._compositeTextView.Visible = true;
						this.View = this._compositeTextView;
					}
					else if (viewtype == ViewTypes.SimpleGraphic)
					{
						if (_single2DSimpleView == null)
						{
							this._single2DSimpleView = new Single2DSimplieView();
							this._single2DSimpleView.OwnerDocument = this;
							this._single2DSimpleView.Reload();
						}
						this._single2DSimpleView.Visible = true;
						this.View = this._single2DSimpleView;
					}
					else
					{
						throw new Exception("This type of measure can not be shown in this kind of viewtype");
					}
					#endregion
					break;
                case MeasureTypes.Single2D:
					#region
					// For single 2D codes a GS1 request always shows the graphic view, with no
					// symbology check.
					if (viewtype == ViewTypes.GS1)
					{
						viewtype = ViewTypes.Graphic;
					}
					if (viewtype == ViewTypes.Text)
					{
						if (_single2DTextView == null)
						{
							this._single2DTextView = new Single2DTextView();
							this._single2DTextView.OwnerDocument = this;
							this._single2DTextView.Reload();
						}
						this._single2DTextView.Visible = true;
						this.View = this._single2DTextView;
					}
					else if (viewtype == ViewTypes.Graphic)
					{
						if (_single2DMeasureView == null)
						{
							this._single2DMeasureView = new Single2DMeasureView();
							this._single2DMeasureView.OwnerDocument = this;
							this._single2DMeasureView.Reload();
						}
						this._single2DMeasureView.Visible = true;
						this.View = this._single2DMeasureView;
					}
					else if (viewtype == ViewTypes.SimpleGraphic)
					{
						if (_single2DSimpleView == null)
						{
							this._single2DSimpleView = new Single2DSimplieView();
							this._single2DSimpleView.OwnerDocument = this;
							this._single2DSimpleView.Reload();
						}
						this._single2DSimpleView.Visible = true;
						this.View = this._single2DSimpleView;
					}
					else if (viewtype == ViewTypes.ADB)
					{
						if (_adbTextView == null)
						{
							this._adbTextView = new ADBTextView();
							this._adbTextView.OwnerDocument = this;
							this._adbTextView.Reload();
						}
						this._adbTextView.Visible = true;
						this.View = this._adbTextView;
					}
					else
					{
						throw new Exception("This type of measure can not be shown in this kind of viewtype");
					}
					#endregion
					break;
                case MeasureTypes.Multi2D:
					#region
					// Multi-row 2D results have only a text view, so GS1 and Graphic requests are
					// rewritten to Text while SimpleGraphic, Difference and ADB requests throw.
					if (viewtype == ViewTypes.GS1 || viewtype == ViewTypes.Graphic)
					{
						viewtype = ViewTypes.Text;
					}
					if (viewtype == ViewTypes.Text)
					{
						if (_multi2DTextView == null)
						{
							this._multi2DTextView = new Multi2DTextView();
							this._multi2DTextView.OwnerDocument = this;
							this._multi2DTextView.Reload();
						}
						this._multi2DTextView.Visible = true;
						this.View = this._multi2DTextView;
					}
					else
					{
						throw new Exception("This type of measure can not be shown in this kind of viewtype");
					}
					#endregion
					break;
                case MeasureTypes.ADB:
					#region
					// An ADB measure can only be shown in the ADB text view, and any other request
					// throws.
					if (viewtype == ViewTypes.ADB)
					{
						if (_adbTextView == null)
						{
							this._adbTextView = new ADBTextView();
							this._adbTextView.OwnerDocument = this;
							this._adbTextView.Reload();
						}
						this._adbTextView.Visible = true;
						this.View = this._adbTextView;
					}
					else
					{
						throw new Exception("This type of measure can not be shown in this kind of viewtype");
					}
					#endregion
					break;
				// A measure type with no branch above cannot be shown, so it throws before any
				// view is assigned.
				default:
					throw new Exception("There are no view to show this type of measure");
			}
			//更新当前视图
			base.OnViewModified(new DocumentEventArgs(this));
		}

		/// <summary>
		/// Refreshes content after the document's data changes: the view currently shown is
		/// skipped, and every other view already created is reloaded so it is current when switched
		/// to later.
		/// </summary>
		public override void UpdateView()
		{
            base.UpdateView();
			// Views never created stay null and are skipped, so only views a user has already
			// opened pay the cost of a reload.
			if (_singleMeasureView != null && this.View != _singleMeasureView)
			{
				this._singleMeasureView.Reload();
			}
			if (_single1DSimpleView != null && this.View != _single1DSimpleView)
			{
				this._single1DSimpleView.Reload();
			}
			if (_singleTextView != null && this.View != _singleTextView)
			{
				this._singleTextView.Reload();
			}
			if (_singleGS1View != null && this.View != _singleGS1View)
			{
				this._singleGS1View.Reload();
			}
			if (_singleMeasureMPView != null && this.View != _singleMeasureMPView)
			{
				this._singleMeasureMPView.Reload();
			}
			if (_singleTextMPView != null && this.View != _singleTextMPView)
			{
				this._singleTextMPView.Reload();
			}
			if (_multiMeasureView != null && this.View != _multiMeasureView)
			{
				this._multiMeasureView.Reload();
			}
			if (_multiTextView != null && this.View != _multiTextView)
			{
				this._multiTextView.Reload();
			}
            if (_multiGS1View != null && this.View != _multiGS1View)
            {
                this._multiGS1View.Reload();
            }
            if (_stackedTextView != null && this.View != _stackedTextView)
			{
				this._stackedTextView.Reload();
			}
			if (_crossRowTextView != null && this.View != _crossRowTextView)
			{
				this._crossRowTextView.Reload();
			}
			if (_compositeTextView != null && this.View != _compositeTextView)
			{
				this._compositeTextView.Reload();
			}
			if (_differenceTextView != null && this.View != _differenceTextView)
			{
				this._differenceTextView.Reload();
			}
			if (_single2DMeasureView != null && this.View != _single2DMeasureView)
			{
				this._single2DMeasureView.Reload();
			}
			if (_single2DSimpleView != null && this.View != _single2DSimpleView)
			{
				this._single2DSimpleView.Reload();
			}
			if (_single2DTextView != null && this.View != _single2DTextView)
			{
				this._single2DTextView.Reload();
			}
			if (_multi2DTextView != null && this.View != _multi2DTextView)
			{
				this._multi2DTextView.Reload();
			}
			if (_adbTextView != null && this.View != _adbTextView)
			{
				this._adbTextView.Reload();
			}
			// Each child document in _documents runs its own UpdateView, which in turn refreshes
			// its own children.
			for (int i = 0; i < _documents.Count; i++)
			{
				_documents[i].UpdateView();
			}
			//更新当前视图
			base.OnViewModified(new DocumentEventArgs(this));
		}
        #region 添加，修改批扫码评论及读取数据库绑定变量
        //弹出一个对话框，修改当前文档的评论，并保存文档。
        public void ConfigComment()
        {
            // Copies the comment into a scratch document for the dialog and writes it back only
            // when the user confirms a change.
            try
            {
                // Without a DOCUMENT element there is nowhere to keep a comment, so the method
                // returns without showing the dialog.
                XmlNode xmlnode = this._xmlresult.DocumentElement["DOCUMENT"];
                if (xmlnode == null)
                {
                    return;
                }
                ConfigCommentDialog dialog = new ConfigCommentDialog();
                // GS1 editing in the dialog is enabled only when the result's symbology is a GS1
                // code.
                dialog.EnableEditGS1 = Functions.IsGS1Code(ScanResultMapping.Symbology);
                dialog.Xml = new XmlDocument();
                // The dialog edits a separate document with a VERIFIER root, so cancelling leaves
                // this document's XML unchanged.
                dialog.Xml.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                // When no COMMENT exists yet, the dialog starts from the empty VERIFIER root.
                if (xmlnode["COMMENT"] != null)
                {
                    SettingFile.ReplaceNode("COMMENT", xmlnode, dialog.Xml.DocumentElement);
                }
                DialogResult result = dialog.ShowDialog();
                // Both OK and IsModified are needed; pressing OK without changes leaves the
                // document, its title and its modified flag untouched.
                if (result == DialogResult.OK && dialog.IsModified)
                {
                    // Update the XmlDocument and CommentData
                    if (dialog.Xml.DocumentElement["COMMENT"] != null)
                    {
                        // When the dialog still holds a COMMENT it is copied back, and otherwise
                        // the comment was cleared, so the existing node is removed.
                        SettingFile.ReplaceNode("COMMENT", dialog.Xml.DocumentElement, xmlnode);
                    }
                    else
                    {
                        xmlnode.RemoveChild(xmlnode["COMMENT"]);
                    }
                    // _comment is rebuilt from the updated node so the in-memory comment matches
                    // the XML.
                    _comment = new CommentData("COMMENT", xmlnode);

                    // SetModified
                    this._modified = true;
                    GenerateTitle();
                    // The last-modified time is stored in ticks taken from the local clock.
                    this._lastModifiedTime = DateTime.Now.Ticks;
                    // Raise OnCommentModified event
                    base.OnCommentModified(new DocumentEventArgs(this, "Comment"));
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 绑定查询的数据
        /// </summary>
        public bool Load(string filename)
        {
            // Returns true on success; every failure ends in an exception, so false is never
            // returned.
            try
            {
                XmlDocument fileXml = new XmlDocument();
                bool isif = false;
                string errorinfo = "";
                bool IsUnSaved = false;

                try
                {
                    // Files whose path starts with the temp folder plus "UnSaved" count as
                    // unsaved; if the temp path cannot be found, the catch leaves IsUnSaved false.
                    string tmpstr = Device.BasicFunctions.GetTempPath_TW32() + "UnSaved";
                    if (filename.StartsWith(tmpstr))
                        IsUnSaved = true;
                }
                catch
                { }

                // The strict flag is passed only for saved files while the client is in strict
                // mode, and isif comes back true when the read finds the file illegally modified.
                bool result = VrfDataServerDllClient.ReadXmlDocumentFormFile(out fileXml, out errorinfo, filename, ref isif, !IsUnSaved && (VrfDataServerDllClient.IsStrictMode));
                if (!result)
                {
                    throw new Exception("Can not read xml file from Dataserver");
                }
                // A file that reads correctly but is flagged as modified outside the program is
                // rejected before any document state changes.
                if (isif)
                {
                    throw new Exception("File is illegally modified!");
                }
                // The file name and the cleared modified flag are set only after a successful,
                // unflagged read, and before the parsed XML goes to the Load overload.
                this._filename = filename;
                this._modified = false;
                Load(fileXml);
                return true;
            }
            catch (Exception e)
            {
                e.ToString();
                string errstr = Device.BasicFunctions.GetExeptionMsg(e.Message);
                // Every failure, including the two exceptions thrown above and any from the Load
                // overload, is rethrown with this prefix plus the text GetExeptionMsg builds from
                // the original message.
                throw new Exception("The file isn't a valid xml-document.\n" + errstr);
            }
        }
        #endregion
		#endregion
	}	
}
