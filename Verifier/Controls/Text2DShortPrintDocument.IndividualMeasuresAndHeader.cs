/*
 * Builds the print content for a scan result and draws or measures the report's page header.
 * InitIndividualMeasures walks the result tree depth-first. For every child it appends print
 * content components in a fixed order: a text block, an optional 2D character table, errors, code
 * tables, images, then a NewPage marker. Each component is created twice, as separate instances,
 * for the print list and the virtual print list. PrintDocumentHeader lays out the title, symbol
 * grade, admin rows, signatures, file name and a dashed rule. It draws these only when drawnIt is
 * set and always returns the height they take.
 */
namespace Verifier.Controls
{
	/// <summary>
	/// This class is the first generation print document (Printing.PrintDocument)
	/// For printing the text result of a scan
	/// Now it should be used only for printing very small texts or for virtual printing.
	/// If there is need for printing many text it is better to use a third generation PrintDocument control
	/// but this just exists because of the scanning assistent and the virtual printing in the regular scandocument are implemented
	/// with this compnent.
	/// </summary>
	public partial class Text2DShortPrintDocument : System.Drawing.Printing.PrintDocument
	{
		//**************************************
		// Pages are printed complete from this print document
		//**************************************

		#region IndividualResults
		
		/// <summary>
		/// Recursive method adds content components strings, images, headers
		/// until no more come and marks the objects as virtual print
		/// its a old virtual print
		/// </summary>

		private void InitIndividualMeasures(Verifier.SymbolResult.ResultNode scanresult, int marginBoundWidth, System.Drawing.IDeviceContext devContxt)
		{
			// A null node adds nothing, which also ends the recursion for that branch.
			if (scanresult != null)
			{
				Verifier.SymbolResult.ResultNode currentOne = null;
				PrintContentComponent component = null;
				PrintContentComponent virtualComponent = null;
	
				// Passed by ref to CreatePrintContent, so it is reset for every child to start
				// that child's count at zero.
				int numOfComponentLines = 0;
	
				// Children are handled in list order. Each child's components, ending with its
				// NewPage marker, come before those of its own descendants, so the lists follow a
				// pre-order walk of the tree.
				for (int i = 0; i < scanresult.ChildResults.Count; i++)
				{
					numOfComponentLines = 0;

					currentOne = scanresult.ChildResults[i];
					//descriptive text is the rwo parameters reference header and textual result description works
					//every time
					string textToPrint;
					// Every section below sits in its own try block, so a failing section only
					// drops its own component and the remaining sections for this child still run.
					try
					{
						textToPrint = CreatePrintContent(devContxt, marginBoundWidth, currentOne, false, false, ref numOfComponentLines);
						// The same arguments are used for the print list and the virtual list, but
						// as two separate objects so the two lists never share a component.
						component = new PrintContentComponent(PrintContentType.TextWithHeader, textToPrint, null, null, currentOne);
	
						this._allComponetsToPrint.Add(component);
	
						virtualComponent = new PrintContentComponent(PrintContentType.TextWithHeader, textToPrint, null, null, currentOne);
						this._allComponetsToVirtualPrint.Add(virtualComponent);
	
	
					} catch {;}
	
					//image should print only it's from leaves
					System.Drawing.Image scanImage = null;
					// Set only in the Multiaverage section further down, where it holds the
					// resized copy of the scan image.
					System.Drawing.Image rotatedImage = null;
					try
					{					
						// Stacked15416 results keep scanImage null, so any character table built
						// for them carries no image.
						if (currentOne.MeasureType != Verifier.SymbolResult.MeasureTypes.Stacked15416)
						{
							scanImage = currentOne.ScanImage;
						}
					} catch {;}

					//MatrixResult now prints character table as Text with image
					string character2DTable;
					try
					{
						// Only 2D results get a character table, and an empty table string adds no
						// component.
						if (currentOne is Verifier.SymbolResult.Scan2DResult)
						{						
							character2DTable = Create2DSymbolCharacter(currentOne);
							if (character2DTable.Length > 0)
							{   // scanImage is the current cutted scanner image
                                component = new PrintContentComponent(PrintContentType.TextBlockWithImage, character2DTable, scanImage, "", currentOne);
								this._allComponetsToPrint.Add(component);
	
								virtualComponent = new PrintContentComponent(PrintContentType.TextBlockWithImage, character2DTable, scanImage, "", currentOne);
								this._allComponetsToVirtualPrint.Add(virtualComponent);
							}
						}
					} catch {;}
	
					//--------------------------------------------------
					//error strings
					//--------------------------------------------------
					string thisErrorString = "";
					try
					{
						// If CreateErrorList throws, thisErrorString stays empty and no error
						// component is added.
						thisErrorString = CreateErrorList(devContxt, marginBoundWidth, currentOne);
					} catch {;}
					if (thisErrorString.Length > 0)
					{
						component = new PrintContentComponent(PrintContentType.Text, thisErrorString, null, "", currentOne);
	
						this._allComponetsToPrint.Add(component);
	
						virtualComponent = new PrintContentComponent(PrintContentType.Text, thisErrorString, null, "", currentOne);
						this._allComponetsToVirtualPrint.Add(virtualComponent);
					}
	
									
					//--------------------------------------------------
					//Evaluate Decoded Code word table - Human readable ECI characters
					//--------------------------------------------------
					try
					{
						System.Collections.Generic.List<Verifier.SymbolResult.DecodedCodeWord> cdws = new System.Collections.Generic.List<Verifier.SymbolResult.DecodedCodeWord>();
						// Requires the code table flag and at least one code word. The component
						// has empty text because it draws its table itself from currentOne.
						if (this._codeTableShouldPrint && currentOne != null
							&& currentOne.CodeWords != null && currentOne.CodeWords.AllWords != null
							&& currentOne.CodeWords.AllWords.Count > 0)
						{
							component = new PrintContentComponent(PrintContentType.SelfDrawCodeTable, "", null, "", currentOne);
	
							this._allComponetsToPrint.Add(component);
	
							virtualComponent = new PrintContentComponent(PrintContentType.SelfDrawCodeTable, "", null, "", currentOne);
							this._allComponetsToVirtualPrint.Add(virtualComponent);
						}
					
					} catch {;}

					//--------------------------------------------------
					//ECC 200 or GS1 DataBarExpanded CodeWord table
					//--------------------------------------------------
					try
					{
					Verifier.SymbolResult.Scan2DResult my2DResult = currentOne as Verifier.SymbolResult.Scan2DResult;
						// Added for every 2D result while the code table flag is set, without
						// checking its code words here.
						if (this._codeTableShouldPrint && my2DResult != null)
						{
							component = new PrintContentComponent(PrintContentType.SelfDrawECCCodeWord, "", null, "", currentOne);
	
							this._allComponetsToPrint.Add(component);

							virtualComponent = new PrintContentComponent(PrintContentType.SelfDrawECCCodeWord, "", null, "", currentOne);
							this._allComponetsToVirtualPrint.Add(virtualComponent);
						}
					}
					catch {}


					//--------------------------------------------------
					//Evaluate Decoder result
					//--------------------------------------------------
					try
					{
						// A non-empty human readable word list adds two self-drawn components: the
						// decoder result and the detailed human readable view.
						if (this._codeTableShouldPrint && currentOne != null && currentOne.HumanReadWords != null
							&& currentOne.HumanReadWords.AllWords.Count > 0)
						{
							component = new PrintContentComponent(PrintContentType.SelfDrawDecoderResult, "", null, "", currentOne);
	
							this._allComponetsToPrint.Add(component);

							virtualComponent = new PrintContentComponent(PrintContentType.SelfDrawDecoderResult, "", null, "", currentOne);
							this._allComponetsToVirtualPrint.Add(virtualComponent);

							component = new PrintContentComponent(PrintContentType.SelfDrawHRDetailed, "", null, "", currentOne);
							this._allComponetsToPrint.Add(component);

							virtualComponent = new PrintContentComponent(PrintContentType.SelfDrawHRDetailed, "", null, "", currentOne);
							this._allComponetsToVirtualPrint.Add(virtualComponent);
						}
					} catch {;}
					
					//--------------------------------------------------
					//histogram corresponding to result
					//--------------------------------------------------
					try
					{
						// Histograms are looked up by ResultID. A missing key or a null image adds
						// nothing, and 2D results get the grayscale header instead.
						if (this._histogramHash != null && this._histogramHash.ContainsKey(currentOne.ResultID))
						{
							System.Drawing.Image histoImage = (System.Drawing.Image)_histogramHash[currentOne.ResultID];
							if (histoImage != null)
							{
								string histoHeader = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Histogram", "Histogram") + ":";
								if (currentOne is Verifier.SymbolResult.Scan2DResult)
								{
									histoHeader = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.GrayscaleHistogram", "Grayscale Histogram") + ":";
								}
	
								component = new PrintContentComponent(PrintContentType.Image, "", histoImage, histoHeader, currentOne);
								this._allComponetsToPrint.Add(component);
	
								virtualComponent = new PrintContentComponent(PrintContentType.Image, "", histoImage, histoHeader, currentOne);
								this._allComponetsToVirtualPrint.Add(virtualComponent);
	                    	}
	                    }
	                } catch {;}
	
	//--------------------------------------------------
					//reflectance profile image corresponding to this result
					//--------------------------------------------------
					try
					{
						// Reflectance profiles use the same ResultID lookup as the histograms,
						// with their own header.
						if (_reflectionHash != null && _reflectionHash.ContainsKey(currentOne.ResultID))
						{
							System.Drawing.Image reflectImage = (System.Drawing.Image)_reflectionHash[currentOne.ResultID];
							if (reflectImage != null)
							{
								string reflectHeader = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.BarCodeReflectanceProfile", "Bar code reflectance profile") + ":";

								component = new PrintContentComponent(PrintContentType.Image, "", reflectImage, reflectHeader, currentOne);
								this._allComponetsToPrint.Add(component);

								virtualComponent = new PrintContentComponent(PrintContentType.Image, "", reflectImage, reflectHeader, currentOne);
								this._allComponetsToVirtualPrint.Add(virtualComponent);
							}
						}
					} catch {;}
	
	
					//--------------------------------------------------
					//bar code image small corresponding to this result
					//--------------------------------------------------
					try
					{
						// Only children of a Multiaverage node get a bar code picture. A null
						// ParentNode or ScanImage throws into the catch and skips the picture.
						if (currentOne.ParentNode.MeasureType == Verifier.SymbolResult.MeasureTypes.Multiaverage)
						{
							rotatedImage = (System.Drawing.Image)currentOne.ScanImage.Clone();
	
							if (rotatedImage != null) 
							{
								// Width in hundredths of an inch: pixel width times 100 divided by
								// DPI. For example, 1200 px at 300 dpi gives 400, which stays
								// inside the 50 to 500 clamp, while 3000 px at 300 dpi gives 1000
								// and is cut to 500.
								float newWidth = rotatedImage.Width * 100 / rotatedImage.HorizontalResolution;
								// Aspect ratio from the original pixel size keeps the preview
								// undistorted. For example, a 3000 x 600 image gives 0.2, so a
								// clamped width of 500 gives a height of 100.
								float ratio = (float)rotatedImage.Height / (float)rotatedImage.Width;

								if (newWidth > 500)
								{
									newWidth = 500;
								}
								else if (newWidth < 50)
								{
									newWidth = 50;
								}
	
								float newHeight = ratio*newWidth;
								// Replaces the cloned image with a preview at the rounded clamped
								// size, and that preview is what both components carry.
								rotatedImage = Ixberel.Drawing.Functions.Preview(rotatedImage, System.Drawing.Size.Round(new System.Drawing.SizeF(newWidth, newHeight)));

								
								string barimageHeader = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.BarCodePicture", "Bar code picture") + ":";
								
								component = new PrintContentComponent(PrintContentType.ImageCanBeDrawnSmaller, "", rotatedImage, barimageHeader, currentOne);
								this._allComponetsToPrint.Add(component);

								virtualComponent = new PrintContentComponent(PrintContentType.ImageCanBeDrawnSmaller, "", rotatedImage, barimageHeader, currentOne);
								this._allComponetsToVirtualPrint.Add(virtualComponent);
							}												
						}
					}  catch {;}
	
					//mark the last ending objects
	
					component = new PrintContentComponent(PrintContentType.NewPage, "", null, "", null);
					// A NewPage marker follows every child, even one that added no other
					// component. It has no result node attached.
					this._allComponetsToPrint.Add(component);
	
					virtualComponent = new PrintContentComponent(PrintContentType.NewPage, "", null, "", null);
					this._allComponetsToVirtualPrint.Add(virtualComponent);
	
					// Recursion runs after the marker so descendants start on a following page.
					// Children of a Stacked15416 node are not expanded.
					if (currentOne.ChildResults != null && currentOne.ChildResults.Count > 0 && currentOne.MeasureType != Verifier.SymbolResult.MeasureTypes.Stacked15416)
					{
						InitIndividualMeasures(currentOne, marginBoundWidth, devContxt);
					}
					
				}
			}
		}
		
		#endregion

		#region Page header
		/// <summary>
		/// This prints the header information if drawnIt is set
		/// otherwise it only measures the height of the header
		/// the caller sets drawnit when it knows that the page
		/// is the first page or the virtual /preview print mode is selected
		/// </summary>
		
		private float PrintDocumentHeader(System.Drawing.Graphics graph, System.Drawing.Rectangle bound, bool drawnIt)
		{
			string lineText = "Barcode Verification Report";
			// Translation by ref keeps the English default when no translation is found.
			Ixberel.IO.Localization.Localizator.Translate("Global.VerificationReport", ref lineText);
			// hei tracks the current vertical position from the top of the bounds, and the method
			// returns how far it moved.
			float hei = bound.Top;
			int left = bound.Left;
			// Values are drawn in a second column starting at a quarter of the bound width, with
			// labels at the left edge.
			int valLeft = (int)(bound.Left + bound.Width * 0.25f);
			System.Drawing.StringFormat format = new System.Drawing.StringFormat();
			System.Drawing.Font titlFont = new System.Drawing.Font(this._printFont.FontFamily, 14, System.Drawing.FontStyle.Bold);
			if (graph != null)
			{
				//center title of print
				left += (bound.Width - System.Windows.Forms.TextRenderer.MeasureText(graph, lineText, titlFont).Width) / 2;
				if (drawnIt)
				{
					graph.DrawString(lineText, titlFont, System.Drawing.Brushes.Black, left, hei, format);				
				}
			}
			
			// Fixed gap below the title, independent of the title font's height.
			hei += 35;

			bool rRDCScan = this._scanResult != null && (this._scanResult.DeviceType == Verifier.Device.DeviceTypes.RDC60AutoScanner || this._scanResult.DeviceType == Verifier.Device.DeviceTypes.RDC60AutoScannerVirtual);
			bool rDC60ScanWH = this._scanResult != null && (this._scanResult.DeviceType == Verifier.Device.DeviceTypes.RDC60ScannerWhiteLight || this._scanResult.DeviceType == Verifier.Device.DeviceTypes.RDC60ScannerWhiteLightVirtual);
			bool laserScan = this._scanResult != null && (this._scanResult.DeviceType == Verifier.Device.DeviceTypes.DevLD || this._scanResult.DeviceType == Verifier.Device.DeviceTypes.LaserScannerVirtual);

			// Scanner and laser sources report their light through GetLightSourceString, while
			// other sources use KindofLightNumber below.
			bool anyNonCameraScanSource = rRDCScan || rDC60ScanWH || laserScan;

			System.Drawing.Font symbolFont = new System.Drawing.Font(this._printFont.FontFamily, 12, System.Drawing.FontStyle.Bold);
			System.Drawing.Font commonFont = new System.Drawing.Font(this._printFont.FontFamily, 12, System.Drawing.FontStyle.Regular);
			

			lineText = "Symbol";
			Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Symbol", ref lineText);
			lineText += ":";
			
			if (graph != null)
			{
				if (drawnIt)
				{
					graph.DrawString(lineText, symbolFont, System.Drawing.Brushes.Black, bound.Left, hei, format);				
				}
			}
			
			string symbStr = "";
			Verifier.SymbolResult.ScanResult scanres;
			if (this._scanResult != null)
			{
				// The status text is looked up with a key built from the status light's enum name,
				// starting from an empty default.
				Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light." + this._scanResult.StatusLight.ToString(), ref symbStr);
				symbStr += " ";
				// A NoDecode result shows only its status with no grade. Otherwise the grade gets
				// one decimal, for example 3.5, plus an asterisk when flagged.
				if (this._scanResult.StatusLight != Verifier.SymbolResult.ResultLights.NoDecode)
				{
					if (this._scanResult is Verifier.SymbolResult.Scan2DResult && ((Verifier.SymbolResult.Scan2DResult)this._scanResult).IsDPM)
					{
						symbStr += "DPM ";
					}
					symbStr += this._scanResult.ScanReflectanceProfileClassNumber.ToString(("F1"));
					if (this._scanResult.IsGradeWithAsterisk)
					{
						symbStr += Verifier.SymbolResult.ResultNode.UpperAsteriskSymbol;
					}
				}

				// Aperture and light source are appended with slashes after the grade, each only
				// when present.
				if (this._scanResult.Aperture != null)
				{
					symbStr = symbStr + "/" + this._scanResult.Aperture;
				}

				if (anyNonCameraScanSource)
				{
					if (this._scanResult.GetLightSourceString(false).Length > 0)
					{
						symbStr = symbStr + "/" + this._scanResult.GetLightSourceString(false);
					}
				} 
				else
				{
					scanres = this._scanResult as Verifier.SymbolResult.ScanResult;
					if (scanres != null)
					{
						if (scanres.KindofLightNumber != null)
						{
							symbStr = symbStr + "/" + ((Verifier.SymbolResult.ScanResult)scanres).KindofLightNumber;
						}
					}
				}
		
				// A Fail status is drawn underlined in red, any other status in blue.
				if (this._scanResult.StatusLight == Verifier.SymbolResult.ResultLights.Fail)
				{
					if (drawnIt)
					{
						graph.DrawString(symbStr, new System.Drawing.Font(symbolFont, System.Drawing.FontStyle.Underline), System.Drawing.Brushes.Red, valLeft, hei, format);
					}
				}
				else
				{
					if (drawnIt)
					{
						graph.DrawString(symbStr, symbolFont, System.Drawing.Brushes.Blue, valLeft, hei, format);
					}
				}
				
				if (drawnIt)
				{
					// The "not complete" warning sits 250 units left of the right edge, on the
					// Symbol row, in the title font.
					if (!ScanDocument.IsCompleteMeasureDocument(this._scanResult.XmlResult))
					{
						int leftMargin = bound.Right - 250;
						graph.DrawString(Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.EvaluationNotComplete", "Evaluation not complete"), titlFont, System.Drawing.Brushes.Red, leftMargin, hei, format);
					}
				}
			}

			// The row height comes from the Symbol label, so it is added even when no scan result
			// is present.
			hei += System.Windows.Forms.TextRenderer.MeasureText(graph, lineText, symbolFont).Height;
			
			// The order number row appears only when admin data holds a non-empty order number.
			if (this._adminData != null && !string.IsNullOrEmpty(this._adminData.Ordernumber))
			{
				lineText = "Ordernumber";

				Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Ordernumber", ref lineText);
				lineText += ":";
				//prints order number string
				if (drawnIt)
				{
					graph.DrawString(lineText, commonFont, System.Drawing.Brushes.Black, bound.Left, hei, format);						
					graph.DrawString(this._adminData.Ordernumber, commonFont, System.Drawing.Brushes.Blue, valLeft, hei, format);
				}

				hei += System.Windows.Forms.TextRenderer.MeasureText(graph, lineText, commonFont).Height;
			}

			// The profile row appears only when the scan result has a profile name.
			if (this._scanResult != null && !string.IsNullOrEmpty(this._scanResult.ProfileName))
			{
				lineText = "Profile";

				Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Profile", ref lineText);
				lineText += ":";
				//prints profile name string
				if (drawnIt)
				{
					graph.DrawString(lineText, commonFont, System.Drawing.Brushes.Black, bound.Left, hei, format);						
					graph.DrawString(this._scanResult.ProfileName, commonFont, System.Drawing.Brushes.Blue, valLeft, hei, format);
				}

				hei += System.Windows.Forms.TextRenderer.MeasureText(graph, lineText, commonFont).Height;
			}

			#region measure date time
			
			string respon = ""; //not null but empty string now

			long compareLength = 0;	//now verify that the respons+Measure has enough space to be printed in the
									//Responsible line below
			bool quertThere = false;

			try
			{
				// With an alias, the text becomes "alias (ID: responsible)", otherwise just the
				// responsible value. If UserAlias throws, the catch keeps the plain responsible
				// value.
				if (this._adminData != null && !string.IsNullOrEmpty(this._adminData.Responsible))
				{
					respon = this._adminData.Responsible;
					if (this._adminData.UserAlias.Length > 0)
					{
						respon = this._adminData.UserAlias;
						respon = respon + " (ID: " + this._adminData.Responsible + ")";
					}
				}
 
				if (respon.Length > 0)
				{
					// The measured width decides below whether the single signature fits beside
					// the responsible text.
					System.Drawing.Size s = System.Windows.Forms.TextRenderer.MeasureText(graph, respon, commonFont);
					compareLength = s.Width;

				}
			}
			catch {;}

			#region print and add to halfempty line the responsible if possible
			// With one signature field, a responsible text wider than 40% of the width moves the
			// signature up to the date row. For example, at a width of 700 the limit is 280, so a
			// text 300 wide moves it.
			if (this._signatureFields == 1 && compareLength + 5 > 0.4f * bound.Width)
			{
				quertThere = true;
			}

			// Start of the second column for signatures on the responsible row and for the second
			// signature.
			float junctionPoint = 0.6f*bound.Width;

			if (this._scanResult != null)
			{
				// The date row is only laid out when a scan result exists.
				lineText = "Date";

				Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.MeasureDate", ref lineText);
				lineText += ":";
				if (drawnIt)
				{
					graph.DrawString(lineText, commonFont, System.Drawing.Brushes.Black, bound.Left, hei, format);						
					graph.DrawString(Verifier.Device.DateTimeFormatHelper.FormatDateAndTime(this._scanResult.MeasureDateTime), commonFont, System.Drawing.Brushes.Blue, valLeft, hei, format);
				}

				if (quertThere)
				{
					if (drawnIt)
					{
						lineText = "__________________ (";
						lineText = lineText + Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Signature", "Signature") + ")";
						// The moved signature starts at 65% of the width on the date row, clear of
						// the wide responsible text on the row below.
						graph.DrawString(lineText, commonFont, System.Drawing.Brushes.Blue, 0.65f*bound.Width, hei, format);					
					}
				}

				// When the signature was drawn, lineText holds the signature text, so the line height
				// is measured from it.
				hei += System.Windows.Forms.TextRenderer.MeasureText(graph, lineText, commonFont).Height;
			}

			// The responsible row is always laid out, even when respon is empty.
			lineText = "Responsible";
			Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Responsible", ref lineText);
			lineText += ":";
			if (drawnIt)
			{
				graph.DrawString(lineText, commonFont, System.Drawing.Brushes.Black, bound.Left, hei, format);					
			}
			
			// Resets lineText so the later height step measures a single space when no signature is
			// drawn on this line.
			lineText = " ";
			if (drawnIt)
			{
				graph.DrawString(respon, commonFont, System.Drawing.Brushes.Blue, valLeft, hei, format);
			}
			
			// The normal place for a single signature: at the junction point on the responsible
			// row, unless it was already moved to the date row.
			if (this._signatureFields == 1 && !quertThere)
			{
				if (drawnIt)
				{
					lineText = "__________________ (";
					lineText = lineText + Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Signature", "Signature") + ")";

					graph.DrawString(lineText, commonFont, System.Drawing.Brushes.Blue, junctionPoint, hei, format);					
				}
			}

			// Two line heights are added, leaving a blank gap after the responsible row.
			hei += 2* System.Windows.Forms.TextRenderer.MeasureText(graph, lineText, commonFont).Height;

			
			#endregion
			#endregion

			// With two or more signature fields, both signatures share their own row: the first at
			// the left edge and the second at the junction point.
			if (this._signatureFields >= 2)
			{	//two signature lines
				lineText = "__________________ (";
				string secondSignatureText = lineText;
				lineText = lineText + Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Signature", "Signature") + ")";
				

				if (drawnIt)
				{
					graph.DrawString(lineText, commonFont, System.Drawing.Brushes.Blue, bound.Left, hei, format);					
				}
				secondSignatureText = secondSignatureText + Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.SecondSignature", "Second Signature") + ")";
				if (drawnIt)
				{
					graph.DrawString(secondSignatureText, commonFont, System.Drawing.Brushes.Blue, junctionPoint, hei, format);
				}
				hei += System.Windows.Forms.TextRenderer.MeasureText(graph, lineText, commonFont).Height;

			}

			//filename printing
			if (!string.IsNullOrEmpty(this._fileNameText))
			{
				// The file name row is shown only when a file name text is set.
				lineText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.FileName", "File name") + ":";
				
				lineText = lineText + "      " + this._fileNameText;

				string modColor = "Black";
				// The colour name handed to PrintStringWithFullRows depends on whether the file
				// was modified.
				if (_isFileModified)
				{
					modColor = "Red";
				}

				lineText = PrintStringWithFullRows(graph, lineText, 8, (bound.Width - 20), modColor, 0, true);
				// The returned text is split at line breaks, and only the first three pieces are
				// drawn.
				string[] strs = lineText.Split('\n');

				//just one, the first line in printfont size
				float left1 = bound.Left;
				// DrawOneLineStringItem gets this by ref, and hei advances by whatever value it
				// leaves after each line.
				int heiAdapt1 = 10;
				// Fixed gap of 8 above the file name lines.
				hei +=  8;
				if (strs.Length > 1)
				{
					PrintContentComponent.DrawOneLineStringItem(graph, this._printFont, drawnIt, new System.Drawing.RectangleF(bound.Left, hei, bound.Width, 20), ref left1, (int)hei, strs[0], 50, ref heiAdapt1);
					hei += heiAdapt1;
					if (strs[1].Length > 0)
					{
						left1 = bound.Left;
						PrintContentComponent.DrawOneLineStringItem(graph, this._printFont, drawnIt, new System.Drawing.RectangleF(bound.Left, hei, bound.Width, 20), ref left1, (int)hei, strs[1], 50, ref heiAdapt1);
						hei += heiAdapt1;
					}

					if (strs.Length > 2 && strs[2].Length > 0)
					{
						left1 = bound.Left;
						PrintContentComponent.DrawOneLineStringItem(graph, this._printFont, drawnIt, new System.Drawing.RectangleF(bound.Left, hei, bound.Width, 20), ref left1, (int)hei, strs[2], 50, ref heiAdapt1);
						hei += heiAdapt1;
					}
				}
				else
				{
					left1 = bound.Left;
					PrintContentComponent.DrawOneLineStringItem(graph, this._printFont, drawnIt, new System.Drawing.RectangleF(bound.Left, hei, bound.Width, 20), ref left1, (int)hei, lineText, 50, ref heiAdapt1);
					hei += heiAdapt1;
				}
			}
			
			// The dashed rule doubles "----" until its measured width reaches the bound width, for
			// example 4, 8, 16, 32 dashes. It is then drawn into a rectangle 20 high that clips it
			// to the bounds.
			lineText = "----";
			System.Drawing.Size strSize = System.Windows.Forms.TextRenderer.MeasureText(graph, lineText, symbolFont);
			int strIntSize = strSize.Width;
			if (graph != null)
			{
				while (strIntSize < bound.Width)
				{
					lineText = lineText + lineText;
					strSize = System.Windows.Forms.TextRenderer.MeasureText(graph, lineText, symbolFont);
					strIntSize = strSize.Width;
				}
			
				if (drawnIt)
				{
					graph.DrawString(lineText, symbolFont, System.Drawing.Brushes.Black, new System.Drawing.RectangleF(bound.Left, hei, bound.Width, 20), format);						
				}
			}
			// The rule's height is always added, including when graph is null and the rule is
			// neither grown nor drawn.
			hei += System.Windows.Forms.TextRenderer.MeasureText(graph, lineText, symbolFont).Height;
			
			// Callers can pass drawnIt false to get the header height alone and reserve that space
			// on a page.
			return hei - bound.Top;
		}
		#endregion		
	}
}
