/*
 * Static helpers used across the verifier UI. They test folder write access, store image bytes in
 * XML and ZIP archives, query network adapters and system details through NetworkInterface and
 * WMI, wrap and pad text for printing, and build and check file-name macro patterns. Many methods
 * catch their own exceptions and return a fallback such as false, an empty string or
 * DateTime.MinValue. BytesToXmlImageData and CreateBmpFromDataTag share one DATA/BLOCK/IDX layout.
 * GetTextsPerLine and GetMaxCharsOfOneRow supply the wrapped lines for the multi-row print
 * formatters. SetPrintLanguageSetting changes a stored user setting, so it must be paired with
 * SetBackPrintLanguageSetting, which restores it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;
using System.Net;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using Ionic.Zip;
using Ixberel.IO.Configuration;
using Ixberel.VrfDataServerClient;
using Ixberel.IO.Localization;
using System.Net.Sockets;
using System.Management;

namespace Verifier.Device
{
	public static class BasicFunctions
	{
		// This switch defines, whether FormatPrinting prints one code
		// per page, or more than one in the multimeasurement window to
		// one page. In production use, this should be always 'false'.
		public static bool PrintIndividualInMultiMeasure = false;


        //Standard culture as default for some functions 
        //needed for converting xml standard values into strings eg. "3.14159"
        public static readonly CultureInfo DefaultCulture = new CultureInfo("en-us");

        /// <summary>
        /// Same value that GetDpiX and GetDpiY return when the screen cannot be queried.
        /// </summary>
        public static float DefaultDpi = 96;
        
        // Temp file name for testing directory access rights
		private static string tempFileName = "Vexor_Verifier_tempFile.vrf";
                
                
        public static readonly string NotAvailableString = "N/A";
        
        //for csv string
		public static string startNodeText = "/CONFIG/VERIFIER/TRANSWIN32/";
        
        public static readonly string NotSavedSymbol = "⃰ ⃰ ⃰ ";
        
        //A string be used for seperate different info in config define file
        public static readonly string SeparatorInColumnDefine = ",";

        /// <summary>
        /// Shared list that CreateListOfAllNetWorkAdapters adds to. No code shown here clears it,
        /// so repeated calls keep the earlier entries.
        /// </summary>
        public static List<NetWorkAdapter> AllNetWorkAdapters = new List<NetWorkAdapter>();

        #region PathAccessTest
        // Checks if access to a directory is allowed
        // Security rights are not checked
        public static bool CheckDirectoryAccess(string directory /*i*/)
        {
            bool ret = false;
            // The timestamp goes down to the second, so the probe folder is named like
            // "<directory>\<tempFileName>_dirTest_<yyyy-MM-dd_HH-mm-ss>". Two calls in the same
            // second on the same directory therefore use the same folder.
            string myTestPath = directory + "\\" + tempFileName + "_dirTest_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");

            // check if directory is read access
            Directory.CreateDirectory(myTestPath);

            // Any IO exception from CreateDirectory or the steps below is not caught here and
            // reaches the caller. CheckDataPathAccess and CheckConfigDirAccess catch it and turn
            // its message into their error text.
            if (Directory.Exists(myTestPath))
            {
                // CreateDirectory on the probe path also creates any missing parent folders, so in
                // most cases the directory already exists at this point.
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                string testFile = myTestPath + "\\" + tempFileName;
                // test write access
                using (FileStream fs = new FileStream(testFile, FileMode.Create, FileAccess.Write))
                {
                    // Creating a new file and writing one byte proves that files can be created in
                    // the directory.
                    fs.WriteByte(0xFF);
                }
                // test modification access
                using (FileStream fs2 = new FileStream(testFile, FileMode.Append, FileAccess.Write))
                {
                    // Reopening the same file in Append mode proves that an existing file can be
                    // changed, not only created.
                    fs2.WriteByte(0xFF);
                }

                // delete temp file
                if (File.Exists(testFile))
                {
                    // The file must be removed first because Directory.Delete without the
                    // recursive flag fails on a folder that is not empty.
                    File.Delete(testFile);
                }
                // delete temp path
                Directory.Delete(myTestPath);

                // True is reached only when every create, write, append and delete step above
                // finished without an exception.
                ret = true;
            }
            return ret;
        }

        // Checks if the data path is available as load/save folder
        // The function checks if the directory exists AND if write rights are existing
        // Please use this function for checking the access to load or save data ONLY!
        // The Security recommendation is to use READ, WRITE (AND MODIFY rights ONLY!!!) ONLY WITHIN THE CURRENT USER PATH!!!
        public static bool CheckDataPathAccess(bool checkWriteRights, bool isDefaultDataPath, string dataPath, ref string errorstring)
        {
            // In strict mode nothing is checked: this true value is returned and errorstring stays
            // empty.
            bool tRet = true;
            errorstring = "";

            if (!VrfDataServerDllClient.IsStrictMode)
            {
                // only do in loose mode

                Application.UseWaitCursor = true;
                // For the default path the dataPath argument is ignored and replaced by the
                // current user's default document folder. The error text below then shows that
                // replaced path.
                if (isDefaultDataPath)
                {
                    // get default data path for current user
                    dataPath = Configuration.User.GetDefaultDocPath();
                }
                bool tisOK = false;
                bool tExistOK = false;
                string tException = "";

                // The default path gets its own translated label, so the message tells the user
                // which setting is wrong.
                string tPathLabel = PathLabel;
                if (isDefaultDataPath)
                {
                    tPathLabel = Localizator.Translate("OptionsDialog.tabOptions.tabpageFileSaving.optionsFileControl.panelOuter.panelInner.groupDataPath.labelDefaultDataPath", "Default data path:");
                }

                // An exception is thrown if there are no rights to check the directory or if there are no
                // rights to write to the path.
                // However in the case the defined directory does not exist
                // CheckDirectoryAccess will result in an exception because the directory does not exist, so the check of exist
                // has to be separated

                //====================
                // check wether datapath exist or not and whether there are read rights
                try
                {
                    // This existence and read check runs separately from CheckDirectoryAccess. The
                    // reason is that CheckDirectoryAccess also throws on a folder that does not
                    // exist, so one exception could not tell "missing" apart from "not writable".
                    tExistOK = VrfDataServerDllClient.isDirectoryValid(dataPath, false);
                }
                catch (Exception except)
                {
                    tException = except.Message;
                }



                // if directory does exist
                if (tExistOK)
                {
                    // The write probe runs only when the directory exists and write rights were
                    // requested. If the probe throws, tisOK stays false and the exception text is
                    // kept for the message.
                    if (checkWriteRights)
                    {
                        try
                        {
                            tisOK = CheckDirectoryAccess(dataPath);
                        }
                        catch (Exception except)
                        {
                            tException = except.Message;
                        }
                    }

                }

                // When write rights are not requested, existence alone decides the result.
                if (checkWriteRights == false)
                {
                    tisOK = true;
                }
                //====================

                if (tExistOK == false)
                {
                    // A missing or unreadable folder takes priority over a write failure, so only
                    // one message is produced.
                    string ErrorMsg = "";
                    if (isDefaultDataPath)
                    {
                        ErrorMsg = "You do not have the required permissions to access the default data directory. Unable to load or save Measurements, profiles or device data there.";
                        ErrorMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.NoRightToAccessDefaultDataPath", ErrorMsg, "");
                        string tt2 = ErrorMsg;
                        ErrorMsg = tt2 + "\n\n" + tPathLabel + " " + dataPath;
                    }
                    else
                    {
                        ErrorMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.CannotAccessPath", "Unable to access the path:", "");
                        ErrorMsg = ErrorMsg + " " + dataPath;
                    }

                    // The exception text is added in a separate block after the translated text,
                    // so the user sees both the friendly cause and the raw system reason.
                    if (tException.Length > 0)
                    {
                        ErrorMsg = ErrorMsg + "\n\nException: " + tException;
                    }
                    Debugging.DebugTranswin32(ErrorMsg);
                    errorstring = ErrorMsg;
                }
                else if (tisOK == false)
                {
                    string ErrorMsg = "";
                    if (isDefaultDataPath)
                    {
                        ErrorMsg = "You do not have the write permissions to default data directory. Unable to save Measurements, profiles or device data there.";
                        ErrorMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.NoRightToWriteDefaultDataPath", ErrorMsg, "");
                        string tt1 = ErrorMsg;
                        ErrorMsg = tt1 + "\n\n" + tPathLabel + " " + dataPath;
                    }
                    else
                    {
                        ErrorMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.CannotWritePath", "You do not have write permissions to the directory:", "");
                        ErrorMsg = ErrorMsg + " " + dataPath;
                    }

                    if (tException.Length > 0)
                    {
                        ErrorMsg = ErrorMsg + "\n\nException: " + tException;
                    }


                    Debugging.DebugTranswin32(ErrorMsg);
                    errorstring = ErrorMsg;
                }
                // The wait cursor is reset only on this loose-mode path. Strict mode returns above
                // without ever setting it.
                Application.UseWaitCursor = false;
                // The result needs both checks to pass. For example, an existing folder with a
                // failed write probe gives true && false, which is false.
                return tExistOK && tisOK;
            }

            return tRet;

        }

        //the config-xml folder needs write rights so that the program can start normally
        //added in 2012/02/07
        public static bool CheckConfigDirAccess(ref string errorstring)
        {
            bool tRet = true;

            errorstring = "";

            // The check runs only for an all-users install. In every other case the method returns
            // true without touching the disk.
            if (Configuration.IsInstallAlluser)
            {
                Application.UseWaitCursor = true;
                bool tisOK = false;
                string tException = "";

                string tPathName = "";


                try
                {
                    // If getting the directory from the config file path fails, tPathName stays
                    // empty. The access probe below is then skipped and the result is false.
                    tPathName = System.IO.Path.GetDirectoryName(Configuration.ConfigureFilePath);

                }
                catch (Exception except)
                {
                    tisOK = false;
                    tException = except.Message;
                }



                //check wether the config path exist or not and whether there are write rights
                try
                {

                    // An empty directory name skips the probe, so tisOK keeps its false value.
                    if (tPathName.Length > 0)
                    {
                        tisOK = CheckDirectoryAccess(tPathName);
                    }

                    if (tisOK)
                    {
                        // Apart from the folder probe, an existing config file in that folder must
                        // also accept a write. This catches a file that is read-only even though
                        // its folder is writable.
                        string tfile = tPathName + "\\config_ohne_dpm.xml";
                        if (File.Exists(tfile))
                        {
                            // If config_ohne_dpm.xml exists, one 0xFF byte is appended to it and
                            // removed again to prove modify rights on the existing file.
                            using (FileStream fs2 = new FileStream(tfile, FileMode.Open, FileAccess.Write))
                            {
                                long originalLength = fs2.Length;
                                fs2.Seek(0, SeekOrigin.End);
                                fs2.WriteByte(0xFF);
                                fs2.SetLength(originalLength);
                            }
                        }
                    }
                }
                catch (Exception except)
                {
                    tisOK = false;
                    tException = except.Message;
                }

                // Unlike CheckDataPathAccess, the message here goes only to the debug log;
                // errorstring keeps the empty value set at the start.
                if (tisOK == false)
                {
                    string ErrorMsg = "You do not have the required permissions (Read, write and Modify) to access the configuration folder. Configuration files could not be saved.";
                    ErrorMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.NoRightToSaveConfigurations", ErrorMsg, "");

                    // When the folder could not be found, the full config file path is shown
                    // instead, so the message never ends in an empty path.
                    if (tPathName.Length == 0)
                    {
                        tPathName = Configuration.ConfigureFilePath;
                    }


                    string tt1 = ErrorMsg;
                    ErrorMsg = tt1 + "\n" + PathLabel + " " + tPathName;

                    if (tException.Length > 0)
                    {
                        ErrorMsg = ErrorMsg + "\n\nException: " + tException;
                    }

                    Debugging.DebugTranswin32(ErrorMsg);
                }
                Application.UseWaitCursor = false;
                return tisOK;
            }

            return tRet;

        }

        /// <summary>
        /// Translated "Path:" label, shared by both access-check messages.
        /// </summary>
        public static string PathLabel
        {
            get
            {
                return Localizator.Translate(
                            "ConfigDeviceSim10Control.groupDev.labelPathname", "Path:");
            }
        }

        #endregion

        #region ColorManagement

		//Mirrors the x coordinate of a point within an image of the given size.
		public static void mirrorPointInImage_XAchse(ref float x, ref float y,int width,int height)
		{
			// Only x is mirrored and y is left as it is. For example, width 100 and x 30 give x
			// 70. A width or height of zero or less leaves x unchanged.
			if((width <= 0) | (height <= 0))return;
			x= width - x;
		}

		//Writes image bytes as Base64 into the data node, split into <BLOCK> nodes for large data
		public static void BytesToXmlImageData(byte[] bytesArray, ref XmlDocument xmlDoc,XmlNode xmlDataNode)
		{
			// Upper limit in bytes for each Base64 BLOCK child when the image is larger than this.
			int blockSize = 5000000; // for VRF4, max data size per block

			if (xmlDataNode == null) return;

			
			int size = bytesArray.Length;
			int offset = 0;
			try
			{
				// Missing WIDTH or HEIGHT attributes, or a width of zero when splitting is needed,
				// go to the catch. The catch sets blockSize to the full size, so the data is
				// written as a single text node.
				int width = int.Parse(xmlDataNode.Attributes["WIDTH"].Value);
				int height = int.Parse(xmlDataNode.Attributes["HEIGHT"].Value);

				if (blockSize < size)
				{
					// Rounds the block down to whole image rows so that no row is split across
					// blocks. For example, width 3000 gives 5000000/3000 = 1666 rows, which is
					// 4998000 bytes per block.
					int ff = blockSize / width;
					blockSize = ff *  width;
				}
			}
			catch
			{
				blockSize = size;
			}

			XmlNode newNode = null;
			// Block mode needs a text FirstChild on the data node. That text is emptied so the
			// pixels are stored only in the BLOCK children.
			if (size > blockSize)
			{
				xmlDataNode.FirstChild.Value = "";

				// BLOCKSIZE records the row-aligned size used, so a reader knows how the blocks
				// were cut.
				XmlAttribute newAttrib = xmlDoc.CreateAttribute("BLOCKSIZE");
				newAttrib.Value = blockSize.ToString();
				xmlDataNode.Attributes.Append(newAttrib);
				
				int j = 0;

				int addlen = 0;

				while (size > 0)
				{
					newNode = xmlDoc.CreateElement("BLOCK");
                    
					newAttrib = xmlDoc.CreateAttribute("IDX");
					newAttrib.Value = j.ToString();
					newNode.Attributes.Append(newAttrib);

					// Every block is full except the last. For example, 10000000 bytes with
					// 4998000 per block give IDX 0, 1 and 2 with 4998000, 4998000 and 4000 bytes.
					addlen = size - blockSize >= 0 ? blockSize : size;

					newNode.AppendChild(xmlDoc.CreateTextNode(Convert.ToBase64String(bytesArray, offset, addlen)));
					xmlDataNode.AppendChild(newNode);

					j++;
					size -= addlen;
					offset += addlen;
                }
			}
			else
			{
				// Small images are stored as one Base64 string in the node's existing text child,
				// with no BLOCKSIZE attribute.
				xmlDataNode.FirstChild.Value = Convert.ToBase64String(bytesArray);
			}

		}

		/// <summary>
		/// Draws one formatted cell of a printed line. It takes colour, size, style and alignment
		/// from the text through SpecialSymbol.GetFormatString, then moves marginX to the next cell
		/// and reports the font height actually used in usingfontHeight.
		/// </summary>
		public static void DrawOneLineStringItem(Graphics graphics, Font f,Rectangle r,
			                                     ref int marginX, int marginY, 
			                                     string textToPrint,int defaultItemSize,ref int usingfontHeight)
		{
			string outtext = "";
			string aligment = "Left";
			string color   = "Black";
			// Size in tenths of the base font: 10 keeps the font as it is. 12 on a 10-point font
			// gives (int)(1.2*10) = 12 points. The cast truncates, so 11 on a 9-point font gives 9
			// points, not 9.9.
			int sizetenpercent = 10;
            int italic = 0;
            int drawSize = defaultItemSize;
			
			Brush   brush = Brushes.Black;
			Font    textfont = f;
			
			SpecialSymbol.GetFormatString(textToPrint, ref outtext,ref aligment,ref drawSize,ref color, ref sizetenpercent, ref italic);

			if(color == "Red")
			{
				brush = Brushes.Red;
			}
			else if (color == "Blue")
			{
				brush = Brushes.Blue;
			}
			else
			{
				brush = Brushes.Black;
			}

			// A size of zero or less from the formatter falls back to the base font instead of
			// making a font of zero size.
			if(sizetenpercent <= 0)sizetenpercent = 10;
			if(sizetenpercent != 10)
			{
				textfont = new Font(f.FontFamily,(int)(sizetenpercent/10.0f*f.Size));
			}


            // The value is used as bit flags: bit 1 adds bold and bit 2 adds underline. A value of
            // 3 applies both, one after the other, on the already scaled font.
            if (italic > 0)
            {
                if ((italic & 1) != 0)
                {
                    textfont = new Font(textfont, textfont.Style | FontStyle.Bold);
                }
                if ((italic & 2) != 0)
                {
                    textfont = new Font(textfont, textfont.Style | FontStyle.Underline);
                }

            }


			//default
			if(drawSize <= 0)
                drawSize = defaultItemSize;

			// Each call draws a single line of height textfont.Height at marginY. Vertical
			// stepping is left to the caller through usingfontHeight.
			r.Y = marginY;
			r.Height = textfont.Height;

			//measure text in one line
			int allTextWidthInOneLine = TextRenderer.MeasureText(outtext, textfont).Width;
			
            // Left alignment uses the cell width, but widens the rectangle when the text is
            // longer, so that DrawString does not clip or wrap it.
            if(aligment == "Left")
			{
				r.X = marginX;
				if (allTextWidthInOneLine > drawSize)
				{
					r.Width = allTextWidthInOneLine;
				}
				else
				{
					r.Width = drawSize;
				}
			}
			else if (aligment == "Right")
			{
				// Right alignment puts the text's right edge at the cell's right edge, marginX +
				// drawSize. The extra 10 pixels leave room so measuring differences do not wrap
				// the last character. Any other alignment value keeps the X and Width of r as
				// passed in.
				r.X = marginX + drawSize - allTextWidthInOneLine;
				r.Width = allTextWidthInOneLine + 10;
			} 


			//draw text
			graphics.DrawString(outtext, textfont, brush, r);
			// The margin always moves by the cell width, not by the measured text width, so the
			// columns of later cells stay aligned even when text overflows.
			marginX = marginX + drawSize;

			usingfontHeight = textfont.Height;
			
		}

        // Switch off update functionality for TextBox so that it's not possible to open a context menu for passwords.
        // Be sure to use this for password text boxes only!
        public static void disablePasswordTextBoxContexMenu(ref TextBox txtBox)
        {
            // Turning shortcuts off blocks the clipboard keys and the built-in edit menu.
            txtBox.ShortcutsEnabled = false;
            System.Windows.Forms.ContextMenu emptyCM = new System.Windows.Forms.ContextMenu();  // Assign nothing
            // An empty ContextMenu takes the place of the default right-click menu, so
            // right-clicking shows no copy or paste items.
            txtBox.ContextMenu = emptyCM;
        }
#endregion //ColorManagement

        #region ImageHelpers

		//Constructor from <DATA>-Node
		//handles bits per Value and all other values!
		//First Adds to new Bmp, Row by Row so as all in is in this bmp, other functions can handle them.
		public static Bitmap CreateBmpFromDataTag(XmlNode xmlscan)
		{
            // Only 8 bits per pixel is accepted, because the byte array is copied into an 8bpp
            // indexed bitmap one byte per pixel.
            if (xmlscan["DATA"].Attributes["BITPERVALUE"].Value != "8")
                throw new Exception("Wrong Format type have to be 2DImage, 8bpp!!");


			//Create Size Structure
			Size size = new Size(int.Parse(xmlscan["DATA"].Attributes["WIDTH"].Value),
				int.Parse(xmlscan["DATA"].Attributes["HEIGHT"].Value));

			//Check Scan Info
			if(size.Width < 1 || size.Height < 1)
			{
				throw new Exception("Wrong Format, size dimensions can not be equal to zero!!");
			}

			byte[] content;


			byte[] rowdata = null;
			// Any BLOCK children switch to the multi-block layout written by BytesToXmlImageData.
			// Without them the DATA text itself is the whole image.
			int dataNodeCount = xmlscan["DATA"].SelectNodes("BLOCK").Count;

			if(dataNodeCount>0)
			{
				int idx = 0;
				// The buffer holds exactly width*height bytes, so blocks whose total is larger
				// make Array.Copy throw.
				content = new byte[size.Width * size.Height];

				long curdatalen = 0;

				XmlNode datanode = null;
				// The outer loop asks for IDX 0, 1, 2 and so on, and the inner loop looks for the
				// block with that IDX. Blocks can therefore appear in any order in the XML. An IDX
				// value with no block is skipped without error, and the size check below then
				// fails.
				for(int i = 0; i < dataNodeCount; i++)
				{
					datanode = null;
					//select <DATA>-nodes by idx
					for(int nodeIdx= 0; nodeIdx < dataNodeCount; nodeIdx++)
					{
						XmlNode node = xmlscan["DATA"].SelectNodes("BLOCK")[nodeIdx];
						if(node.Attributes["IDX"]!=null)
						{
							if(node.Attributes["IDX"].Value.CompareTo(idx.ToString())==0)
							{
								datanode = node;
								break;
							}
						}
					}

					if(datanode != null)
					{
						rowdata = null;
						//Conversion here!
						rowdata = Convert.FromBase64String(datanode.FirstChild.Value);
						Array.Copy(rowdata, 0, content, curdatalen, rowdata.Length);
						curdatalen += rowdata.Length;
					}
					idx++;
				}
				// The total number of bytes copied must match the image size exactly, so short or
				// missing blocks are rejected.
				if(curdatalen != size.Width * size.Height)
				{
					throw new Exception("Wrong Format, pixeldata doesn't fit to size dimensions!!");
				}
			}
			else
			{
				//Conversion here!
				content = Convert.FromBase64String(xmlscan["DATA"].FirstChild.Value);

				//Check length of content->has to be width*height!
				if(content.Length != size.Width * size.Height)
				{
					throw new Exception("Wrong Format, pixeldata doesn't fit to size dimensions!!");
				}
			}

			//No content
			if(content == null)
			{
				throw new Exception("Wrong Format, pixeldata empty!!");
			}

			//Create bitmap
			Bitmap returnvalue = new Bitmap(size.Width,size.Height,System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
			// The bitmap is locked in ReadWrite mode so raw pixel bytes can be copied straight
			// into its memory.
			System.Drawing.Imaging.BitmapData bmd = returnvalue.LockBits(new Rectangle (0, 0, returnvalue.Width, returnvalue.Height),System.Drawing.Imaging.ImageLockMode.ReadWrite, returnvalue.PixelFormat);


		    // Rows in the bitmap memory are padded to a stride. For example, width 10 in 8bpp
		    // gives stride 12, so each 10-byte row is copied to its own padded offset. When there
		    // is no padding, one bulk copy is enough.
		    if(bmd.Width != bmd.Stride)
		    {
		        // not Line for Line - is possible always???
		        for (int i = 0; i < bmd.Height; i++)
		        {
		            System.Runtime.InteropServices.Marshal.Copy(content, i * bmd.Width, new IntPtr(bmd.Scan0.ToInt64() + i * bmd.Stride), bmd.Width);
		        }
		    }
		    else
		    {
		        System.Runtime.InteropServices.Marshal.Copy(content, 0, bmd.Scan0, content.Length);
		    }

            returnvalue.UnlockBits(bmd);
            //Clean Up
            bmd = null;
            content = null;

			// Set Resolution
			float scale;
			try
			{	
				// SCALE is parsed with en-US so a '.' decimal point in the XML reads the same
				// under any UI culture. A missing or invalid value leaves the bitmap's default
				// resolution.
				scale = float.Parse(xmlscan["CALIB"].Attributes["SCALE"].Value, DefaultCulture);
				if (scale > 0)	
				{
					// A scale of 10 micrometres per pixel gives 25400/10 = 2540 dots per inch for
					// both axes.
					float resolution = 25400.0f/scale; // resolution in dots per inch (inch = 25400 micron)
					returnvalue.SetResolution(resolution, resolution);
				}
			}
			catch {}

            //return
			return returnvalue;
		}
        
        /// <summary>
        /// grayscaleImage must already be allocated with at least Width*Height bytes. Pixels are
        /// written row by row, left to right, and the weighted sum is truncated by the byte cast.
        /// For example, pure red (255,0,0) gives 76.245, stored as 76.
        /// </summary>
        public static void ConvertToGrayscale(Bitmap source, ref byte[] grayscaleImage)
        {
            int index = 0;
            for (int y = 0; y < source.Height; y++)
            {
                for (int x = 0; x < source.Width; x++)
                {
                    Color c = source.GetPixel(x, y);
                    // From Wikipedia
                    //http://en.wikipedia.org/wiki/Grayscale
                    //Y = 0.299 * R + 0.587 * G + 0.114 * B
                    grayscaleImage[index] = (byte)(0.299 * c.R + 0.587 * c.G + 0.114 * c.B);
                    index++;
                }
            }
        }

        #endregion

        #region ZIP files

        /// <summary>
        /// Packs a directory into a new archive and returns false on any failure. The failure is
        /// only written to the debug log.
        /// </summary>
        public static bool CreateZip(string dirname, string zipfilename,string commentstring)
		{
			bool tret = false;
			try
			{
				ZipFile tZip = new ZipFile();
				tZip.AddDirectory(dirname);
				string zipComment = "";
				if (!string.IsNullOrEmpty(commentstring))
				{
					zipComment = zipComment + commentstring + "\n";
				}		
				// The optional caller comment goes on its own first line, followed by a fixed line
				// with a creation timestamp in the current culture's general format.
				zipComment = zipComment + "Vexor Verifier ZIP. Created at " + System.DateTime.Now.ToString("G");
				tZip.Comment = zipComment;
				tZip.Save(zipfilename);
				tZip.Dispose();
				tZip = null;
				tret = true;
			}
			catch(Exception except)
			{
				Debugging.DebugTranswin32("Create Zip: " + except.Message);
			}
			return tret;
		}


		/// <summary>
		/// Each source directory goes into the archive under a folder named after its own last path
		/// part. Two sources with the same last name therefore share one folder in the archive.
		/// </summary>
		public static bool CreateZipFromManyDirs(List<string> dirnames, string zipfilename,string commentstring)
		{
			bool tret = false;
			try
			{
				// A null or empty list returns false before any archive is created.
				if (dirnames == null) return false;
				if (dirnames.Count == 0) return false;

				ZipFile zip = new ZipFile();
				DirectoryInfo diinfo = null;

				for (int i = 0; i < dirnames.Count; i++)
				{
					diinfo = new DirectoryInfo(dirnames[i]);
					zip.AddDirectory(dirnames[i], diinfo.Name);
				}

				string zipComment = "";
				if (!string.IsNullOrEmpty(commentstring))
				{
					zipComment = zipComment + commentstring + "\n";
				}		
				zipComment = zipComment + "Vexor Verifier ZIP. Created at " + System.DateTime.Now.ToString("G");
				zip.Comment = zipComment;
				zip.Save(zipfilename);
				zip.Dispose();
				zip = null;
				tret = true;
			}
			catch (Exception except)
			{
				Debugging.DebugTranswin32("Create Zip From Many Dirs failed: " + except.Message);
			}
			return tret;
		}
		
		//Format dd-mm-yyyy
		public static string GetCalibrationDate(string dateinconfig)
		{
			string tdate = "";
			try
			{
				// The parts are read as day, month and year in that order. Fewer than three parts,
				// parts that are not numbers or an impossible date give an empty string.
				string[] strArray = dateinconfig.Split(new char[] { '-' });
				DateTime tconfigdate = new DateTime(int.Parse(strArray[2]),int.Parse(strArray[1]),int.Parse(strArray[0]));
                tdate = DateTimeFormatHelper.FormatDate(tconfigdate);
			}
			catch
			{
			}
			return tdate;
		}

		//Format dd-mm-yyyy
		public static DateTime GetRealDateFromXml(string dateinconfig)
		{
			DateTime tconfigdate = DateTime.MinValue;
			try
			{
				string[] strArray = dateinconfig.Split(new char[] { '-' });
				// Same dd-mm-yyyy parsing as GetCalibrationDate. Any failure returns
				// DateTime.MinValue, which callers can test for.
				tconfigdate = new DateTime(int.Parse(strArray[2]),int.Parse(strArray[1]),int.Parse(strArray[0]));
			}
			catch
			{
			}
			return tconfigdate;
		}



		public static bool UnpackZip(string zipfilename, string dirname, ref string zipcomment)
		{
			bool tret = false;
			try
			{
				ZipFile tZip = new ZipFile(zipfilename);
				// The comment is read before extraction, so zipcomment can be filled even when the
				// extraction below then fails and false is returned.
				zipcomment = tZip.Comment;
				// Files that already exist in the target directory are replaced without asking.
				tZip.ExtractAll(dirname, ExtractExistingFileAction.OverwriteSilently);
				tZip.Dispose();
				tZip = null;
				tret = true;
			}
			catch (Exception except)
			{
				Debugging.DebugTranswin32("Unpack document failed: " + except.Message);
			}
			return tret;
		}

		#endregion

		#region SystemInfo

		public static bool IsInternTranswin32()
		{
			bool tret = false;
			try
			{
				// Both permission child elements must be present. Any exception while reading the
				// user configuration gives false.
				tret = Configuration.User.PermissionNode["DEVELOPER"] != null &&
				       Configuration.User.PermissionNode["SUPPORTTEST"] != null;
			}
			catch
			{

			}
			return tret;
		}

		public static bool Is64BitOS()
        {
            return Environment.Is64BitOperatingSystem;
        }

		public static float GetDpiX()
		{
			float tRet = 96.0f;
			try
			{
				// Graphics for window handle zero reads the desktop screen DPI. Any failure keeps
				// the 96 fallback.
				Graphics g = Graphics.FromHwnd(IntPtr.Zero);
				tRet = g.DpiX;
				g.Dispose();
			}
			catch{}
			return tRet;
		}

		public static float GetDpiY()
		{
			float tRet = 96.0f;
			try
			{
				Graphics g = Graphics.FromHwnd(IntPtr.Zero);
				tRet = g.DpiY;
				g.Dispose();
			}
			catch{}
			return tRet;
		}


		public static string GetTempPath_BRARIVO_VRF()
		{
			string tmpPath = "";
			try
			{
				// The result always ends with a backslash, so callers can add file names directly.
				// If the folder cannot be created, the path is still returned.
				tmpPath = Path.GetTempPath();
				if (tmpPath.EndsWith("\\") == false)
				{
					tmpPath = tmpPath + "\\";
				}

				tmpPath = tmpPath + "Vexor_VRF\\";
				try
				{
					if (Directory.Exists(tmpPath) == false)
					{
						Directory.CreateDirectory(tmpPath);
					}
				}
				catch {}
			}
			catch { }
			return tmpPath;
		}

        public static string GetTempPath_TW32()
        {
        	string tmpPath = "";
            try
            {
                tmpPath = Path.GetTempPath();
                if (tmpPath.EndsWith("\\") == false)
                {
                    tmpPath = tmpPath + "\\";
                }

                // A subfolder of the same temp root, checked and created on its own without
                // creating the parent first.
                tmpPath = tmpPath + "Vexor_VRF\\TransWin32\\";
                try
                {
                    if (Directory.Exists(tmpPath) == false)
                    {
                        Directory.CreateDirectory(tmpPath);
                    }
                }
                catch { }
            }
            catch { }
            return tmpPath;
        }

        public static string GetTempPath_TW32Working()
        {
    		// Working folder nested inside the folder from GetTempPath_TW32. It also holds the
    		// temp setting file used by getTW32TempSetting and setTW32TempSetting.
    		string tmpPath = GetTempPath_TW32();

    		tmpPath = tmpPath + "TW32Work\\";

            try
            {
                if (Directory.Exists(tmpPath) == false)
                {
                    Directory.CreateDirectory(tmpPath);
                }
            }
            catch { }

            return tmpPath;
        }
		

		/// <summary>
		/// Joins the physical addresses of all interfaces, with each one followed by ';', so two
		/// adapters give "A;B;". Interfaces with an empty address are left out. An interface that
		/// throws is skipped without affecting the others.
		/// </summary>
		public static string GetMACAddress()
		{
			string sMacAddress= string.Empty;
			string FormattedMacAddress = "";

			try
			{
				
				NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
				
				foreach (NetworkInterface adapter in nics)
				{
					try //added in 2013/08/08
					{
						IPInterfaceProperties properties = adapter.GetIPProperties();

						FormattedMacAddress = adapter.GetPhysicalAddress().ToString();

						if (FormattedMacAddress.Length > 0)
						{
							sMacAddress = sMacAddress + FormattedMacAddress + ";";
						}
					}
					catch
					{
					}
				}
				
			}
			catch
			{}
			
			return sMacAddress;
		}

		/// <summary>
		/// Bands of width 1 centred on whole numbers. For example, 2.7 falls in [2.5, 3.5) and
		/// gives "B", and 0.49 gives "F".
		/// </summary>
		public static string ToAnsiGrade(float grade)
		{
			if (grade < 0.5)
				return "F";						
			if (0.5 <= grade && grade < 1.5)
				return "D";
			if (1.5 <= grade && grade < 2.5)
				return "C";
			if (2.5 <= grade && grade < 3.5)
				return "B";
			if (3.5 <= grade)
				return "A";
			// Only NaN fails every comparison above and reaches this line. It is returned as its
			// invariant text.
			return grade.ToString(DefaultCulture);
		}
		
		/// <summary>
		/// Reverse of ToAnsiGrade for letters A to D. Any other string, including "F", gives 0, and
		/// null throws.
		/// </summary>
		public static int ToISOGrade(string ansiGrade)
		{
			if (ansiGrade.CompareTo("A")==0)
				return 4;
			if (ansiGrade.CompareTo("B")==0)
				return 3;
			if (ansiGrade.CompareTo("C")==0)
				return 2;
			if (ansiGrade.CompareTo("D")==0)
				return 1;
			return 0;
		}

		/// <summary>
		/// Same filtering as GetMACAddress, but returns the addresses as separate list items with
		/// no separator.
		/// </summary>
		public static List<string> GetMACAddressList()
		{
			List<string> taddressList = new List<string>();
			string FormattedMacAddress = "";

			try
			{
				
				NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
				
				foreach (NetworkInterface adapter in nics)
				{
					try //added in 2013/08/08
					{
						IPInterfaceProperties properties = adapter.GetIPProperties();

						FormattedMacAddress = adapter.GetPhysicalAddress().ToString();
						if (FormattedMacAddress.Length > 0)
						{
							taddressList.Add(FormattedMacAddress);
						}
					}
					catch
					{
					}
				}
				
			}
			catch
			{}
			
			return taddressList;
		}

        /// <summary>
        /// Only Ethernet and Wi-Fi interfaces that WMI reports as enabled are added. The result is
        /// the shared static list, so callers that read it repeatedly see every earlier call's
        /// entries too.
        /// </summary>
        public static List<NetWorkAdapter> CreateListOfAllNetWorkAdapters()
        {
            
			try
			{
				NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
                
                NetWorkAdapter tna;
                
				foreach (NetworkInterface adapter in nics)
				{
				    try
				    {
                        if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet || adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                        {
                            if (IsNetworkAdapterEnabled(adapter.Description))
                            {
                                tna = new NetWorkAdapter();
                                tna.Name = adapter.Name;
                                
						        IPInterfaceProperties properties = adapter.GetIPProperties();

                                // When an adapter has several IPv4 addresses, the last one seen
                                // wins. IPv6 addresses are ignored. An adapter with no IPv4
                                // address is still added, with its address and mask left unset,
                                // and later GetBroadcastAddress calls on it throw inside the
                                // caller's try.
                                foreach (UnicastIPAddressInformation unicast in properties.UnicastAddresses)
                                {
                                    if (unicast.Address.AddressFamily == AddressFamily.InterNetwork)
                                    {
                                        tna.IpAddress = unicast.Address;
                                        tna.IpMask = unicast.IPv4Mask;
                                    }
                                }

                                AllNetWorkAdapters.Add(tna);
                            }

                        }
                
                    }
				    catch {}
				}
				
			}
			catch
			{}


            return AllNetWorkAdapters;
        }
        #endregion

        #region NetworkHelpers

		/// <summary>
		/// Only positive integers are looked up. Zero, negative numbers and non-numeric text are
		/// returned exactly as given.
		/// </summary>
		public static string GetMorpheuErrorMsg(string errorMsg)
		{
			string retStr = errorMsg;
			try
			{
				int erroInt = int.Parse(retStr);
				if (erroInt > 0)
				{
					retStr = GetMorpheuErrorMsg(erroInt);
				}
			}
			catch
			{
			}
			return retStr;           
		}

		public static string GetMorpheuErrorMsg(int erroid)
		{
			string retmsg = "";

			// Enum ToString gives the plain number for a value with no defined name. Comparing it
			// with erroid.ToString() is how an unknown code is detected.
			string eid = ((MorpheusErrorMessageID)((uint)erroid)).ToString();
			if(eid == erroid.ToString())
			{
				retmsg = "Unknown Error Message received";
				Localizator.Translate("MorpheusErrorMessage.Unknown", ref retmsg);
				// Unknown codes keep their number in hex for diagnosis. For example, 255 adds "
				// [0xFF]".
				retmsg = retmsg + " [0x" + erroid.ToString("X") + "]";
			}
			else
			{
				// Known codes are translated with the key "MorpheusErrorMessageID.<name>". The key
				// itself is the fallback when no translation exists.
				retmsg = "MorpheusErrorMessageID." + eid;
				retmsg = Localizator.Translate(retmsg, retmsg);					
			}
			
			return retmsg;
		}

		public static string GetExeptionMsg(string expStr)
		{
			string retStr = expStr;
			try
			{
				// Unlike the string overload above, any parsed integer, including 0 or a negative
				// number, goes to the lookup.
				int erroInt = int.Parse(expStr);
				retStr = GetMorpheuErrorMsg(erroInt);
			}
			catch
			{
			}

			return retStr;
		}

		public static IPAddress GetBroadcastAddress(IPAddress address, IPAddress subnetmask)
		{
			// BitConverter and the IPAddress(long) constructor both use the same host byte order,
			// so the bitwise operation below works byte for byte on IPv4 addresses.
			uint ipAdd = BitConverter.ToUInt32(address.GetAddressBytes(), 0);
			uint ipMask = BitConverter.ToUInt32(subnetmask.GetAddressBytes(), 0);

			// Host bits are set to 1: an address byte of 10 under a mask byte of 255 stays 10, and
			// under a mask byte of 0 becomes 255.
			uint broadCastIpAdd = ipAdd | ~ipMask;

			IPAddress BroadcastAddress = new IPAddress(broadCastIpAdd);
			return BroadcastAddress;
		}
		
		/// <summary>
		/// Returns false as soon as two adapters give the same broadcast address, meaning they
		/// share one subnet. Both addresses of a pair are computed with adapter i's mask. An empty
		/// or one-entry list is valid.
		/// </summary>
		public static bool ValidateIPSettings(List<NetWorkAdapter> AllNetWorkAdapters)
		{
			bool valide = true;

			IPAddress broadcastAddress = null;
			IPAddress broadcastAddressY = null;

			for (int i = 0; i < AllNetWorkAdapters.Count; i++)
			{
				try
				{
					broadcastAddress = BasicFunctions.GetBroadcastAddress(AllNetWorkAdapters[i].IpAddress, AllNetWorkAdapters[i].IpMask);

					if (i < AllNetWorkAdapters.Count - 1)
					{
						for (int j = i + 1; j < AllNetWorkAdapters.Count; j++)
						{
							try
							{
								// A pair whose address or mask is missing throws and is skipped,
								// so it does not count as a clash.
								broadcastAddressY = BasicFunctions.GetBroadcastAddress(AllNetWorkAdapters[j].IpAddress, AllNetWorkAdapters[i].IpMask);

								if (broadcastAddress.Equals(broadcastAddressY))
								{
									valide = false;
									return valide;
								}
							}
							catch
							{

							}
						}
					}
				}
				catch
				{
				}
			}
			return valide;
		}

		public static bool IsIPAddressReachable(List<NetWorkAdapter> AllNetWorkAdapters, string ipaddress)
		{
			bool reachable = false;

			IPAddress broadcastAddress = null;
			IPAddress broadcastAddressY = null;
			// An invalid ipaddress string throws here, before the loop, and is not caught by this
			// method.
			IPAddress address99 = IPAddress.Parse(ipaddress);

			for (int i = 0; i < AllNetWorkAdapters.Count; i++)
			{
				try
				{
					// The target counts as reachable when, under an adapter's own mask, it has the
					// same broadcast address as that adapter, meaning it lies in that adapter's
					// subnet.
					broadcastAddress = BasicFunctions.GetBroadcastAddress(AllNetWorkAdapters[i].IpAddress, AllNetWorkAdapters[i].IpMask);
					broadcastAddressY = BasicFunctions.GetBroadcastAddress(address99, AllNetWorkAdapters[i].IpMask);

					if (broadcastAddress.Equals(broadcastAddressY))
					{
						reachable = true;
						break;
					}
				}
				catch
				{
				}
			}
			return reachable;
		}

		public static string GetNetWorkInformation()
		{
			// Builds a plain-text report for diagnostic output. Interfaces that are filtered out,
			// or that throw, add an empty string.
			string strReturn = "Network Settings on this PC:\n------------------\n";
			string SpaceStr = "  ";
			string tmpStr = "";

			try
			{
				NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
				IPInterfaceProperties properties;

				foreach (NetworkInterface adapter in nics)
				{
					tmpStr = "";

					try
					{

						if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet || adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
						{

							if (IsNetworkAdapterEnabled(adapter.Description))
							{
								tmpStr = SpaceStr + "Adapter Name: " + adapter.Name + "\n";
								tmpStr = tmpStr + SpaceStr + "Adapter Discription: " + adapter.Description + "\n";
								properties = adapter.GetIPProperties();

								foreach (UnicastIPAddressInformation unicast in properties.UnicastAddresses)
								{
									if (unicast.Address.AddressFamily == AddressFamily.InterNetwork)
									{
										// Each IPv4 address of the adapter gets its own line. IPv6
										// addresses are not listed.
										tmpStr = tmpStr + SpaceStr + SpaceStr + "IP V4 Address: " + unicast.Address.ToString() + "  IP Mask: " +
																	unicast.IPv4Mask.ToString() + "\n";
									}
								}

								tmpStr = tmpStr + SpaceStr + SpaceStr + "MAC Address: " + adapter.GetPhysicalAddress().ToString() + "\n";
								if (properties.GatewayAddresses.Count > 0)
								{
									// Only the first gateway is reported.
									tmpStr = tmpStr + SpaceStr + SpaceStr + "Gateway Address: " + properties.GatewayAddresses[0].Address.ToString() + "\n";
								}
								// NetworkInterface.Speed is in bits per second.
								tmpStr = tmpStr + SpaceStr + SpaceStr + "Speed: " + adapter.Speed.ToString() + "\n";

							}
						}
					}
					catch
					{
					}

					strReturn += tmpStr;
				}

			}
			catch
			{

			}


			return strReturn;
		}

		/// <summary>
		/// Compares the WMI Name of each enabled adapter with the NetworkInterface Description
		/// passed in. The match must be exact after culture-aware comparison. A WMI failure gives
		/// false, which leaves the adapter out of the list and the report.
		/// </summary>
		private static bool IsNetworkAdapterEnabled(string adapterID)
		{
			bool lRet = false;
			string adapterString = "";

			try
			{
				ManagementObjectSearcher searcher =
					new ManagementObjectSearcher("root\\CIMV2","SELECT * FROM Win32_NetworkAdapter WHERE NetEnabled = True");
            
				foreach(ManagementObject queryObj in searcher.Get())
				{
					adapterString = string.Format("{0}", queryObj["Name"]);
					if (adapterString.CompareTo(adapterID) == 0)
					{
						lRet = true;
						break;
					}
				}

			}
			catch(Exception e)
			{
				e.ToString();
			}
			return lRet;
		}
		#endregion
		#region SystemInfoHelper

		public static string GetWindowsInformation()
		{
			string strReturn = "Windows Info on this PC:\n------------------\n";
			string SpaceStr = "  ";
			string tmpStr = "";

			try
			{

				tmpStr = SpaceStr + "Windows Version: " + System.Environment.OSVersion.VersionString + "\n";

				tmpStr = tmpStr + SpaceStr + "Is 64Bit OS: " + System.Environment.Is64BitOperatingSystem.ToString() + "\n";


				// Each WMI query has its own try, so one failing class leaves out only its own
				// line of the report.
				try
				{
					string Query = "Select * from Win32_ComputerSystem";
					ManagementObjectSearcher searcher = new ManagementObjectSearcher(Query);
					foreach (ManagementObject WmiObject in searcher.Get())
					{
						string cpuInfo = String.Format("Number Of Physical Processors: {0} ",
							WmiObject.Properties["NumberOfProcessors"].Value);
						tmpStr = tmpStr + SpaceStr + cpuInfo + "\n";
					}

				}
				catch
				{ }


				try
				{
					int coreCount = 0;
					string Query = "Select * from Win32_Processor";
					ManagementObjectSearcher searcher = new ManagementObjectSearcher(Query);
					foreach (ManagementObject WmiObject in searcher.Get())
					{
						// Cores are summed over all processor sockets.
						coreCount += Convert.ToInt32(WmiObject.Properties["NumberOfCores"].Value);
					}
					tmpStr = tmpStr + SpaceStr + "Number Of Cores: " + coreCount.ToString() + "\n";
				}
				catch { }

				tmpStr = tmpStr + SpaceStr + "Number Of Logical Processors: " + System.Environment.ProcessorCount.ToString() + "\n";

				try
				{
					string winQuery = "SELECT Capacity FROM Win32_PhysicalMemory";
					ManagementObjectSearcher archSearcher = new ManagementObjectSearcher(winQuery);

					UInt64 size = 0;
					foreach (ManagementObject item in archSearcher.Get())
					{
						// Capacity is in bytes for each memory module and is summed over all
						// modules.
						size += Convert.ToUInt64(item.Properties["Capacity"].Value);
					}

					// convert in GByte
					UInt64 sizeInGigaByte;
					// Integer division truncates. For example, 8.5 GiB in total is reported as 8
					// GB. The int product 1073741824 fits in an int before it is widened to
					// UInt64.
					sizeInGigaByte = size / (1024 * 1024 * 1024);

					tmpStr = tmpStr + SpaceStr + "Total Ram: " + sizeInGigaByte.ToString() + " GB\n";
				}
				catch
				{
				}


				tmpStr = tmpStr + SpaceStr + ".Net Framework Version: " + ConfigApplication.GetDotNetVersion();
			}
			catch
			{

			}

			strReturn += tmpStr;

			return strReturn;
		}


		public static string GetTranswin32Information()
		{
			string strReturn = "Transwin32 Info on this PC:\n------------------\n";
			string SpaceStr = "  ";
			string tmpStr = "";

			try
			{
				tmpStr = SpaceStr + "TW32 Version: " + System.Windows.Forms.Application.ProductVersion +
					"\\" + BuildNumber.BRARIVO_VRF_BUILD_NUMBER + "\n";
				tmpStr = tmpStr + SpaceStr + "TW32 built: " + BuildNumber.BRARIVO_VRF_BUILD_DATE + "\n";
				tmpStr = tmpStr + SpaceStr + "TW32 Config Path:" + Configuration.ConfigureFilePath + "\n";
                
				tmpStr = tmpStr + SpaceStr + "TW32 User Name:" + Configuration.User.UserName + "\n";

				tmpStr = tmpStr + SpaceStr + "TW32 User Document Path:" + Configuration.User.UserDocPath + "\n";
                
				tmpStr = tmpStr + SpaceStr + "Is Transwin32 64Bit Process: " + System.Environment.Is64BitProcess.ToString() + "\n";

				try
				{
					System.Diagnostics.Process tproc = System.Diagnostics.Process.GetCurrentProcess();
					long mem = tproc.PrivateMemorySize64;
					// Private memory in bytes divided by 1048576, truncated to whole megabytes.
					mem = mem / (1024 * 1024);
					tmpStr = tmpStr + SpaceStr + "TW32 Memory using: " + mem.ToString() + " MB\n";
				}
				catch { }
			}
			catch
			{

			}

			strReturn += tmpStr;

			return strReturn;
		}

        public static bool ReadProfileInfo(XmlNode nodeItem, ref string pname, ref string pdiscribtion)
        {
            bool isDefault = false;
            try
            {
                // DEFAULT of 1 or more marks a default profile. A missing or non-numeric value
                // means not default.
                int idefault = int.Parse(nodeItem.Attributes["DEFAULT"].Value);
                isDefault = (idefault >= 1);
            }
            catch
            {
            }

            try
            {
                // NAME and DESCRIPTION hold Base64 of UTF-8 text. If decoding fails, the caller's
                // original value is left in place.
                pname = Encoding.UTF8.GetString(Convert.FromBase64String(nodeItem.Attributes["NAME"].Value));
            }
            catch
            {
            }

            try
            {
                // A null pdiscribtion means the caller does not want a description, so none is
                // decoded or translated.
                if (pdiscribtion != null)
                {
                    pdiscribtion = Encoding.UTF8.GetString(Convert.FromBase64String(nodeItem.Attributes["DESCRIPTION"].Value));
                }
            }
            catch
            {
            }
            
            //only use in default profile
            if (isDefault)
            {
                //deal with system default profile
                SystemProfileDefines tIDDefine = SystemProfileDefines.Unknown;
                try
                {
                    // A non-negative ID is cast to SystemProfileDefines. A missing, negative or
                    // non-numeric ID stays Unknown.
                    int tid = int.Parse(nodeItem.Attributes["ID"].Value);
                    if (tid >= 0)
                    {
                        tIDDefine = (SystemProfileDefines)tid;
                    }
                }
                catch
                {
                }
                if (tIDDefine != SystemProfileDefines.Unknown)
                {
                    // A known system profile shows a translated name with a "*** " prefix and a
                    // translated description, in place of the stored text.
                    pname = "*** " + Localizator.Translate("SystemProfileDefines." + tIDDefine.ToString(), tIDDefine.ToString());
                    if (pdiscribtion != null)
                    {
                        pdiscribtion = Localizator.Translate("SystemProfileDescriptionDefines." + tIDDefine.ToString(), tIDDefine.ToString());
                    }
                }
                else
                {
                    // A default profile with no known ID keeps its stored name, marked with a " *
                    // " prefix.
                    pname = " *  " + pname;
                }

            }

            return isDefault;
        }

        public static CultureInfo GetCurrentCultureInfo()
        {
            // Falls back to en-US when no localisation dictionary has been loaded yet.
            if (Localizator.Dictionary != null)
            {
                return Localizator.Dictionary.CurrentLanguage;
            }
            else
            {
                return DefaultCulture;
            }
        }

        public static float MilToMillimeter(float milvalue)
        {
            // One mil is 0.0254 mm, so 10 mil gives (10*2.54)/100 = 0.254 mm.
            return (milvalue * 2.54f) / 100.0f;	
        }

        public static float MilToMicrometer(float milvalue)
        {
            // One mil is 25.4 micrometres, so 4 mil gives 101.6.
            return milvalue * 25.4f;	
        }


        public static float MillimeterToMil(float millimetervalue)
        {
            // Inverse of MilToMillimeter: 0.254 mm gives 10 mil.
            return (millimetervalue * 100.0f)/2.54f;	
        }


        public static string GetManyLinesTextFromLongString(System.Drawing.IDeviceContext dc, string text, Font font, int proposedWidth, bool breakWord, string separatorchar)
        {
            List<string> tlines = new List<string>();

            GetTextsPerLine(dc, text, font, proposedWidth, breakWord, ref tlines);

            string retString = "";

            for (int i = 0; i < tlines.Count; i++)
            {
                // Every line, including the last, is followed by separatorchar.
                retString = retString + tlines[i] + separatorchar;
            }

            return retString;
        }


        public static void GetTextsPerLine(IDeviceContext dc, string text, Font font,
                                           int proposedWidth, bool breakWord,ref List<string> lines)
        {
            // Null or empty text gives exactly one empty line, so callers can always read
            // lines[0].
            if (string.IsNullOrEmpty(text))
            {
                text = "";
            }

            if (text.Length == 0)
            {
                lines.Add(text);
                return;
            }


            // ReadLine splits on \r\n, \n or \r. Each hard line is then cut into pieces that fit
            // the width. An empty hard line gives one empty line, and lines are added to the
            // caller's list without clearing it.
            StringReader reader = new StringReader(text);
            string strLine = null;

            do
            {
                strLine = reader.ReadLine();

                if (strLine != null)
                {
                    int nChars = 0;

                    if (strLine != string.Empty)
                    {
                        do
                        {
                            // Cuts the widest prefix that fits and repeats on the rest. The loop
                            // stops when 0 is returned, which happens once the rest is empty.
                            nChars = GetMaxCharsOfOneRow(dc, strLine, font, breakWord, proposedWidth);
                            if (nChars > 0)
                            {
                                string subLine = strLine.Substring(0, nChars);
                                lines.Add(subLine);
                                strLine = strLine.Substring(nChars);
                            }
                        } while (nChars > 0);
                    }
                    else
                    {
                        lines.Add("");
                    }

                }

            } while (strLine != null);
        }

        /// <summary>
        /// Returns how many leading characters of str fit within pageWidth. Text that already fits
        /// is returned whole. With wordBreak it cuts at a character. Without it, it cuts at the
        /// last space that fits, or at a character when no space fits.
        /// </summary>
        public static int GetMaxCharsOfOneRow(IDeviceContext dc, string str, Font font, bool wordBreak, int pageWidth)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }

            int measureText;

            if (dc == null)
            {
                // Without a device context TextRenderer measures for the screen. Print callers
                // pass null, so their widths are screen-based.
                measureText = TextRenderer.MeasureText(str, font).Width;
            }
            else
            {
                measureText = TextRenderer.MeasureText(dc, str, font).Width;
            }
                

            if (measureText < pageWidth)
            {
                //all text can be draw in this line
                return str.Length;
            }


            char[] splitWhileSpace = { ' ' };
            int spaceIndex = -1;
            int lastSpaceIndex = -1;
            bool canLineBreakOutPageWidth = false;
            

            int strwidth=0;
            string substr="";


            if (wordBreak)
            {
                // Character mode grows the prefix one character at a time and returns the last
                // length that stayed narrower than pageWidth.
                for (int i = 1; i < 500; i++)
                {
                    substr = str.Substring(0, i);
                    if (dc == null)
                    {
                        strwidth = TextRenderer.MeasureText(substr, font).Width;
                    }
                    else
                    {
                        strwidth = TextRenderer.MeasureText(dc, substr, font).Width;
                    }

                    if (strwidth >= pageWidth)
                    {
                        return i - 1;
                    }
                }
            }

            do
            {
                // Word mode: each step measures the text up to the next space. lastSpaceIndex
                // remembers the longest cut that still fitted.
                lastSpaceIndex = spaceIndex;
                if (!canLineBreakOutPageWidth)
                {
                    spaceIndex = str.IndexOfAny(splitWhileSpace, spaceIndex + 1);
                }
                else
                {
                    spaceIndex = spaceIndex + 1;
                }

                if (spaceIndex == -1)
                {
                    // When no further space exists, the last space that fitted is the cut. For
                    // example, with "aaa bbb ccc" where "aaa bbb" fits but the whole string does
                    // not, the cut is 7, leaving " ccc" for the next row. Callers trim the leading
                    // space.
                    if (lastSpaceIndex != -1)
                    {
                        // A string that starts with a space would return 0 here. Returning 1 makes
                        // sure the caller's loop still moves forward.
                        if (lastSpaceIndex == 0) lastSpaceIndex = 1;

                        return lastSpaceIndex;
                    }
                    else
                    {
                        // No space at all: the method switches to stepping one character at a time
                        // from 1, so a single long word is split mid-word.
                        canLineBreakOutPageWidth = true;
                        spaceIndex = 1;
                    }
                }

                substr = str.Substring(0, spaceIndex > 0 ? spaceIndex : 1);
                if (dc == null)
                {
                    strwidth = TextRenderer.MeasureText(substr, font).Width;
                }
                else
                {
                    strwidth = TextRenderer.MeasureText(dc, substr, font).Width;
                }

                if (strwidth >= pageWidth)
                {
                    // The first word alone is too wide, so the same one-character stepping is
                    // used. Once that mode is on, the next width overflow ends the loop with the
                    // previous length.
                    if (lastSpaceIndex == -1)
                    {
                        canLineBreakOutPageWidth = true;
                        spaceIndex = 1;
                        strwidth = 0;
                    }
                    else
                    {
                        //set spaceIndex as lastSpaceIndex and break while
                        break;
                    }
                }


            } while (strwidth < pageWidth);

            // In character-step mode this is the last character count that fitted, and in word
            // mode it is the index of the space before the overflowing word.
            return lastSpaceIndex;
        }


        #endregion


        #region StringManagement

        //convert input string as localised string
		public static string LocalizeNumberString(string innumber, int demicalPlace)
		{
			string retStr = "";
			double value;
			try
			{
				// A comma means German number format, so "3,14159" is read as 3.14159. Without a
				// comma, en-US format reads "3.14159".
				if(innumber.IndexOf(',')>=0)
					value = double.Parse(innumber, new CultureInfo("de-de"));
				else
				    value = double.Parse(innumber, new CultureInfo("en-us"));

				// Banker's rounding: with 0 places, 1.5 gives 2 and 2.5 also gives 2.
				value = Math.Round(value,demicalPlace,MidpointRounding.ToEven);

				// Output uses the current thread culture, so 3.14 may appear as "3,14". Decimal
				// places outside 0 to 4 are formatted with none. Any parse or rounding exception
				// returns the input text unchanged.
				switch(demicalPlace)
				{
					case 0:
						retStr = value.ToString("F0");
						break;
					case 1:
						retStr = value.ToString("F1");
						break;
					case 2:
						retStr = value.ToString("F2");
						break;
					case 3:
						retStr = value.ToString("F3");
						break;
					case 4:
						retStr = value.ToString("F4");
						break;
					default:
						retStr = value.ToString("F0");
						break;
				}




			}
			catch (Exception)
			{
				return innumber;
			}

			return retStr;
		}

		public static string LocalizeNumber(double innumber, int demicalPlace)
		{
			string retStr = "";
			double value;
			try
			{
			    // Math.Round throws for negative or very large decimal places. The catch then
			    // gives the unrounded value with no decimals in the current culture.
			    value = Math.Round(innumber,demicalPlace,MidpointRounding.ToEven);

				switch(demicalPlace)
				{
					case 0:
						retStr = value.ToString("F0");
						break;
					case 1:
						retStr = value.ToString("F1");
						break;
					case 2:
						retStr = value.ToString("F2");
						break;
					case 3:
						retStr = value.ToString("F3");
						break;
					case 4:
						retStr = value.ToString("F4");
						break;
					default:
						retStr = value.ToString("F0");
						break;
				}



			}
			catch (Exception)
			{
				return innumber.ToString("F0");
			}

			return retStr;
		}


        public static string LocalizeNumberNeutral(double innumber, int demicalPlace)
		{
			string retStr = "";
			double value;
			try
			{
                // Same rounding as LocalizeNumber, but always formatted with en-US, so 3.14159
                // with 2 places gives "3.14" under any UI culture.
                value = Math.Round(innumber, demicalPlace, MidpointRounding.ToEven);

				switch(demicalPlace)
				{
					case 0:
						retStr = value.ToString("F0", DefaultCulture);
						break;
					case 1:
						retStr = value.ToString("F1", DefaultCulture);
						break;
					case 2:
						retStr = value.ToString("F2", DefaultCulture);
						break;
					case 3:
						retStr = value.ToString("F3", DefaultCulture);
						break;
					case 4:
						retStr = value.ToString("F4", DefaultCulture);
						break;
					default:
						retStr = value.ToString("F0", DefaultCulture);
						break;
				}

			}
			catch (Exception)
			{
				return innumber.ToString("F0", DefaultCulture);
			}

			return retStr;
		}

        public static string FormatString(string inputstr, int maxLength, int aligment)
		{
			// Text already longer than maxLength is returned whole, not cut.
			if(inputstr == null)
				return null;

			if(inputstr.Length > maxLength)
                return inputstr;
			

			if (aligment > 0)
			{
				// A positive alignment pads on the left, which right-aligns: "ab" in width 5 gives
				// "   ab". A negative alignment pads on the right: "ab   ".
				return inputstr.PadLeft(maxLength, ' ');
			}
			else if (aligment < 0)
			{
				return inputstr.PadRight(maxLength, ' ');
			}
			else
			{
				int newpadwidth = (maxLength + inputstr.Length)/2;
				return inputstr.PadLeft(newpadwidth, ' ').PadLeft(maxLength, ' ');
			}
		}



        public static string PrintStringWithManyRowsInSecondColumn(string firstColumnLabel, 
                                                                   string secondColumnString, 
                                                                   string prefixstr, 
                                                                   string prefixSecondColumn, 
                                                                   int firstColumnLength, int secondColumnWidth, 
                                                                   Font printedFont, bool breakWord)
        {
            string returnString = string.Empty ;

            // The label is left-aligned and padded to the first column width, so the tab that
            // follows lands at the same place on every row.
            string firstColumnString = FormatString(firstColumnLabel, firstColumnLength, -1);
            
            List<string> lines = new List<string>();
            lines.Clear();

            // Tabs are turned into spaces before wrapping, because measured width is not reliable
            // for tab characters. A null string throws here.
            secondColumnString = secondColumnString.Replace('\t', ' ');
            
            GetTextsPerLine(null, secondColumnString, printedFont , secondColumnWidth, breakWord, ref lines);

            // The first row carries the label. Continuation rows below use a blank padded first
            // column, so the wrapped text stays under the second column. Every row ends with CRLF
            // and has its surrounding spaces trimmed.
            returnString += prefixstr + firstColumnString + "\t" + string.Format("{0}{1}\r\n", prefixSecondColumn, lines[0].Trim());

            for (int i = 1; i < lines.Count; i++)
            {
                returnString += prefixstr + string.Format("{0}{1}{2}\r\n", FormatString(" ", firstColumnLength, -1) + "\t", prefixSecondColumn, lines[i].Trim());                
            }

            return returnString;
        }

        public static string PrintStringWithManyRows(string printedString, int pageWidth, Font printedFont, bool breakWord, string blueSymbol)
        {
            string returnString = string.Empty;

            List<string> lines = new List<string>();
            lines.Clear();

            // Lines marked with the large symbol are measured with a 14-point bold font, so that
            // wrapping matches the bigger text they are printed in.
            if (blueSymbol != null && blueSymbol.StartsWith(SpecialSymbols.LargeSymbol))
            {
                printedFont = new Font(printedFont.FontFamily, 14.0f, FontStyle.Bold);
            }

            printedString = printedString.Replace('\t', ' ');
            GetTextsPerLine(null, printedString, printedFont, pageWidth, breakWord, ref lines);

            for (int i = 0; i < lines.Count; i++)
            {
                // A non-empty symbol is repeated in front of every wrapped line, not only the
                // first.
                if (blueSymbol != null && blueSymbol != string.Empty)
                {
                    returnString += string.Format("{0}{1}\r\n", blueSymbol, lines[i].Trim());
                }
                else
                {
                    returnString += string.Format("{0}\r\n", lines[i].Trim());
                }
            }

            return returnString;
        }

        #endregion


        public static Bitmap ResizeImage(Bitmap imgToResize, float width, float height)
        {
            //figure out resize ratio
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;
            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            nPercentW = (float)( width / (float)sourceWidth);
            nPercentH = (float)(height / (float)sourceHeight);


             // The smaller ratio is used for both axes so the aspect ratio is kept. For example,
             // 400x200 into 100x100 gives ratios 0.25 and 0.5, and the result is 100x50.
             if (nPercentH < nPercentW)
            {
                nPercent = nPercentH;
            }
            else
            {
                nPercent = nPercentW;
            }

            float destWidth = sourceWidth * nPercent;
            float destHeight = sourceHeight * nPercent;

            // Sizes are truncated to whole pixels. A ratio that leaves a dimension of 0 makes the
            // Bitmap constructor throw.
            Bitmap resizedImg = new Bitmap((int)destWidth, (int)destHeight);

            Graphics g = Graphics.FromImage(resizedImg);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            g.DrawImage(imgToResize, 0, 0, (int)destWidth, (int)destHeight);
            g.Dispose();

            return resizedImg;
        }


        /// <summary>
        /// Static event, so subscribers stay attached until they remove themselves.
        /// </summary>
        public static event DeviceEventHandler ChildDialogClosed;

        public static void OnChildDialogClosed(DeviceEventArgs e)
        {
            if (ChildDialogClosed != null)
            {
                // Because the class is static, typeof(BasicFunctions) is passed as the sender.
                ChildDialogClosed(typeof(BasicFunctions), e);
            }
        }

        //used by MeasureCompleteVrf2dMatrixControl, MeasureCompleteVrf2dMatrixDiscControl and QR code in the same way
        public static event DeviceEventHandler MessageBoxDialogClosed;

        public static void OnMessageBoxDialog(DeviceEventArgs e)
        {
            if (MessageBoxDialogClosed != null)
            {
                // Raised with the same static sender as ChildDialogClosed. Nothing happens when
                // there are no subscribers.
                MessageBoxDialogClosed(typeof(BasicFunctions), e);
            }
        }

        #region SpecialFileNameDefine

        /// <summary>
        /// Builds the automatic file-name pattern from the user's DOCUMENTS attributes. In expert
        /// mode it returns the stored macro and sets separatorstring from the configuration. In
        /// simple mode it puts macro tokens together using the separator the caller passed in
        /// separatorstring.
        /// </summary>
        public static string GetFileNameMarcoDefinition(XmlNode usernode,ref string separatorstring)
		{
			string filenameDefinition = "";
			
			try
			{
				bool isSimple = true;
				try
				{
					// A missing or invalid flag means simple mode.
					isSimple = bool.Parse(usernode["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEISSIMPLE"].Value);
				}
				catch {}
				
				string sepasrToken = "";
				string theSeparator = "_";
				try
				{
					sepasrToken = usernode["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEEXPERTSEPARATOR"].Value;
					if(!string.IsNullOrEmpty(sepasrToken))
					{
						// The separator defaults to "_". An empty attribute also keeps that
						// default.
						theSeparator = sepasrToken;
					}
				}
				catch {}
				
				if(isSimple == false)
				{
					separatorstring = theSeparator;
					try
					{
						string savemarco = usernode["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEEXPERTMARCO"].Value;
						if(!string.IsNullOrEmpty(savemarco))
						{
						    // The expert macro is cleaned of invalid path characters and its AI
						    // and DI tokens are checked. One leading character is then removed
						    // when the result starts with the separator.
						    savemarco = NormalizeMarcoFileName(savemarco, theSeparator);
						    if (savemarco.StartsWith(theSeparator))
						    {
						        savemarco = savemarco.Substring(1);
						    }
							filenameDefinition = savemarco;
						}

					}
					catch{}

					return filenameDefinition;
				}
                
				filenameDefinition = "";

				// Simple mode ignores the configured separator and uses the value the caller
				// passed in.
				theSeparator = separatorstring;

				bool isIncludeOrderNumber = false;
				try
				{
					isIncludeOrderNumber = bool.Parse(usernode["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEINCLUDESORDERNUMBER"].Value);
				}
				catch{}
				if(isIncludeOrderNumber)
				{
                    // Each enabled flag adds the separator and a token, in a fixed order: order
                    // number, user name, code content, then the GTIN, serial and lot token pairs.
                    // Date and index are added last.
                    filenameDefinition = filenameDefinition + theSeparator + SpecialSymbols.FileNameMarco_OrderNumber;
				}
								
				isIncludeOrderNumber = false;
				try
				{
					isIncludeOrderNumber = bool.Parse(usernode["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEINCLUDESUSERNAME"].Value);
				}
				catch{}
				if(isIncludeOrderNumber)
				{
                    filenameDefinition = filenameDefinition + theSeparator + SpecialSymbols.FileNameMarco_UserName;
				}
				
				isIncludeOrderNumber = false;
				try
				{
					isIncludeOrderNumber = bool.Parse(usernode["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEINCLUDESCODECONTENT"].Value);
				}
				catch{}
				if(isIncludeOrderNumber)
				{
                    filenameDefinition = filenameDefinition + theSeparator + SpecialSymbols.FileNameMarco_CodeContent;
				}

				isIncludeOrderNumber = false;
				try
				{
					isIncludeOrderNumber = bool.Parse(usernode["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEINCLUDESGTIN"].Value);
				}
				catch{}
				if(isIncludeOrderNumber)
				{
                    // GTIN adds two tokens: an AI token holding "01" and a DI token holding "8P".
                    filenameDefinition = filenameDefinition + theSeparator + SpecialSymbols.FileNameMarco_AI_Start + "01" + SpecialSymbols.FileNameMarco_AIDI_End;
                    filenameDefinition = filenameDefinition + theSeparator + SpecialSymbols.FileNameMarco_DI_Start + "8P" + SpecialSymbols.FileNameMarco_AIDI_End;
				}

				isIncludeOrderNumber = false;
				try
				{
					isIncludeOrderNumber = bool.Parse(usernode["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEINCLUDESSERIALNUMBER"].Value);
				}
				catch{}
				if(isIncludeOrderNumber)
				{
                    filenameDefinition = filenameDefinition + theSeparator + SpecialSymbols.FileNameMarco_AI_Start + "21" + SpecialSymbols.FileNameMarco_AIDI_End;
					filenameDefinition = filenameDefinition + theSeparator + SpecialSymbols.FileNameMarco_DI_Start + "S" + SpecialSymbols.FileNameMarco_AIDI_End;
				}

				isIncludeOrderNumber = false;
				try
				{
					isIncludeOrderNumber = bool.Parse(usernode["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEINCLUDESLOTNUMBER"].Value);
				}
				catch{}
				if(isIncludeOrderNumber)
				{
                    filenameDefinition = filenameDefinition + theSeparator + SpecialSymbols.FileNameMarco_AI_Start + "10" + SpecialSymbols.FileNameMarco_AIDI_End;
					filenameDefinition = filenameDefinition + theSeparator + SpecialSymbols.FileNameMarco_DI_Start + "1T" + SpecialSymbols.FileNameMarco_AIDI_End;
				}

				isIncludeOrderNumber = false;
				try
				{
					isIncludeOrderNumber = bool.Parse(usernode["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEINCLUDESTIME"].Value);
				}
				catch{}
				if(isIncludeOrderNumber)
				{
					// Date and index are always added. Time is added only when the flag is set, so
					// the simple pattern is never empty unless an exception happens.
					filenameDefinition = filenameDefinition + theSeparator + SpecialSymbols.FileNameMarco_Date;
					filenameDefinition = filenameDefinition + theSeparator + SpecialSymbols.FileNameMarco_Time;
					filenameDefinition = filenameDefinition + theSeparator + SpecialSymbols.FileNameMarco_Index;
				}
				else
				{
					filenameDefinition = filenameDefinition + theSeparator + SpecialSymbols.FileNameMarco_Date;
					filenameDefinition = filenameDefinition + theSeparator + SpecialSymbols.FileNameMarco_Index;
				}


				if(filenameDefinition.StartsWith(theSeparator))
				{
					// Substring(1) removes the leading separator. For example, with "_" and only
					// the user-name flag set, "_U_D_I" becomes "U_D_I", where the letters stand
					// for the tokens.
					filenameDefinition = filenameDefinition.Substring(1);
				}

			}
			catch{}


			return filenameDefinition;
		}

        public static string NormalizeMarcoFileName(string filename,string separatorStr)
        {
			string retName = "";

            if (!string.IsNullOrEmpty(filename))
            {
                // Invalid path characters are removed first. If the AI or DI handling below
                // throws, the name with only those characters removed is returned.
                retName = VrfDataServerDllClient.RemoveInvalidPathChar(filename);
                try
                {   
                    retName = HandleAIInFileName(retName, false);
                    retName = HandleDIInFileName(retName, false);
                    
                }
                catch { }
                	
			}			
			
			return retName;
		}

        //check invalid (eg '&') chars and empty chars
		public static string HandleAIInFileName(string filename, bool showAsExample)
		{
			// Checks every "%#AI...%" token, whose content must parse as an integer. Each found
			// token is marked by putting a character after its '%' so IndexOf stops finding it,
			// and the loop ends once no unmarked token is left.
			string retname = filename;
			
			string checkStr = retname;
			bool additionReplace = false;

			int aipercent_ind = -1;
			int aipercent_cte = -1;
			
			do
			{
				aipercent_ind = filename.IndexOf("%#AI");
				additionReplace = aipercent_ind >= 0;
				if(additionReplace)
				{
					aipercent_cte = filename.IndexOf("%",aipercent_ind + 1);

					//AI check error or empty string
					bool isOK = false;
					if(aipercent_cte > 0)
					{
						// The content runs from after the four characters "%#AI" up to the next
						// '%'. A missing closing '%' counts as invalid.
						checkStr = filename.Substring(aipercent_ind + 4,aipercent_cte - aipercent_ind - 4);

						try
						{
						    int testnum = int.Parse(checkStr);
						    if(showAsExample)
						    {
						        // Example mode turns a valid "%#AI01%" into readable "AI 01..."
						        // text. Replace changes every identical token at once.
						        filename = filename.Replace("%#AI" + checkStr + "%", "AI " + checkStr + "...");
						    }
						    else
						    {
						        filename = filename.Insert(aipercent_ind + 1, "\u0007");
						    }
                            isOK = true;
						}					       
    					catch{}
                    }

                    if (isOK == false)
					{
						//invalid chars in AI
						filename = filename.Insert(aipercent_ind + 1, "\t");
					}
				}
			}while(additionReplace);
			
			if (showAsExample)
			{
				// In example mode the invalid tokens get back their "%#AI" form. In normal mode
				// only the valid marks are removed, so invalid tokens keep their tab after '%'.
				retname = filename.Replace("%\t#AI","%#AI");
			}
			else
			{
				retname = filename.Replace("%\u0007#AI", "%#AI");
			}
			
			return retname;
		}

        //check invalid (eg '&') chars and empty chars
        public static string HandleDIInFileName(string filename,bool showAsExample)
        {
            // Checks every "%#DI...%" token. Its content must end in a letter, with an optional
            // integer prefix from 1 to 999. "S", "1T" and "8P" pass, while "0T", "1000T" and "12"
            // fail. Tokens are marked the same way as in HandleAIInFileName.
            string retname = filename;
            
            string checkStr = retname;
            bool additionReplace = false;

            int diPercent_ind = -1;
            int diPercent_cte = -1;

            int ilength = 0;
            char charEnd;
            string checkStrWithoutLastChar = "";
            int repeatval = 0;
            
            do
            {
                diPercent_ind = filename.IndexOf("%#DI");
                additionReplace = diPercent_ind >= 0;
                if(additionReplace)
                {
                    diPercent_cte = filename.IndexOf("%",diPercent_ind + 1);

                    //DI check error
                    
                    bool isOK = false;
                    if(diPercent_cte > 0)
                    {
                        checkStr = filename.Substring(diPercent_ind + 4,diPercent_cte - diPercent_ind - 4);

                        try
                        {
							ilength = checkStr.ToCharArray().Length;
							// Empty content makes this index -1, and the exception is caught and
							// treated as invalid.
							charEnd = checkStr.ToCharArray()[ilength - 1];
							if (char.IsLower(charEnd))
							{
								// A lowercase final letter is uppercased only in checkStr. That
								// affects the example text ("1t" shows as "DI 1T...") but not the
								// file name kept in normal mode.
								checkStr = checkStr.Replace(charEnd, char.ToUpper(charEnd));
							}
                            
							if (char.IsLetter(charEnd))
							{
							    if (ilength > 1)
							    {
							        checkStrWithoutLastChar = checkStr.Substring(0, checkStr.Length - 1);
							        repeatval = int.Parse(checkStrWithoutLastChar);
							        if (repeatval < 1000 & repeatval > 0)
							        {
							            isOK = true;
							        }
							    }
							    else
							    {
							        isOK = true;
							    }
							    
							    //check OK
							    if (isOK)
							    {
							        if (showAsExample)
							        {
							            // The whole token, including both '%' signs, is replaced
							            // by "DI <content>...".
							            filename = filename.Remove(diPercent_ind, diPercent_cte - diPercent_ind + 1).Insert(diPercent_ind, "DI " + checkStr + "...");
							        }
							        else
							        {
							            filename = filename.Insert(diPercent_ind + 1, "\u0007");
							        }
							    }
							    
							}
                            
                            						        
                        }					       
                        catch{}
                    }
                    
                    
				    if (isOK == false)
					{
						//invalid chars in DI
						filename = filename.Insert(diPercent_ind + 1, "\t");
					}

				}
			}while(additionReplace);
			

			
			if (showAsExample)
			{
		        retname = filename.Replace("%\t#DI","%#DI");
			}
			else
			{
		        // Only valid marks are removed, so valid tokens come back as written, while
		        // invalid ones keep the tab after '%'.
		        retname = filename.Replace("%\u0007#DI", "%#DI");
			}
			
			return retname;
		}
			
		
        public static string CheckMaxLengthInOneComponentOfFileName(string originalstring)
        {
			string tsn = originalstring;
		    
            // Cuts to the SpecialSymbols limit. Shorter strings are returned as they are, and null
            // throws.
            if (tsn.Length > SpecialSymbols.FileNameMaxCharsInOneComponent)
            {
                tsn = tsn.Substring(0, SpecialSymbols.FileNameMaxCharsInOneComponent);
            }

			return tsn;            
        }

        #endregion


        #region UserSetting
        public static string TranslateToASCIIChar(byte inputbyte)
		{
            // Thin wrapper that passes the call straight to the data server client.
            return VrfDataServerDllClient.TranslateToASCIIChar(inputbyte);
		}

        //add in 2013-02-19, check whether the parameter has changed, if it changed, modify it
        public static string checkAndSetOptionBoolTypeValue(XmlNode xnode, string parameterName, bool newvalue)
        {
            string retStr = "";

            bool bValue = false;
            string showOldValue = (newvalue ? "Enabled" : "Disabled");

            string xmlparam = "";
            try
            {

                xmlparam = BasicFunctions.GetXPathToNode(xnode);
                // The configuration root prefix is shortened to "TRANSWIN32/", so the log line
                // shows a path relative to that section.
                xmlparam = xmlparam.Replace(BasicFunctions.startNodeText, "TRANSWIN32/");
            }
            catch
            {
            }

            bool hasChanged = false;
            string realOldValue = "";
            try
            {
                bValue = bool.Parse(xnode.Attributes[parameterName].Value);
                if (bValue != newvalue)
                {
                    // On this branch EditAttribute runs with Configuration.Config.KeyNode as the
                    // caller left it. Only the catch branch below points it at xnode.
                    Configuration.Config.EditAttribute(parameterName, newvalue.ToString());
                    hasChanged = true;
                    realOldValue = (bValue ? "Enabled" : "Disabled");
                }
            }
            catch
            {
                // A missing or unparsable attribute lands here. The value is always written, and
                // the old value is recorded as "N/A".
                if (Configuration.Config.KeyNode != xnode)
                {
                    Configuration.Config.KeyNode = xnode;
                }
                Configuration.Config.EditAttribute(parameterName, newvalue.ToString());
                hasChanged = true;
                realOldValue = "N/A";
            }

            parameterName = xmlparam + "<" + parameterName + ">";
            if (hasChanged)
            {
                retStr = parameterName + ";" + realOldValue + ";" + showOldValue;
            }
            return retStr;
        }

        //add in 2013-02-19, check whether the parameter has changed, if it changed, modify it
        public static string checkAndSetOptionIntegerTypeValue(XmlNode xnode, string parameterName, int newvalue)
        {
            string retStr = "";

            int iValue = -1;
            string xmlparam = "";
            bool hasChanged = false;
            string realOldValue = "";

            string showOldValue = newvalue.ToString();
            try
            {
                xmlparam = BasicFunctions.GetXPathToNode(xnode);
                xmlparam = xmlparam.Replace(BasicFunctions.startNodeText, "TRANSWIN32/");
            }
            catch
            {
            }

            try
            {
                iValue = int.Parse(xnode.Attributes[parameterName].Value);
                if (iValue != newvalue)
                {
                    Configuration.Config.EditAttribute(parameterName, newvalue.ToString());
                    hasChanged = true;
                    realOldValue = iValue.ToString();
                }
            }
            catch
            {
                if (Configuration.Config.KeyNode != xnode)
                {
                    Configuration.Config.KeyNode = xnode;
                }
                Configuration.Config.EditAttribute(parameterName, newvalue.ToString());
                hasChanged = true;
                realOldValue = "N/A";
            }

            parameterName = xmlparam + "<" + parameterName + ">";
            if (hasChanged)
            {
                retStr = parameterName + ";" + realOldValue + ";"  + showOldValue;
            }
            return retStr;
        }

        //add in 2013-02-19, check whether the parameter has changed, if it changed, modify it
        public static string checkAndSetOptionStringTypeValue(XmlNode xnode, string parameterName, string newvalue)
        {
            string retStr = "";

            string sValue = "";
            bool hasChanged = false;
            string realOldValue = "";

            string showOldValue = newvalue;
            string xmlparam = "";
            try
            {
                xmlparam = BasicFunctions.GetXPathToNode(xnode);
                xmlparam = xmlparam.Replace(BasicFunctions.startNodeText, "TRANSWIN32/");
            }
            catch
            {
            }

            try
            {
                sValue = xnode.Attributes[parameterName].Value;
                // Ordinal comparison is not used: CompareTo is culture-aware, so strings that
                // differ in a way the culture ignores count as equal and are not written.
                if (sValue.CompareTo(newvalue) != 0)
                {
                    Configuration.Config.EditAttribute(parameterName, newvalue);
                    hasChanged = true;
                    realOldValue = VrfDataServerDllClient.getDisplayPathName(sValue);
                }
            }
            catch
            {
                if (Configuration.Config.KeyNode != xnode)
                {
                    Configuration.Config.KeyNode = xnode;
                }
                Configuration.Config.EditAttribute(parameterName, newvalue.ToString());
                hasChanged = true;
                realOldValue = "N/A";
            }

            parameterName = xmlparam + "<" + parameterName + ">";
            if (hasChanged)
            {
                retStr = parameterName + ";" + realOldValue + ";" + VrfDataServerDllClient.getDisplayPathName(showOldValue);
            }
            return retStr;
        }

        //get the position of a node in its sibling nodes, used in GetXPathToNode (XML)
        public static string GetNodePosition(XmlNode child)
        {
            try
            {
                int nChildIndex = 0;
                int nPosition = 0;
                string retStr = "";

                for (int i = 0; i < child.ParentNode.ChildNodes.Count; i++)
                {

                    if (child.ParentNode.ChildNodes[i].Name.CompareTo(child.Name) == 0)
                    {
                        nChildIndex++;
                        if (child.ParentNode.ChildNodes[i] == child)
                        {
                            nPosition = nChildIndex;
                        }
                    }
                }

                retStr = child.Name;

                if (nChildIndex > 1)
                {
                    retStr = retStr + "[" + nPosition.ToString() + "]";
                }

                return retStr;
            }
            catch
            {

            }

            return "";

        }


        //get the node path in config.xml
        public static string GetXPathToNode(XmlNode node)
        {
            if (node.NodeType == XmlNodeType.Attribute)
            {
                // attributes have an OwnerElement, not a ParentNode; also they have             
                // to be matched by name, not found by position             
                return String.Format(                 
                    "{0}/@{1}",                 
                    GetXPathToNode(((XmlAttribute)node).OwnerElement),                 
                    node.Name);         
            }         
            if (node.ParentNode == null)
            {
                // the only node with no parent is the root node, which has no path 
                return "";         
            }

            return String.Format("{0}/{1}", GetXPathToNode(node.ParentNode), GetNodePosition(node));
        }




		#endregion


		#region PrintLanguageHelper

		//set language used in printing
		public static void SetPrintLanguageSetting()
		{
			// Every CULTURE attribute read below falls back to its default when missing: not
			// individual, and 1033 for both LCIDs.
			bool isIndividual = false;
			try
			{
				isIndividual = bool.Parse(Configuration.User.Xml["CULTURE"].Attributes["PRINT_LANG_INDIVIDUAL"].Value);
			}
			catch{}
			
			int appLCID = 1033;
			try
			{
				appLCID = int.Parse(Configuration.User.Xml["CULTURE"].Attributes["LCID"].Value);
			}
			catch{}
			
			int printLCID = 1033;
			try
			{
				printLCID = int.Parse(Configuration.User.Xml["CULTURE"].Attributes["PRINT_LCID"].Value);
			}
			catch{}
			
			try
			{
                // The print dictionary follows the separate print language only when the
                // individual switch is on. Otherwise printing uses the application language.
                Localizator.SetPrintDictionary(isIndividual ? printLCID : appLCID);
			}
			catch(Exception e)
			{
				e.ToString();
			}
			
			if(isIndividual)
			{
				string cultureDateTimeSetting = "LANG";
				try
				{
					cultureDateTimeSetting = Configuration.User.Xml["CULTURE"].Attributes["DATETIMEFORMAT"].Value;
				}
				catch {}
				
				string applicationDateTimeSetting = "LANG";
				try
				{
					applicationDateTimeSetting = Configuration.User.Xml["CULTURE"].Attributes["PRINT_DATETIMEFORMAT"].Value;
				}
				catch {}
				
				// The current DATETIMEFORMAT is saved before it is overwritten with the print
				// format. SetBackPrintLanguageSetting must be called after printing to write it
				// back, or the user's setting stays changed.
				Configuration.User.OldApplicationDateTimeSetting = cultureDateTimeSetting;
				if (applicationDateTimeSetting.CompareTo(cultureDateTimeSetting) != 0)
				{
					try
					{
						SettingFile.EditAttribute(Configuration.User.Xml.OwnerDocument, 
					                           Configuration.User.Xml["CULTURE"], "DATETIMEFORMAT", applicationDateTimeSetting);
					}
					catch{}
				}
			}
		}
		
		//return to appLCID if it is reset
		public static bool SetBackPrintLanguageSetting()
		{
			bool retbool = false;
			
			bool isIndividual = false;
			try
			{
				isIndividual = bool.Parse(Configuration.User.Xml["CULTURE"].Attributes["PRINT_LANG_INDIVIDUAL"].Value);
			}
			catch{}
			// Nothing was changed when printing used the application language, so there is nothing
			// to restore and false is returned.
			if(isIndividual == false)
				return retbool;
			
			int appLCID;
			try
			{
				appLCID = int.Parse(Configuration.User.Xml["CULTURE"].Attributes["LCID"].Value);
				// The return value reports whether the application dictionary was switched back. A
				// missing LCID throws and leaves it false.
				retbool = Localizator.SetBackAppDictionary(appLCID);
			}
			catch(Exception e)
			{
				e.ToString();
			}
			
			string cultureDateTimeSetting = "LANG";
			try
			{
				cultureDateTimeSetting = Configuration.User.Xml["CULTURE"].Attributes["DATETIMEFORMAT"].Value;
			}
			catch {}
			// The date format is written back only when it differs from the value saved by
			// SetPrintLanguageSetting.
			if(cultureDateTimeSetting.CompareTo(Configuration.User.OldApplicationDateTimeSetting) != 0)
			{
				try
				{
					SettingFile.EditAttribute(Configuration.User.Xml.OwnerDocument,
				                           Configuration.User.Xml["CULTURE"], "DATETIMEFORMAT", Configuration.User.OldApplicationDateTimeSetting);
				}
				catch{}
			}
			
			return retbool;
		}
		#endregion
		
        #region Windows SYS Process
        public static void startWindowsProcess(int mode)
        {
            string windowsCmd = "";
            if (mode == 1)
            {
                // Mode 1 forces an immediate shutdown, mode 2 a forced restart after a Yes/No
                // confirmation, and mode 3 a log-off. Any other mode runs cmd with an empty
                // command, which just exits.
                windowsCmd = "shutdown.exe -s -f -t 0";
            }
            else if (mode == 2)
            {
                windowsCmd = "shutdown.exe -r -f";
                
                string message = "Do you really want to reboot Windows System?";
                DialogResult tresult = FlexibleMessagingBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (tresult == DialogResult.No)
                {
                    return;
                }
            }
            else if (mode == 3)
            {
                windowsCmd = "shutdown.exe -l";
            }


            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            Process process1 = new Process();
            process1.StartInfo.FileName = "cmd.exe";//run cmd.exe
            process1.StartInfo.Arguments = "/c " + windowsCmd;//pass the shutdown command to cmd
            process1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process1.Start();
            // Blocks the calling thread until cmd returns. The wait cursor set above is not reset
            // here.
            process1.WaitForExit();
            process1.Dispose();
        }
        #endregion


        public static DialogResult ShowWindowsMessageBox(string msgKey, string msgDefault, string postFix, WinMessageBoxDialogType dialogType,
                                WinMessageBoxMessageType msgType)
        {
            string message = Localizator.TranslateWithMessageID(msgKey, msgDefault, postFix);
            MessageBoxButtons tbutton = MessageBoxButtons.OK;
            // Dialog types with no case keep the OK button.
            switch (dialogType)
            {
                case WinMessageBoxDialogType.Ok:
                    tbutton = MessageBoxButtons.OK;
                    break;
                case WinMessageBoxDialogType.OkCancel:
                    tbutton = MessageBoxButtons.OKCancel;
                    break;
                case WinMessageBoxDialogType.YesNo:
                    tbutton = MessageBoxButtons.YesNo;
                    break;
                case WinMessageBoxDialogType.YesNoCancel:
                    tbutton = MessageBoxButtons.YesNoCancel;
                    break;
                case WinMessageBoxDialogType.RetryCancel:
                    tbutton = MessageBoxButtons.RetryCancel;
                    break;
            }

            MessageBoxIcon ticon = MessageBoxIcon.Asterisk;
            // Message types other than Error and Warning keep the information (asterisk) icon.
            switch (msgType)
            {
                case WinMessageBoxMessageType.Error:
                    ticon = MessageBoxIcon.Error;
                    break;
                case WinMessageBoxMessageType.Warning:
                    ticon = MessageBoxIcon.Warning;
                    break;
            }

            return FlexibleMessagingBox.Show(message, Application.ProductName, tbutton, ticon);
        }

        public static string createWinFilterString(string originalstr, string realfilter)
        {
            string retStr = "";

            try
            {
                // Keeps the description before the first '|' and replaces the pattern. For
                // example, "Images|*.bmp" with "*.png" gives "Images|*.png". A string with no '|'
                // gets "|" and the filter appended. Only null input reaches the catch.
                string[] winfilters = originalstr.Split('|');
                retStr = winfilters[0];
                retStr = retStr + "|" + realfilter;
            }
            catch
            {
                retStr = originalstr;
            }
            return retStr;
        }


        public static string getTW32TempSetting(string settingKey, string defaultSettingValue)
        {
            string retStr = defaultSettingValue;

            // Settings are kept in a small XML file in the working temp folder, as attributes on a
            // TEMPSETTING element under the root.
            string tempSettingFilePath = GetTempPath_TW32Working() + "_tempSetting.dat";

            try
            {
                System.Xml.XmlDocument tTempSetting = new System.Xml.XmlDocument();
                // With no resolver, Load does not fetch external entities or DTDs named in the
                // file.
                tTempSetting.XmlResolver = null;
                tTempSetting.Load(tempSettingFilePath);

                System.Xml.XmlNode nodeTempSetting = tTempSetting.DocumentElement["TEMPSETTING"];
                
                retStr = nodeTempSetting.Attributes[settingKey].Value;
            }
            catch (Exception e)
            {
                Debugging.DebugTranswin32("getTW32TempSetting Exception: " + e.Message);
            }


            // A missing file, node or attribute, or an empty value, all give the default.
            if(string.IsNullOrEmpty(retStr))
            {
                return defaultSettingValue;
            }

            return retStr;
        }


        public static void setTW32TempSetting(string settingKey, string settingValue)
        {
            try
            {
                string tempSettingFilePath = GetTempPath_TW32Working() + "_tempSetting.dat";

                System.Xml.XmlDocument tTempSetting = new System.Xml.XmlDocument();
                tTempSetting.XmlResolver = null;
                System.Xml.XmlNode nodeTempSetting = null;
                try
                {
                    // A file that cannot be loaded, or that has no TEMPSETTING element, is
                    // replaced by a new document below. Any other content of that file is lost on
                    // save.
                    tTempSetting.Load(tempSettingFilePath);
                    nodeTempSetting = tTempSetting.DocumentElement["TEMPSETTING"];
                }
                catch
                {
                }
                if (nodeTempSetting == null)
                {
                    // LoadXml replaces the whole document with an empty root, and a TEMPSETTING
                    // child is then inserted into it.
                    tTempSetting.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                    nodeTempSetting = SettingFile.InsertNode(tTempSetting, tTempSetting.DocumentElement, "TEMPSETTING");
                }

                SettingFile.EditAttribute(tTempSetting, nodeTempSetting, settingKey, settingValue);

                // Save writes the whole file each time, so concurrent writers can overwrite each
                // other's keys.
                tTempSetting.Save(tempSettingFilePath);
            }
            catch (Exception e)
            {
                Debugging.DebugTranswin32("setTW32TempSetting Exception: " + e.Message);
            }
        }

	}

}
