/*
 * Builds a formatted text report for a stacked symbol by appending rows to one string. Each row is
 * a label cell, a tab and value cells from SpecialSymbol.SetFormatString (alignment, width,
 * colour, size and style), and ends with a newline. The structure, code compare, scan link and
 * reflectance profile sections appear only when their data is present or flagged. The Z module and
 * code height rows appear only when their builder returns text. The row table and profile row have
 * one column per child result, and thin spacer lines separate the groups.
 */
using System;
using Ixberel.IO.Localization;
using Verifier.Device;
using Verifier.SymbolResult;
using System.Drawing.Printing;

namespace Verifier.Controls {
	public partial class Text2DShortPrintDocument : PrintDocument {
		/// <summary>
		/// Create stacked symbol report
		/// </summary>
		/// <param name="scanResult">result node</param>
		/// <returns>string</returns>
		public static string CreateStackedTable(ResultNode scanResult) {
			string szRet = "";
			string strColor = "";
			string szValue = "";
			string szBuff = "";
			int nParaWidth = 25;
			int nValueWidth = 70;
			
			#region check the result
			// Any missing input yields an empty string because szBuff is still empty here: a null
			// node, a null or empty child list, or a node that is not a ScanResult.
			if(null == scanResult) {
				return szBuff;
			}

			if(null == scanResult.ChildResults) {
				return szBuff;
			}

			if(0 == scanResult.ChildResults.Count) {
				return szBuff;
			}

			ScanResult stackedResult = scanResult as ScanResult;
			if(null == stackedResult) {
				return szBuff;
			}
			#endregion

			#region Add the decode result value
			int nStyle = 0;
			//get unit
			string strUnit = ResultNode.MicrometerShort;
			#region decode result value
			szValue = Localizator.Translate("SymbolResult.Text.StackedDecode", "Stacked Decode") + ":";
			szRet = SpecialSymbol.SetFormatString(szValue, "Left", nParaWidth, "Black", 8, 0) + "\t";
			szBuff += szRet;
			
			// A decode error gives a red cell with style 2, otherwise a blue cell with style 0.
			// Most pass/fail cells below reuse this colour and style pairing.
			strColor = scanResult.IsDecodeError ? "Red" : "Blue";
			nStyle = scanResult.IsDecodeError ? 2 : 0;
			szValue = SpecialSymbol.SetFormatString(scanResult.FormatGrade(scanResult.DecodeGradeNumber.ToString()), "Left", nValueWidth, strColor, 8, nStyle);
			szBuff = szBuff + szValue + "\n";
			#endregion
			#endregion

			#region structure result value
			nStyle = 0;
			// The structure row is printed only when a structure check exists and its status
			// carries the Grade flag. Its grade text is then suffixed with a translated Fail or
			// Pass.
			if(scanResult.StructureCheck != null && (int)(ResultStatus.Grade & scanResult.StructureCheck.CheckStatus) != 0) {
				szValue = scanResult.StructureCheck.TextLabelShort;
				szBuff = szBuff + SpecialSymbol.SetFormatString(szValue, "Left", nParaWidth, "Black", 8, 0) + "\t";
				
				szValue = scanResult.FormatGrade(scanResult.StructureCheck.Grade.ToString());
				if(scanResult.StructureCheck.IsError) {
					nStyle = 2;
					strColor = "Red";
					szValue = szValue + " (" + Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail") + ")";
				}
				else {
					nStyle = 0;
					strColor = "Blue";
					szValue = szValue + " (" + Localizator.Translate("SymbolResult.Text.Light.Good", "Pass") + ")";
				}

				szBuff = szBuff + SpecialSymbol.SetFormatString(szValue, "Left", nValueWidth, strColor, 8, nStyle) + "\n";
			}
			#endregion

			#region code compare result value
			nStyle = 0;
			// All bits of mask 19 must be set in ResultStati, not just one of them, for the code
			// compare row to appear.
			if(scanResult.CodeCompare != null && ((int)scanResult.CodeCompare.ResultStati & 19) == 19) {
				szValue = Localizator.Translate("SymbolResult.Text.CodeCompare", "Code Compare");
				szBuff = szBuff + SpecialSymbol.SetFormatString(szValue, "Left", nParaWidth, "Black", 8, 0) + "\t";

				string strTempValue = "";
				// Any Value other than 1 counts as a failure. A graded failure shows the grade
				// plus "(Fail)" in red, and an ungraded one shows only Fail in brown. A pass shows
				// Pass in blue, with the grade in front when the Grade flag is set.
				if(1 != scanResult.CodeCompare.Value) {
					nStyle = 2;
					strTempValue = Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
					if(0 != (int)(ResultStatus.Grade & scanResult.CodeCompare.ResultStati)) {
						strColor = "Red";
						strTempValue = scanResult.FormatGrade(scanResult.CodeCompare.Grade.ToString()) + " (" + strTempValue + ")";
					}
					else {
						strColor = "Brown";
					}
				}
				else {
					strColor = "Blue";
					nStyle = 0;
					strTempValue = Localizator.Translate("SymbolResult.Text.Light.Good", "Pass");
					if(0 != (int)(ResultStatus.Grade & scanResult.CodeCompare.ResultStati)) {
						strTempValue = scanResult.FormatGrade(scanResult.CodeCompare.Grade.ToString()) + " (" + strTempValue + ")";
					}
				}

				szBuff = szBuff + SpecialSymbol.SetFormatString(strTempValue, "Left", nValueWidth, strColor, 8, nStyle) + "\n";
			}
			#endregion

			#region scan link result
			nStyle = 0;
			// Same layout as the structure row, gated on ScanLinkRes.Status carrying the Grade
			// flag.
			if(scanResult.ScanLinkRes != null && (int)(ResultStatus.Grade & scanResult.ScanLinkRes.Status) != 0) {
				szValue = "Scan Link";
				szBuff = szBuff + SpecialSymbol.SetFormatString(szValue, "Left", nParaWidth, "Black", 8, 0) + "\t";
				
				szValue = scanResult.FormatGrade(scanResult.ScanLinkRes.Grade.ToString());
				if(scanResult.ScanLinkRes.IsError) {
					nStyle = 2;
					strColor = "Red";
					szValue = szValue + " (" + Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail") + ")";
				}
				else {
					nStyle = 0;
					strColor = "Blue";
					szValue = szValue + " (" + Localizator.Translate("SymbolResult.Text.Light.Good", "Pass") + ")";
				}

				szBuff = szBuff + SpecialSymbol.SetFormatString(szValue, "Left", nValueWidth, strColor, 8, nStyle) + "\n";
			}
			#endregion
			
			#region space line
			// Spacer row: one blank cell at size 4 instead of 8, which gives a smaller gap between
			// groups.
			szBuff = szBuff + SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 4, 0) + "\n";
			#endregion

			#region stacked row
			szValue = Localizator.Translate("SymbolResult.Text.StackedRow", "Stacked row") + ":";
			// The row table uses a 23-wide label and 5-wide columns, one per child. Each column is
			// tab-terminated so later per-child rows line up with these indices.
			szRet = SpecialSymbol.SetFormatString(szValue, "Left", 23, "Black", 8, 0) + "\t";
			
			//get each stacked row
			for(int i = 0; i < scanResult.ChildResults.Count; i++) {
				szRet = szRet + SpecialSymbol.SetFormatString(scanResult.ChildResults[i].RowIndex.ToString(), "Left", 5, "Blue", 8, 0);
				szRet = szRet + "\t";
			}

			szBuff += szRet;
			// A trailing blank cell follows the last index before the line break.
			szValue = SpecialSymbol.SetFormatString(" ", "Left", 5, "Black", 8, 0);
			szBuff = szBuff + szValue + "\n";
			#endregion

			#region scan reflectance profile class
			// This row is printed only when the parent has a profile class. Each column shows the
			// child's class number to one decimal, in red with style 2 unless that child's light
			// is Good.
			if(null != stackedResult.ScanReflectanceProfileClass) {
				szValue = Localizator.Translate("SymbolResult.Text.ScanReflectanceProfileClass", "Scan Reflectance Profile") + ":";
				szValue = SpecialSymbol.SetFormatString(szValue, "Left", 23, "Black", 8, 0) + "\t";
				
				for(int i = 0; i < scanResult.ChildResults.Count; i++) {
					ScanResult childScanResult = scanResult.ChildResults[i] as ScanResult;
					if(null != childScanResult && null != childScanResult.ScanReflectanceProfileClass) {
						strColor = (childScanResult.StatusLight != ResultLights.Good) ? "Red" : "Blue";
						nStyle = (childScanResult.StatusLight != ResultLights.Good) ? 2 : 0;
						szValue += SpecialSymbol.SetFormatString(childScanResult.ScanReflectanceProfileClassNumber.ToString("F1"), "Left", 5, strColor, 8, nStyle);
					}
					else if(i <= scanResult.TotalRows - 1) {
						szValue += SpecialSymbol.SetFormatString("ND", "Left", 5, "Red", 8, 2);
					}
					else {
						szValue += SpecialSymbol.SetFormatString(" ", "Left", 5, "Blue", 8, 0);
					}
					
					szValue += "\t";
				}

				szBuff = szBuff + szValue + "\n";
			}
			#endregion

			#region space line
			szBuff = szBuff + SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 4, 0) + "\n";
			#endregion

			#region total grade class
			szValue = Localizator.Translate("SymbolResult.Text.TotalGradeClass", "Total grade class") + ":";
			szValue = SpecialSymbol.SetFormatString(szValue, "Left", 23, "Black", 8, 1) + "\t";
			// Pads with blank columns for half the child count using integer division, so the
			// overall class sits near the middle of the table. For example, 5 children give 2
			// blanks and the value lands in the third column.
			for(int i = 0; i < stackedResult.ChildResults.Count / 2; i++) {
				szValue = szValue + SpecialSymbol.SetFormatString(" ", "Left", 5, "Blue", 8, 1);
				szValue = szValue + "\t";
			}

			strColor = (stackedResult.StatusLight != ResultLights.Good) ? "Red" : "Blue";
			// The overall class uses styles 3 and 1 rather than the 2 and 0 of the per-row cells;
			// its label also uses style 1.
			nStyle = (stackedResult.StatusLight != ResultLights.Good) ? 3 : 1;
			szValue = szValue + SpecialSymbol.SetFormatString(stackedResult.ScanReflectanceProfileClassNumber.ToString("F1"), "Left", 6, strColor, 8, nStyle);
			szBuff = szBuff + szValue + "\n";
			#endregion

			#region space line
			szBuff = szBuff + SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 4, 0) + "\n";
			#endregion

			#region Get the Z module
			// An empty string from the parameter builder means this row is skipped entirely, so no
			// stray newline is added. The code height row below follows the same rule.
			szRet = CreateParameterStringV1FromParameter("SymbolResult.Text.ZModule", "ZModule", "", stackedResult.ZModuleParameter, false, true);
			if(szRet.Length > 0) {
				szBuff = szBuff + szRet + "\n";
			}
			#endregion

			#region Get the Code Height
			szRet = CreateParameterStringV1FromParameter("SymbolResult.Text.CodeHeight", "Code Height", "", stackedResult.CodeHeightParameter, false, true);
			if(szRet.Length > 0) {
				szBuff = szBuff + szRet + "\n";
			}
			#endregion

			return szBuff;
		}
	}
}
