/*
 * Lays out one block of a printed report onto a Graphics page, and carries on across pages. A
 * block can be plain or tab-formatted text, text with a side image, a picture, or tables built
 * from a scan result's codewords, ECC words and human-readable characters. The constructor copies
 * the list that the content type needs out of the ResultNode, and DrawIt then dispatches to one
 * draw routine per type. Each routine moves the caller's yPos down by ref and returns false when
 * the rest does not fit above areaToprint.Bottom. Progress is kept in _textReader or _indexInList
 * so the next call resumes, and drawIt false runs the layout without painting.
 */
using Ixberel.IO.Localization;
using System;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using Verifier.SymbolResult;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace Verifier.Controls
{
	
	/// <summary>
	/// Holds one content block and its paging state; a caller keeps calling DrawIt on the same
	/// instance, one page at a time, until it returns true.
	/// </summary>
	public class PrintContentComponent
	{
		private PrintContentType _typeOfContent;
		private string _textToBeDrawn;
		/// <summary>
		/// Keeps the read position in _textToBeDrawn between page calls; DrawTextOnGraphics
		/// disposes it and sets it to null once the text is used up, and rebuilds it from the full
		/// text if it is null at the next call.
		/// </summary>
		private StringReader _textReader = null;
		private Image _imageToBeDrawn;
		private string _labelText;
		private int _linesOfTxtHeader;
		private int _contentHeight;
		private int _contentWidth;
		private int _textFontHeight;
		/// <summary>
		/// Mirrors the result of the last draw routine that ran.
		/// </summary>
		private bool _isPrintFinished;
		private ResultNode _scanResult;
		/// <summary>
		/// Both fonts are static, so every instance shares them, and only the parameterized
		/// constructor assigns them; an instance built with the parameterless constructor draws
		/// with whatever the most recent parameterized construction set.
		/// </summary>
		private static Font _defaultFont;
		private static Font _normalFont;
		/// <summary>
		/// Next entry to draw in whichever table list the content type uses; it survives between
		/// page calls so a table resumes where the previous page stopped.
		/// </summary>
		private int _indexInList;
		/// <summary>
		/// The constructor fills only the list that matches the content type; the others stay
		/// empty, which their draw routines treat as nothing to print.
		/// </summary>
		private List<DecodedCodeWord> _allCodeWords;
		private List<string> _eccWordList;
		private List<HumanReadable> _decoderResults;
		private List<HumanReadable> _allHRResults;
		
		#region Property
		public PrintContentType TypeOfContent
		{
			get { return _typeOfContent; }
			set { _typeOfContent = value; }
		}

		/// <summary>
		/// The setter replaces the string only; _textReader keeps reading the text it was created
		/// from until that is used up and set to null.
		/// </summary>
		public string TextToBeDrawn
		{
			get
			{ return _textToBeDrawn; }
			set { _textToBeDrawn = value; }
		}

		public StringReader TextReader
		{
			get { return _textReader; }
		}

		public string LabelText
		{
			get { return _labelText; }
			set { _labelText = value; }
		}

		public Image ImageToBeDrawn
		{
			get { return _imageToBeDrawn; }
			set { _imageToBeDrawn = value; }
		}

		/// <summary>
		/// Read only by DrawTextWithHeaderOnGraphics: that block starts on this page only if this
		/// many default-font lines fit below yPos.
		/// </summary>
		public int LinesOfTxtHeader
		{
			get { return _linesOfTxtHeader; }
			set { _linesOfTxtHeader = value; }
		}

		public int ContentHeight
		{
			get { return _contentHeight; }
			set { _contentHeight = value; }
		}

		public int ContentWidth
		{
			get { return _contentWidth; }
			set { _contentWidth = value; }
		}

		public int TextFontHeight
		{
			get { return _textFontHeight; }
			set { _textFontHeight = value; }
		}

		/// <summary>
		/// Setting it moves the starting entry of the next table draw; zero restarts from the first
		/// entry.
		/// </summary>
		public int IndexInList
		{
			get { return _indexInList; }
			set { _indexInList = value; }
		}

		public ResultNode ScanResult
		{
			get { return _scanResult; }
			set { _scanResult = value; }
		}

		/// <summary>
		/// Every draw routine overwrites it with its own result.
		/// </summary>
		public bool IsPrintingFinished
		{
			get { return _isPrintFinished; }
			set { _isPrintFinished = value; }
		}
		#endregion

		/// <summary>
		/// One default StringFormat, reused for every point-origin DrawString call in this class.
		/// </summary>
		private StringFormat normalStringFormat = new StringFormat();

		#region Constructor
		/// <summary>
		/// Builds an empty Text block, which DrawTextOnGraphics reports as finished at once; the
		/// static fonts are left untouched.
		/// </summary>
		public PrintContentComponent()
		{
			_typeOfContent = PrintContentType.Text;
			_textToBeDrawn = "";
			_textReader = new StringReader(_textToBeDrawn);
			_imageToBeDrawn = null;
			_isPrintFinished = false;
		}

		/// <summary>
		/// Sets the static fonts, then fills the one list the type needs, each inside its own try.
		/// Any exception is swallowed, such as a null rsltnode for the decoder or detail types, and
		/// leaves that list empty or partly filled. An empty list makes the matching draw routine
		/// finish at once without drawing.
		/// </summary>
		public PrintContentComponent(PrintContentType type, string text, Image image, string imagelabel,  ResultNode rsltnode)
		{
			_typeOfContent = type;
			_textToBeDrawn = text;
			_textReader = new StringReader(text);
			_imageToBeDrawn = image;
			_labelText = imagelabel;
			_scanResult = rsltnode;
			_isPrintFinished = false;
			_indexInList = 0;
			_defaultFont = new Font("Arial", 10);
			_normalFont = new Font("Arial", 8);


			try
			{
				// Codewords are copied in order. The flag test below stops the copy at the first
				// word with that bit when MeasureType is one of the two listed values, so that
				// word and every word after it stay out of the table.
				_allCodeWords = new List<DecodedCodeWord>();
				//定义需要打印的成员
				if ((_typeOfContent == PrintContentType.SelfDrawCodeTable)
                    && _scanResult != null
					&& (_scanResult.CodeWords != null)
					&& (_scanResult.CodeWords.AllWords != null))			{
					for (int i = 0; i < _scanResult.CodeWords.AllWords.Count; i++) 					{
						//Little Hack for Aztec code and micro qr code
						if ((((int)_scanResult.CodeWords.MeasureType == 0x100) || ((int)_scanResult.CodeWords.MeasureType == 0x200))
							&& ((long)_scanResult.CodeWords.AllWords[i].Flag & 0x800000) != 0) 						{
							break;
						}
						_allCodeWords.Add(_scanResult.CodeWords.AllWords[i]);
					}
				}
			}
			catch
			{
			}


			try
			{
				_eccWordList = new List<string>();
				if (_typeOfContent == PrintContentType.SelfDrawECCCodeWord)
				{
					// A result that is not a Scan2DResult leaves the ECC list empty.
					Scan2DResult r = _scanResult as Scan2DResult;
					if (r != null)
					{
						for (int i = 0; i < r.EccWordList.Count; i++)
						{
							_eccWordList.Add(r.EccWordList[i]);
						}
					}
				}
			}
			catch
			{
			}

			try
			{
				_decoderResults = new List<HumanReadable>();
				if (_typeOfContent == PrintContentType.SelfDrawDecoderResult)
				{
					// A word with the 0x10000 bit set is kept without further tests. Otherwise it
					// needs 0x200000 when the decoder is not separate, or 0x20 when it is. It is
					// still dropped if 0x800000 is set, or if both 0x1000 and 0x400000 are set.
					// Example: flag 0x200020 with IsDecoderSeparate false passes the first test
					// and neither drop test, so it is kept.
					for (int i = 0; i < _scanResult.HumanReadWords.AllWords.Count; i++)
					{
						//Exclude Non-Selected HRC
						if (((long)_scanResult.HumanReadWords.AllWords[i].Flag & 0x10000) == 0) //Not Active
						{
							if (!_scanResult.HumanReadWords.IsDecoderSeparate)
							{
								if (((long)_scanResult.HumanReadWords.AllWords[i].Flag & 0x200000) == 0) //Not Decoder
								{
									continue;
								}
							}
							else
							{
								if (((long)_scanResult.HumanReadWords.AllWords[i].Flag & 0x20) == 0) //Not Selected
								{
									continue;
								}
							}
							if ((((long)_scanResult.HumanReadWords.AllWords[i].Flag & 0x800000) != 0) //DigitBin
								|| ((((long)_scanResult.HumanReadWords.AllWords[i].Flag & 0x1000) != 0) && (((long)_scanResult.HumanReadWords.AllWords[i].Flag & 0x400000) != 0)))
							{
								continue;
							}
						}
						_decoderResults.Add(_scanResult.HumanReadWords.AllWords[i]);
					}
				}
			}
			catch
			{
			}

			try
			{
				_allHRResults = new List<HumanReadable>();
				if (_typeOfContent == PrintContentType.SelfDrawHRDetailed)
				{
					// The detailed view copies every human-readable word, with no filtering.
					for (int i = 0; i < _scanResult.HumanReadWords.AllWords.Count; i++)
					{
						_allHRResults.Add(_scanResult.HumanReadWords.AllWords[i]);
					}
				}

			}
			catch
			{
			}
		}

		#endregion

		#region Get the Lines Of Text
		/// <summary>
		/// Get the Lines Of Text
		/// </summary>
		/// <param name="tableString"></param>
		/// <returns></returns>
		public static int GetCountOfLines(string tableString)
		{
			// Counts the lines and adds one; null or empty text gives 0. Example: "a\nb" reads two
			// lines and returns 3. Callers multiply the result by the default font height to
			// reserve room for a block.
			int cnt = 0;
			if (!string.IsNullOrEmpty(tableString))
			{
				StringReader p_Reader = new StringReader(tableString);
				while (p_Reader.ReadLine() != null)
				{
					cnt++;
				}
				p_Reader.Dispose();
				p_Reader = null;
				//有可能还要加空白行
				cnt++;
			}
			return cnt;
		}
		#endregion

		#region DrawIt on Graphics
		/// <summary>
		/// /DrawIt on Graphics
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="areaToprint"></param>
		/// <param name="yPos"></param>
		/// <param name="drawIt"></param>
		public bool DrawIt(Graphics graphics, Rectangle areaToprint, ref float yPos, float docHeaderHeight, bool drawIt)
		{
			// Each branch returns the chosen routine's result. A type with no branch is marked
			// finished and draws nothing, so a caller looping until true moves past it.
			bool result = false;
			if (_typeOfContent == PrintContentType.Text)
			{
				return DrawTextOnGraphics(graphics, areaToprint, ref yPos, drawIt, docHeaderHeight);				
			}
			else if (_typeOfContent == PrintContentType.TextBlock)
			{
				return DrawTextBlockOnGraphics(graphics, areaToprint, ref yPos, drawIt, docHeaderHeight);				
			}
			else if (_typeOfContent == PrintContentType.TextWithHeader)
			{
				return DrawTextWithHeaderOnGraphics(graphics, areaToprint, ref yPos, drawIt, docHeaderHeight);
			}
			else if (_typeOfContent == PrintContentType.TextBlockWithImage)
			{
				return DrawTextBlockWithImageOnGraphics(graphics, areaToprint, ref yPos, drawIt, docHeaderHeight);
			}
			else if (_typeOfContent == PrintContentType.Image)
			{
				return DrawImageOnGraphics(graphics, areaToprint, ref yPos, drawIt, docHeaderHeight);
			}
			else if (_typeOfContent == PrintContentType.ImageCanBeDrawnSmaller)
			{
				return DrawImageCanbeSamllerOnGraphics(graphics, areaToprint, ref yPos, drawIt, docHeaderHeight);
			}
			else if (_typeOfContent == PrintContentType.SelfDrawCodeTable)
			{
				return DrawCodewordTableOnGraphics(graphics, areaToprint, ref yPos, drawIt, docHeaderHeight);
			}
			else if (_typeOfContent == PrintContentType.SelfDrawDecoderResult)
			{
				return DrawDecoderResultOnGraphics(graphics, areaToprint, ref yPos, drawIt, docHeaderHeight);
			}
			else if (_typeOfContent == PrintContentType.SelfDrawHRDetailed)
			{
				return DrawHRDetailedOnGraphics(graphics, areaToprint, ref yPos, drawIt, docHeaderHeight);
			}
			else if (_typeOfContent == PrintContentType.SelfDrawECCCodeWord)
			{
				return DrawECCWordOnGraphics(graphics, areaToprint, ref yPos, drawIt, docHeaderHeight);
			}
			else
			{
				_isPrintFinished = true;
				result = true;
			}
			return result;
		}

		#region Draw Text
		/// <summary>
		/// Draw Text On Graphics
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="areaToprint"></param>
		/// <param name="yPos"></param>
		/// <param name="drawIt"></param>
		/// <returns></returns>
		private bool DrawTextOnGraphics(Graphics graphics, Rectangle areaToprint, ref float yPos, bool drawIt, float docHeaderHeight)
		{
			string[] sTemp;
			// Starting needs one and a half default-font lines; e.g. a 16-unit font needs 24 units
			// free below yPos, or nothing is read and false is returned.
			int v_fTemHeight = (int)(_defaultFont.Height * 1.5f);
			if (!string.IsNullOrEmpty(_textToBeDrawn))
			{
				//行已满则返回、
				if (yPos + v_fTemHeight > areaToprint.Bottom)
				{
					_isPrintFinished = false;
					return false;
				}

				// A null reader means an earlier call, a measuring pass included, used up the
				// text, so the text restarts from its first line.
				if (_textReader == null)
				{
					_textReader = new StringReader(_textToBeDrawn);
				}
				
				string m_strOneLine = "";
				float xPos = areaToprint.Left;
				// fittedBottom follows yPos truncated to an int and is the top given to each item;
				// both advance by the height reported for the line's last item.
				int fittedBottom = (int)(yPos);
				int usingfontHeight = _defaultFont.Height;
				while ((m_strOneLine = _textReader.ReadLine()) != null)
				{
					// Each tab-separated field is drawn as its own item, which moves xPos right by
					// that field's share of the width; 50 is the width percentage the formatter
					// starts from.
					sTemp = m_strOneLine.Split('\t');
					if (sTemp.Length > 0)
					{
						for (int i = 0; i < sTemp.Length; i++)
						{
							DrawOneLineStringItem(graphics, _defaultFont, drawIt, areaToprint, ref xPos, fittedBottom, sTemp[i], 50, ref usingfontHeight);
						}
						xPos = areaToprint.Left;
						// usingfontHeight is the height of the last field's font, so a line ending
						// in a larger font moves down further.
						yPos = yPos + usingfontHeight;
						fittedBottom = fittedBottom + usingfontHeight;

						//行已满则返回
						if (fittedBottom >= areaToprint.Bottom && _textReader.Peek() != -1)
						{
							_isPrintFinished = false;
							return false;
						}
					}
				}
			}
			// Reached when all the text was read or there was none; the reader is released so a
			// later call would start over.
			_isPrintFinished = true;
			if (_textReader != null)
			{
				_textReader.Dispose();
				_textReader = null;
			}
			return true;
		}
		#endregion

		#region Draw TextBlock
		/// <summary>
		/// Draw TextBlock On Graphics
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="areaToprint"></param>
		/// <param name="yPos"></param>
		/// <param name="drawIt"></param>
		/// <returns></returns>
		private bool DrawTextBlockOnGraphics(Graphics graphics, Rectangle areaToprint, ref float yPos, bool drawIt, float docHeaderHeight)
		{
			if (!string.IsNullOrEmpty(_textToBeDrawn))
			{
				// Example: three text lines give a count of 4 and, with a 16-unit font, 64 units
				// of required height.
				int count = GetCountOfLines(_textToBeDrawn);
				int topCount = count * _defaultFont.Height;
				//行已满则返回
				if (yPos + topCount > areaToprint.Bottom && topCount <= areaToprint.Height - docHeaderHeight)
				{
					_isPrintFinished = false;
					return false;
				}
				return DrawTextOnGraphics(graphics, areaToprint, ref yPos, drawIt, docHeaderHeight);
			}
			else
			{
				_isPrintFinished = true;
				return true;
			}
		}
		#endregion

		#region Draw TestWith Header
		/// <summary>
		/// Draw Test With Header
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="areaToprint"></param>
		/// <param name="yPos"></param>
		/// <param name="drawIt"></param>
		/// <returns></returns>
		private bool DrawTextWithHeaderOnGraphics(Graphics graphics, Rectangle areaToprint, ref float yPos, bool drawIt, float docHeaderHeight)
		{
			if (!string.IsNullOrEmpty(_textToBeDrawn))
			{
				//行已满则返回
				if (yPos + _defaultFont.Height * _linesOfTxtHeader > areaToprint.Bottom)
				{
					_isPrintFinished = false;
					return false;
				}
				return DrawTextOnGraphics(graphics, areaToprint, ref yPos, drawIt, docHeaderHeight);
			}
			else
			{
				_isPrintFinished = true;
				return true;
			}
		}
		#endregion

		#region Draw Text block With Image
		/// <summary>
		/// Draw Text Block With Image On Graphics
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="areaToprint"></param>
		/// <param name="yPos"></param>
		/// <param name="drawIt"></param>
		/// <returns></returns>
		private bool DrawTextBlockWithImageOnGraphics(Graphics graphics, Rectangle areaToprint, ref float yPos, bool drawIt, float docHeaderHeight)
		{
			// The starting yPos is kept so the final advance can be the larger of the text extent
			// and the image-plus-arrow extent.
			float yPosValue = yPos;
			if (!string.IsNullOrEmpty(_textToBeDrawn))
			{
				float newImagewidth = 0;
				float newImageheight = 0;
				try
				{
					// Pixels times 100 divided by DPI gives the size in hundredths of an inch;
					// e.g. 300 pixels at 96 DPI is 312.5. The width is then clamped to 50..450 and
					// the height is recomputed from the pixel aspect ratio.
					newImagewidth = ((_imageToBeDrawn.Width * 100) / _imageToBeDrawn.HorizontalResolution);
					newImageheight = ((_imageToBeDrawn.Height * 100) / _imageToBeDrawn.VerticalResolution);
					if (newImagewidth < 50f)
					{
						newImagewidth = 50f;
					}
					if (newImagewidth > 450f)
					{
						newImagewidth = 450f;
					}
					newImageheight = newImagewidth * ((float)_imageToBeDrawn.Height / (float)_imageToBeDrawn.Width);
				}
				catch
				{
					newImagewidth = 0f;
				}
				int count = GetCountOfLines(_textToBeDrawn);
				int topCount = count * _defaultFont.Height;
				//行已满则返回
				if (yPos + topCount > areaToprint.Bottom)
				{
					_isPrintFinished = false;
					return false;
				}
				float drawLen=0;
				if (_imageToBeDrawn != null)
				{
					// The image box is the right 30% of the width, and its height is the text
					// height less two lines. Drawing starts 70% across and two lines below yPos.
					// Example: a width of 700 and 10 counted lines of 16 give a 210 by 128 box.
					float tempwidth = areaToprint.Width * 0.3f; //图占30%
					float tempheihgt = topCount - 2 * _defaultFont.Height;

					float pageScale = newImagewidth / tempwidth;
					float pageScaleHeight = newImageheight / tempheihgt;
					float pageHeightWidthRetion = newImageheight / newImagewidth;
					// The larger of the two overflow ratios picks the limiting side. In the
					// example, a 312.5 square image gives ratios 1.49 and 2.44, so it is cut to
					// 128 by 128. An image already inside the box keeps its size.
					if (pageScale > pageScaleHeight) //则按Width排版
					{
						if (newImagewidth > tempwidth)
						{
							newImagewidth = tempwidth;
							newImageheight = tempwidth * pageHeightWidthRetion;
						}
					}
					else
					{
						if (newImageheight > tempheihgt)
						{
							newImageheight = tempheihgt;
							newImagewidth = tempheihgt / pageHeightWidthRetion;
						}
					}
					float drawx = areaToprint.Width * 0.7f + areaToprint.Left;

					if (graphics != null)
					{
						// A quarter of the spare width and height offsets the image inside its
						// box; e.g. (210 - 128) / 4 = 20.5. Negative slack is clamped to 0.
						float xofsetglob = (tempwidth - newImagewidth) / 4;
						if (xofsetglob < 0)
						{
							xofsetglob = 0;
						}
						float yofsetglob = (tempheihgt - newImageheight) / 4;
						if (yofsetglob < 0)
						{
							yofsetglob = 0;
						}
						if (drawIt)
						{
							graphics.DrawImage(_imageToBeDrawn, drawx + xofsetglob, yPos + 2 * _defaultFont.Height + yofsetglob, newImagewidth, newImageheight);
						}
						if (_scanResult != null)
						{
							// A center with X or Y equal to 0 counts as no center, and no arrows
							// are drawn.
							if ((_scanResult.SymbolCenterPoint.X != 0) && (_scanResult.SymbolCenterPoint.Y != 0))
							{
								Pen myPen = new Pen(Color.FromArgb(255, 0, 0, 255), 5);
								myPen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
								// The ratio of the image's pixel height to its printed height.
								// Dividing the symbol center by it maps the center into printed
								// units. Example: 640 pixels printed 128 high gives 5, so a center
								// Y of 320 lands 64 below the image top.
								float ScaleFromScanToPrint = (float)_imageToBeDrawn.Height / (float)newImageheight;

								float ArrowLineLen = (float)_defaultFont.Height;

								if (ScaleFromScanToPrint != 0)
								{

									double symCentery = (float)(_scanResult.SymbolCenterPoint.Y / ScaleFromScanToPrint);
									double symCenterX = (float)(_scanResult.SymbolCenterPoint.X / ScaleFromScanToPrint);
									float linebasex = drawx + xofsetglob;
									float lineBasey = yPos + 2 * _defaultFont.Height + yofsetglob;
									if (drawIt)
									{
										// Each arrow is one default-font line long. One starts at
										// the right edge at the center's height, the other at the
										// bottom edge under the center. The start cap puts each
										// arrow head against the image.
										graphics.DrawLine(myPen, linebasex + newImagewidth, lineBasey + (float)symCentery, linebasex + newImagewidth + ArrowLineLen, lineBasey + (float)symCentery);
										graphics.DrawLine(myPen, linebasex + (float)symCenterX, lineBasey + newImageheight, linebasex + (float)symCenterX, lineBasey + (float)newImageheight + ArrowLineLen);
									}
									// Extent from yPos to the tip of the lower arrow. It is set
									// only when a center exists; otherwise it stays 0 and the text
									// alone decides the advance.
									drawLen = lineBasey + newImageheight + ArrowLineLen - yPos;
								}
							}
						}
					}
				}
				// The text starts at the same yPos as the image, so the two sit side by side; yPos
				// is then set to the taller of the two extents.
				_isPrintFinished = DrawTextOnGraphics(graphics, areaToprint, ref yPos, drawIt, docHeaderHeight);
				float factlen = yPos - yPosValue;
				factlen = Math.Max(factlen, drawLen);
				yPos = yPosValue + factlen;
				return _isPrintFinished;
			}
			else
			{
				_isPrintFinished = true;
				return true;
			}
		}
		#endregion

		#region Draw Image
		/// <summary>
		/// Draw Image On graphics
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="areaToprint"></param>
		/// <param name="yPos"></param>
		/// <param name="drawIt"></param>
		/// <returns></returns>
		private bool DrawImageOnGraphics(Graphics graphics, Rectangle areaToprint, ref float yPos, bool drawIt, float docHeaderHeight)
		{
			if (_imageToBeDrawn != null)
			{
				bool hasTheCenter = false;
				float TheScale = 0;
				float dticklen = 1.5f * _defaultFont.Height;
		
				PointF symCenter = new PointF(0,0);
				try
				{
					// Arrows are added only when the label contains the localized bar code picture
					// caption. Any exception here, such as a null label, result or scan image,
					// just leaves hasTheCenter false.
					string headerword = Localizator.Translate("SymbolResult.Text.BarCodePicture", "Bar code picture");
					if (_labelText.Contains(headerword))//Bar code
					{
						symCenter = _scanResult.SymbolCenterPoint;
						if ((symCenter.X != 0) && (symCenter.Y != 0))
						{
							hasTheCenter = true;
							Bitmap tempimage = _scanResult.ScanImage;
							// TheScale maps scan-image pixels to the drawn image, using the
							// smaller of the width and height ratios. Example: a 320x240 drawn
							// image of a 640x480 scan gives 0.5.
							float scale1 = (float)_imageToBeDrawn.Width / (float)tempimage.Width;
							float scale2 = (float)_imageToBeDrawn.Height / (float)tempimage.Height;
							TheScale = Math.Min( scale1, scale2);
						}
					}
				}
				catch
				{
				}
				// Label line, a 1.5 line gap and the full image must all fit, or the image moves
				// whole to the next page. An image taller than the page is never split; it is drawn
				// where it stands.
				float imageHeight = _imageToBeDrawn.Height + 2.5f * _defaultFont.Height;
				//行已满则返回
				if (yPos + imageHeight > areaToprint.Bottom && imageHeight <= areaToprint.Height - docHeaderHeight)
				{
					_isPrintFinished = false;
					return false;
				}
				// The drawn layout matches the reserved height: one line of gap, the bold label,
				// 1.5 lines, then the image at its pixel size in page units. Example: a 200-high
				// image with a 16-unit font takes 240.
				yPos = yPos + _defaultFont.Height;
				if ((!string.IsNullOrEmpty(_labelText)) && (graphics != null))
				{
					if (drawIt)
					{
						graphics.DrawString(_labelText, new Font(_defaultFont, FontStyle.Bold), Brushes.Black, areaToprint.Left, yPos, normalStringFormat);
					}
				}
				yPos = yPos + 1.5f * _defaultFont.Height;
				if (graphics != null)
				{
					if (drawIt)
					{
						graphics.DrawImage(_imageToBeDrawn, areaToprint.Left, (int)yPos, _imageToBeDrawn.Width, _imageToBeDrawn.Height);
					}
				}
				if (hasTheCenter && (graphics != null))
				{
					if (drawIt)
					{
						Pen myPen = new Pen(Color.FromArgb(255, 0, 0, 255), 5);
						myPen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;

						if (TheScale != 0)
						{
							// The scaled center Y sets where the arrow at the right edge sits, and
							// the scaled center X sets where the arrow under the bottom edge sits;
							// both arrows are 1.5 lines long.
							float scaledlocx = symCenter.Y * TheScale;
							float scaledlocy = symCenter.X * TheScale;

							float linebasex = (float)areaToprint.Left;
							float lineBasey = (float)yPos;
							graphics.DrawLine(myPen, linebasex + _imageToBeDrawn.Width, lineBasey + scaledlocx, linebasex + _imageToBeDrawn.Width + dticklen, lineBasey + scaledlocx);
							graphics.DrawLine(myPen, linebasex + scaledlocy, lineBasey + (float)(_imageToBeDrawn.Height), linebasex + scaledlocy, lineBasey + (float)(_imageToBeDrawn.Height) + dticklen);
						}
					}
				}
				// Moves past the image, so yPos ends 2.5 lines plus the image height below where
				// this routine started.
				yPos = yPos + _imageToBeDrawn.Height;
			}
			// A null image counts as done without moving yPos.
			_isPrintFinished = true;
			return true;
		}
		#endregion

		#region Draw Image Can be Samller
		/// <summary>
		/// Draw Image Can be Samller On graphics
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="areaToprint"></param>
		/// <param name="yPos"></param>
		/// <param name="drawIt"></param>
		/// <returns></returns>
		private bool DrawImageCanbeSamllerOnGraphics(Graphics graphics, Rectangle areaToprint, ref float yPos, bool drawIt, float docHeaderHeight)
		{
			if (_imageToBeDrawn != null)
			{
				Bitmap initialimage = null;
				// The fitting box is the page height less the document header and the 2.5 lines
				// DrawImageOnGraphics adds, and the page width less 10. A scaled image then passes
				// that routine's fit check on an empty page.
				float v_fTemHeight = 2.5f * _defaultFont.Height;
				int pageheight = (int)(areaToprint.Height - docHeaderHeight - v_fTemHeight);
				int pagewidth = areaToprint.Width - 10;
				float imageheight = _imageToBeDrawn.Height;
				float imagewidth = _imageToBeDrawn.Width;
				float picRatio = imagewidth / imageheight;
				float pageRatio = (float)pagewidth / (float)pageheight;
				
				// Comparing aspect ratios picks the limiting side. Example: a 1400x900 image in a
				// 700x900 box has 1.56 against 0.78, so it is scaled to 700 wide and 450 high. An
				// image already inside the box is left as it is.
				if (picRatio > pageRatio) //则按Width排版
				{
					if (imagewidth > pagewidth)
					{
						imagewidth = pagewidth;
						imageheight = imagewidth / picRatio;
						// The resized image replaces _imageToBeDrawn, so later calls, including
						// the retry after a page break, reuse the smaller copy and do not resize
						// again.
						initialimage = new Bitmap(_imageToBeDrawn);
						_imageToBeDrawn = Functions.ResizeImage(initialimage, imagewidth, imageheight);
					}
				}
				else
				{
					if (imageheight > pageheight)
					{
						imageheight = pageheight;
						imagewidth = imageheight * picRatio;
						initialimage = new Bitmap(_imageToBeDrawn);
						_imageToBeDrawn = Functions.ResizeImage(initialimage, imagewidth, imageheight);
					}
				}
				// Only the temporary copy made for resizing is disposed here.
				if (initialimage != null)
				{
					initialimage.Dispose();
				}
				return DrawImageOnGraphics(graphics, areaToprint, ref yPos, drawIt, docHeaderHeight);
			}
			else
			{
				_isPrintFinished = true;
				return true;
			}
		}
		#endregion

		#region Draw CodewordTable
		/// <summary>
		/// DrawCodewordTable
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="areaToprint"></param>
		/// <param name="yPos"></param>
		/// <param name="drawIt"></param>
		/// <returns></returns>
		private bool DrawCodewordTableOnGraphics(Graphics graphics, Rectangle areaToprint, ref float yPos, bool drawIt, float docHeaderHeight)
		{
			// An empty codeword list finishes at once; this includes a type mismatch or a failed
			// copy in the constructor.
			bool isPrintable = false;
			if (_allCodeWords == null)
			{
				isPrintable = true;
			}

			else if (_allCodeWords.Count == 0)
			{
				// not a codetype symbol
				isPrintable = true;
			}

			if (isPrintable)
			{
				_isPrintFinished = true;
				return true;

			}

			//绘图
			string v_strHeaderWord = "";
			// A row here is six units taller than the normal font. Each cell is two rows tall, a
			// value box over a character box, and successive rows of cells sit 2.5 row heights
			// apart.
			int v_nFontHeight = _normalFont.Height + 6;
			Font v_FontForCodeText = new Font(_normalFont.FontFamily, 8, FontStyle.Regular);
			Font normalfont = new Font(_normalFont, FontStyle.Bold);
			Font drawFont = v_FontForCodeText;
			string drawString;
			float fontLenWorldNum = 0;
			float drawLen = 0;
			float x_curPos = areaToprint.Left;
			float contentfromx;
			float ContentLen = 0;
			RectangleF rectDraw;
			rectDraw = new RectangleF();
			RectangleF textRect;
			textRect = new RectangleF();
			Brush drawBrush = Brushes.Black;
			Pen drawPen = new Pen(Color.Black);

			// Five row heights must be free before the table starts on this page; otherwise the
			// whole table moves to the next page.
			if ((areaToprint.Bottom - yPos) < 5 * v_nFontHeight)
			{
				_isPrintFinished = false;
				return false;
			}

			//打印标题
			yPos = yPos + v_nFontHeight;
			// The title is preceded by one row of space and takes one row. It is drawn on each
			// call, including calls that resume the table on a later page.
			if (drawIt)
			{
				v_strHeaderWord = Localizator.Translate("SymbolResult.Text.CodeWordTable", "Table of Codewords") + ":";
				graphics.DrawString(v_strHeaderWord, normalfont, Brushes.Black, areaToprint.Left, yPos, normalStringFormat);
			}
			yPos = yPos + v_nFontHeight;//本行结束
			// _indexInList is incremented alongside i, so the two stay equal. A page break
			// therefore returns with _indexInList at the first undrawn codeword.
			for (int i = _indexInList; i < _allCodeWords.Count; i++)
			{
				// A negative ValInt leaves the value box blank.
				if (_allCodeWords[_indexInList].ValInt < 0)
				{
					drawString = ""; //假如没有翻译出来，则应显示为空白格
				}
				else
				{
					drawString = _allCodeWords[_indexInList].Val.ToString();
				}

				// The cell width is the wider of the value text and the codeword's human-readable
				// text, plus 5; e.g. 18 and 30 give 35.
				fontLenWorldNum = SymbologyAndContent.GetHumanReadableWordsItemLenFromCodeWord(_scanResult.HumanReadWords, _allCodeWords[_indexInList].Index, normalfont, false);
				//显示对应的HRC
				List<HumanReadable> hrwlist = SymbologyAndContent.GetHumanReadableWordsFromCodeWord(_scanResult.HumanReadWords, _allCodeWords[_indexInList].Index);
				drawLen = Math.Max(TextRenderer.MeasureText(graphics, drawString, _normalFont).Width, fontLenWorldNum) + 5;
				// A cell wraps when its right end would pass areaToprint.Width minus 5. Wrapping
				// needs three rows plus 5 still free; otherwise the call returns false and the
				// next call resumes at this codeword.
				if ((x_curPos + drawLen) > (areaToprint.Width - 5))
				{
					if ((areaToprint.Bottom - yPos) < 3 * v_nFontHeight + 5)
					{
						_isPrintFinished = false;
						return false;
					}
					//本行结束
					yPos = yPos + (float)(v_nFontHeight * 2.5);
					x_curPos = areaToprint.Left;
				}
				rectDraw.X = textRect.X = x_curPos;
				rectDraw.Width = textRect.Width = drawLen;
				rectDraw.Y = yPos;
				textRect.Y = yPos + v_nFontHeight;
				rectDraw.Height = textRect.Height = v_nFontHeight;

				if (drawIt)
				{
					graphics.DrawRectangle(drawPen, rectDraw.X, rectDraw.Y, rectDraw.Width, rectDraw.Height);
				}
				drawFont = v_FontForCodeText;
				drawBrush = Brushes.Black;
				SymbologyAndContent.SetFontTypeAndColorFormCodeWord(_allCodeWords[_indexInList], ref drawFont, ref drawBrush);
				// These offsets centre the value in its box. The vertical one measures a fixed
				// sample string, so every box uses the same vertical offset.
				contentfromx = (rectDraw.Width - TextRenderer.MeasureText(graphics, drawString, _normalFont).Width) / 2; //Half
				float contentfromy = (rectDraw.Height - TextRenderer.MeasureText(graphics, "Test", _normalFont).Height) / 2; //Half
				if (drawIt)
				{
					graphics.DrawString(drawString, drawFont, drawBrush, rectDraw.X + contentfromx, rectDraw.Y + contentfromy, normalStringFormat);
					graphics.DrawRectangle(drawPen, textRect.X, textRect.Y, textRect.Width, textRect.Height);
				}
				// The human-readable words are centred as one run in the lower box; each word
				// moves ContentLen right by its own measured width.
				contentfromx = (textRect.Width - fontLenWorldNum) / 2;
				//draw HRC
				if (hrwlist.Count > 0)
				{
					ContentLen = textRect.X + (int)(contentfromx);
					for (int m = 0; m < hrwlist.Count; m++)
					{
						drawFont = v_FontForCodeText;
						drawBrush = Brushes.Black;
						SymbologyAndContent.SetFontTypeAndColorFormHRWord(hrwlist[m], ref drawFont, ref drawBrush);
						drawString = hrwlist[m].Val;
						// A single-space word with the 0x200000 flag bit is shown as [SP]. Every
						// word gets a trailing space before it is measured.
						if (drawString.CompareTo(" ")==0)
						{
							if (((long)hrwlist[m].Flag & 0x200000)!=0)
							{
								drawString = "[SP]"; //draw space as space char
							}
						}
						drawString += " ";
						fontLenWorldNum = TextRenderer.MeasureText(graphics, drawString, drawFont).Width;
						textRect.X = ContentLen;
						textRect.Width = fontLenWorldNum;
						if (drawIt)
						{
							graphics.DrawString(drawString, drawFont, drawBrush, textRect.X, textRect.Y + contentfromy, normalStringFormat);
						}
						ContentLen += fontLenWorldNum;
					}
				}
				// 算好本codeword所占的空间
				x_curPos += (drawLen);
				_indexInList++;
			}
			// When every cell is drawn, yPos moves below the last row of cells.
			if (_indexInList == _allCodeWords.Count)
			{
				yPos = yPos + (float)(2.5 * v_nFontHeight);
				_isPrintFinished = true;
				return true;
			}
			_isPrintFinished = true;
			return true;
		}
		#endregion


		#region Draw Ecc
		/// <summary>
		/// Draw ECC Codewords
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="areaToprint"></param>
		/// <param name="yPos"></param>
		/// <param name="drawIt"></param>
		/// <returns></returns>
		private bool DrawECCWordOnGraphics(Graphics graphics, Rectangle areaToprint, ref float yPos, bool drawIt, float docHeaderHeight)
		{
			bool isPrintting = false;
			if (_eccWordList == null)
			{
				isPrintting = true;
			}

			else if (_eccWordList.Count == 0)
			{
				// not a codetype symbol
				isPrintting = true;
			}

			if (isPrintting)
			{
				_isPrintFinished = true;
				return true;

			}

			//绘图
			string v_strHeaderWord = "";
			// ECC words use the plain normal-font height as line height and get no cell boxes.
			int v_nFontHeight = _normalFont.Height;
			Font v_FontForCodeText = new Font(_normalFont.FontFamily, 8, FontStyle.Regular);
			Font normalfont = new Font(_normalFont, FontStyle.Bold);

			float drawLen = 0;
			float x_curPos = areaToprint.Left;

			// Two lines must be free to start, and a wrap needs three lines plus 5.
			if ((areaToprint.Bottom - yPos) < 2 * v_nFontHeight)
			{
				_isPrintFinished = false;
				return false;
			}

			//打印标题
			if (drawIt)
			{
				v_strHeaderWord = "ECC " + Localizator.Translate("SymbolResult.Text.MatrixCodeWords", "Codewords") + ":";
				graphics.DrawString(v_strHeaderWord, normalfont, Brushes.Black, x_curPos, yPos, normalStringFormat);
			}
			yPos = yPos + v_nFontHeight;//本行结束
			// Each ECC string is drawn in blue, and x advances by its measured width with no
			// spacing added.
			for (int i = _indexInList; i < _eccWordList.Count; i++)
			{

				drawLen = TextRenderer.MeasureText(graphics, _eccWordList[i], v_FontForCodeText).Width;
				
				if ((x_curPos + drawLen) > (areaToprint.Width - 5))
				{
					if ((areaToprint.Bottom - yPos) < 3 * v_nFontHeight + 5)
					{
						_isPrintFinished = false;
						return false;
					}
					//本行结束
					yPos = yPos + (float)(v_nFontHeight);
					x_curPos = areaToprint.Left;
				}
				
				if (drawIt)
				{
					graphics.DrawString(_eccWordList[i], v_FontForCodeText, Brushes.Blue, x_curPos, yPos, normalStringFormat);
				}
				x_curPos += (drawLen);
				_indexInList++;
			}
			// After the last word, yPos moves one line down, past the final row.
			if (_indexInList == _eccWordList.Count)
			{
				yPos = yPos + (float)(v_nFontHeight);
				_isPrintFinished = true;
				return true;
			}
			_isPrintFinished = true;
			return true;
		}
		#endregion



		#region Draw Decode Result
		/// <summary>
		/// Draw DecoderResult
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="areaToprint"></param>
		/// <param name="yPos"></param>
		/// <param name="drawIt"></param>
		/// <returns></returns>
		private bool DrawDecoderResultOnGraphics(Graphics graphics, Rectangle areaToprint, ref float yPos, bool drawIt, float docHeaderHeight)
		{

			// An empty _decoderResults finishes at once; this includes a null scan result caught
			// in the constructor.
			bool isPrintable = false;
			if (_decoderResults == null)
			{
				isPrintable = true;
			}
			else if (_decoderResults.Count == 0)
			{
				// not a codetype symbol
				isPrintable =true;
			}

			if (isPrintable)
			{
				_isPrintFinished = true;
				return true;

			}

			//绘图
			string v_strHeaderWord = "";
			int v_nFontHeight = _normalFont.Height;
			Font v_FontForHRText = new Font(_normalFont.FontFamily, 8, FontStyle.Regular);
			Font drawFont = v_FontForHRText;
			Font v_FontForheaderWord = new Font(_normalFont, FontStyle.Bold);

			float drawLen = 0;
			float x_curPos = areaToprint.Left;
			Brush drawBrush ;
			if ((areaToprint.Bottom - yPos) < 3 * v_nFontHeight)
			{
				_isPrintFinished = false;
				return false;
			}
			//打印标题
			if (drawIt)
			{
				v_strHeaderWord = Localizator.Translate("SymbolResult.Text.RepresentationType.DecoderString", "Decoder") + ":";
				graphics.DrawString(v_strHeaderWord, v_FontForheaderWord, Brushes.Black, x_curPos, yPos, normalStringFormat);
			}
			yPos = yPos + v_nFontHeight;//本行结束
			x_curPos = areaToprint.Left;
			// Each word gets a trailing space and is measured with the font and brush chosen by
			// SetFontTypeAndColorFormHRWord, so styled characters wrap at their own width. After a
			// page break, drawing resumes at _indexInList.
			for (int i = _indexInList; i < _decoderResults.Count; i++)
			{
				drawFont = v_FontForHRText;
				drawBrush = Brushes.Black;
				SymbologyAndContent.SetFontTypeAndColorFormHRWord(_decoderResults[i], ref drawFont, ref drawBrush);

				v_strHeaderWord = _decoderResults[i].Val + " ";
				drawLen = TextRenderer.MeasureText(graphics, v_strHeaderWord, drawFont).Width;
				if ((x_curPos + drawLen) > (areaToprint.Width -5))
				{
					if ((areaToprint.Bottom - yPos) < 3 * v_nFontHeight + 5)
					{
						_isPrintFinished = false;
						return false;
					}
					//本行结束
					yPos = yPos + v_nFontHeight;
					x_curPos = areaToprint.Left;
				}
				if (drawIt)
				{
					graphics.DrawString(v_strHeaderWord, drawFont, drawBrush, x_curPos, yPos, normalStringFormat);
				}
				x_curPos += (drawLen);
				_indexInList++;
			}
			if (_indexInList == _decoderResults.Count)
			{
				// A finished list leaves half a line of extra space below it.
				yPos = yPos + (float)(v_nFontHeight * 1.5);
				_isPrintFinished = true;
				return true;
			}
			_isPrintFinished = true;
			return true;
		}


		#endregion Draw Decode Result

		#region Draw HR Detailed
		/// <summary>
		/// Draw Human readable Result
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="areaToprint"></param>
		/// <param name="yPos"></param>
		/// <param name="drawIt"></param>
		/// <returns></returns>
		private bool DrawHRDetailedOnGraphics(Graphics graphics, Rectangle areaToprint, ref float yPos, bool drawIt, float docHeaderHeight)
		{

			// Uses the same layout as the decoder view, but runs over every human-readable word
			// under the Detail title.
			bool isPrintable = false;
			if (_allHRResults == null)
			{
				isPrintable = true;
			}
			else if (_allHRResults.Count == 0)
			{
				// not a codetype symbol
				isPrintable = true;
			}

			if (isPrintable)
			{
				_isPrintFinished = true;
				return true;

			}

			//绘图
			string v_strHeaderWord = "";
			int v_nFontHeight = _normalFont.Height;
			Font v_FontForHRText = new Font(_normalFont.FontFamily, 8, FontStyle.Regular);
			Font v_FontForheaderWord = new Font(_normalFont, FontStyle.Bold);
			Font drawFont = v_FontForHRText;

			float drawLen = 0;
			float x_curPos = areaToprint.Left;
			Brush drawBrush;
			if ((areaToprint.Bottom - yPos) < 3 * v_nFontHeight)
			{
				_isPrintFinished = false;
				return false;
			}
			//打印标题
			if (drawIt)
			{
				v_strHeaderWord = Localizator.Translate("SymbolResult.Text.RepresentationType.Complete", "Detail") + ":";
				graphics.DrawString(v_strHeaderWord, v_FontForheaderWord, Brushes.Black, x_curPos, yPos, normalStringFormat);
			}
			yPos = yPos + v_nFontHeight;//本行结束
			x_curPos = areaToprint.Left;
			for (int i = _indexInList; i < _allHRResults.Count; i++)
			{
				drawFont = v_FontForHRText;
				drawBrush = Brushes.Black;
				SymbologyAndContent.SetFontTypeAndColorFormHRWord(_allHRResults[i], ref drawFont, ref drawBrush);

				v_strHeaderWord = _allHRResults[i].Val + " ";
				drawLen = TextRenderer.MeasureText(graphics, v_strHeaderWord, drawFont).Width;
				if ((x_curPos + drawLen) > (areaToprint.Width - 5))
				{
					if ((areaToprint.Bottom - yPos) < 3 * v_nFontHeight + 5)
					{
						_isPrintFinished = false;
						return false;
					}
					//本行结束
					yPos = yPos + v_nFontHeight;
					x_curPos = areaToprint.Left;
				}
				if (drawIt)
				{
					graphics.DrawString(v_strHeaderWord, drawFont, drawBrush, x_curPos, yPos, normalStringFormat);
				}
				x_curPos += (drawLen);
				_indexInList++;
			}
			if (_indexInList == _allHRResults.Count)
			{
				yPos = yPos + (float)(v_nFontHeight * 1.5);
				_isPrintFinished = true;
				return true;
			}
			_isPrintFinished = true;
			return true;
		}
		#endregion

		#region Common
		/// <summary>
		/// Draws one formatted field at marginX, marginY, then moves marginX right by the field's
		/// share of r.Width. GetFormatString parses textToPrint into text, alignment, width
		/// percentage, color, font size and style, and the defaults above stand for anything it
		/// leaves unchanged. usingfontHeight returns the field font's height for the caller's line
		/// advance.
		/// </summary>
		public static void DrawOneLineStringItem(Graphics graphics, Font defaultFont, bool drawnIt, RectangleF r, ref float marginX, int marginY, string textToPrint, int defaultItemSize, ref int usingfontHeight)
		{
			string itemtext = "";
			string locationstr = "Left";
			string color = "Black";
			int size = 10;
			int style = 0;
			int itemSize = defaultItemSize;
			Brush ItemColor = Brushes.Black;
			Font ItemFont = defaultFont;
			Verifier.Device.SpecialSymbol.GetFormatString(textToPrint, ref itemtext, ref locationstr, ref itemSize, ref color, ref size, ref style);
			// Only Red, Blue and Brown are recognized; any other color name draws black.
			if (color == "Red")
			{
				ItemColor = Brushes.Red;
			}
			else if (color == "Blue")
			{
				ItemColor = Brushes.Blue;
			}
			else if (color == "Brown")
			{
				ItemColor = Brushes.Brown;
			}
			else
			{
				ItemColor = Brushes.Black;
			}

			// A size of 0 or less falls back to 10, and a size of 10 keeps the passed font instead
			// of building a new one.
			if (size <= 0)
			{
				size = 10;
			}
			if (size != 10)
			{
				ItemFont = new Font(defaultFont.FontFamily, size);
			}
			// Style bit 1 adds bold and bit 2 adds underline; e.g. 3 gives both.
			if (style > 0)
			{
				if ((style & (2 - 1)) != 0)
				{
					ItemFont = new Font(ItemFont, ItemFont.Style | FontStyle.Bold);
				}
				if ((style & 2) != 0)
				{
					ItemFont = new Font(ItemFont, ItemFont.Style | FontStyle.Underline);
				}
			}

			bool bPassLeftEdge = false;
			float itemSpace = 0;
			// An item with more than 60 percent gets 50 extra units of drawing width beyond its
			// share.
			if ((itemSize > 60))
			{
				bPassLeftEdge = true;
			}
			// itemSize is a percentage of r.Width; e.g. 25 of 700 gives 175. Zero or less uses
			// defaultItemSize as an absolute width.
			if (itemSize <= 0)
			{
				itemSpace = defaultItemSize;
			}
			else
			{
				itemSpace = ((itemSize * r.Width) / 100);
			}

			// RectangleF is a struct passed by value, so the Y, Height, X and Width changes here
			// stay local.
			r.Y = marginY;
			r.Height = ItemFont.Height;
			int templen = 0;

			templen = TextRenderer.MeasureText(graphics, itemtext, ItemFont).Width;
			if (locationstr == "Left")
			{
				// Left items start at marginX. A fitting text, or an over-wide text of 10 or more
				// characters not ending in "]", gets the slot width plus 5. A shorter or bracketed
				// over-wide text gets its own measured width. DrawString keeps the text inside
				// that one-font-height rectangle.
				r.X = marginX;
				float maxwidth = (itemSpace - 3);
				if (templen > maxwidth)
				{
					if ((itemtext.Length >= 10)
						&& (!itemtext.EndsWith("]")))
					{

						string pendingname = "...  ";
						string reducedname = itemtext.Substring(0, 5) + pendingname;
						int curwidth = 0;
						for (int ii = 5; ii < itemtext.Length; ii++)
						{
							reducedname = itemtext.Substring(0, ii) + pendingname;
							curwidth = TextRenderer.MeasureText(graphics, reducedname, ItemFont).Width;
							if (curwidth > maxwidth)
							{
								break;
							}
						}
						r.Width = (itemSpace + 5);
					}
					else
					{
						r.Width = templen;
					}
				}
				else
				{
					r.Width = (itemSpace + 5);
				}
			}
			else if (locationstr == "Right")
			{
				// Right items end at the slot's right edge: x is the slot end minus the measured
				// text width, and 10 is added to the width.
				r.X = (marginX + itemSpace - templen);
				r.Width = (templen + 10);
			}
			if (bPassLeftEdge)
			{
				r.Width = (r.Width + 50);
			}

			if (graphics != null)
			{
				if (drawnIt)
				{
					graphics.DrawString(itemtext, ItemFont, ItemColor, r);
				}
			}
			// The next field starts one slot later, however wide this text actually was.
			marginX = marginX + itemSpace;
			usingfontHeight = ItemFont.Height;
		}
		#endregion
		#endregion
	}
}
