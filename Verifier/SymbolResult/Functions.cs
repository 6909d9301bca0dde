/*
 * Maps barcode symbology enum values to a symbology group, an XML node name, a GS1 yes/no answer
 * and a display text, and formats a result's ID for output. GetCodeGroupfromCodeType is the
 * central classifier, and IsGS1Code builds its answer on those groups. The XML name and display
 * text mappings each test the symbology on their own, so adding a symbology means updating each
 * mapping separately. Most text layout, number localization and image helpers hold no logic of
 * their own and pass their arguments straight to BasicFunctions, so their behavior is set there.
 * The class is static and keeps no state apart from two read-only footer strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Ixberel.IO.Localization;
using Verifier.Device;

namespace Verifier.SymbolResult
{
    public static class Functions
    {
        public static readonly string BRARIVOFooter = ", WelbeZa GmbH   ";//leer am ende wichtig
        public static readonly string BRARIVOFooterUrl = "https://www.vendor.example";

        public static string FormatString(string inputstr, int maxLength, int aligment = -1)
        {
            // When aligment is omitted, -1 is passed through, so callers relying on the default
            // get whatever BasicFunctions does with that value.
            return BasicFunctions.FormatString(inputstr, maxLength, aligment);
        }

        public static string FormatGUID(ResultNode scanResult)
        {
            // A null result returns at once, before any property of it is read.
            if (scanResult == null)
            {
                return SpecialValues.NotAvailableString;
            }
            // Three outcomes in all: no result or no measurement GUID gives
            // SpecialValues.NotAvailableString; otherwise the ID text is returned, with a null or
            // empty ID turned into a single blank.
            string guidText = scanResult.ResultIDString;
            if (string.IsNullOrEmpty(guidText))
            {
                // A blank instead of an empty string keeps the returned text non-empty; for
                // example a result with HasMeasurementGuid true and an empty ResultIDString
                // returns " ".
                guidText = " ";
            }
            // This test comes after the empty-ID check and overrides it: when HasMeasurementGuid
            // is false, any ID text is discarded, so only results with a measurement GUID ever
            // show their ID.
            if (!scanResult.HasMeasurementGuid)
            {
                guidText = SpecialValues.NotAvailableString;
            }
            return guidText;
        }

        //Items from old struct SCANBUFFTYPE used here in this file, that need to be declared here
        public static SymbologiesGroup GetCodeGroupfromCodeType(Symbologies codesymbology)
        {
            // Stays CodeGroup_UNKNOWN when no branch below matches, which is the result for every
            // symbology not listed, so callers must be ready for it. The conditions in this chain
            // don't overlap, so reordering the branches doesn't change any result.
            var BCType = SymbologiesGroup.CodeGroup_UNKNOWN;

            Symbologies BC = codesymbology;
            // Plain EAN, UPC and JAN types and their 2- and 5-digit add-on variants all share the
            // EAN/UPC group, so an add-on symbol can't be told from its main symbol by group
            // alone.
            if ((BC==Symbologies.Code_EAN13) || (BC==Symbologies.Code_EAN8) ||
                (BC==Symbologies.Code_UPCE) || (BC==Symbologies.Code_UPCA) ||
                (BC==Symbologies.Code_JAN13) || (BC==Symbologies.Code_JAN8) ||

                /* Zusatzsymbologien */
                (BC==Symbologies.Code_EAN13AddOn2) || (BC==Symbologies.Code_EAN13AddOn5) ||
                (BC==Symbologies.Code_UPCE_AddOn2) || (BC==Symbologies.Code_UPCE_AddOn5) ||
                (BC==Symbologies.Code_UPCA_AddOn2) || (BC==Symbologies.Code_UPCA_AddOn5) ||
                (BC==Symbologies.Code_JAN13_AddOn2) || (BC==Symbologies.Code_JAN13_AddOn5)) 
            {                                         
                BCType = SymbologiesGroup.CodeGroup_EANUPC;   
                
            }

            else if ((BC==Symbologies.Code_2of5_5BAR_IATA) || (BC==Symbologies.Code_2of5_5BAR_IND) )
            {                       
                // The next two branches give this same 2of5 group; the types are only split over
                // three separate condition lists.
                BCType = SymbologiesGroup.CodeGroup_2of5;               
            }
            else if ((BC==Symbologies.Code_2of5_KOMP) ||
                     (BC==Symbologies.Code_2of5_IDENTICON) ||
                     (BC==Symbologies.Code_2of5_INVERT)
                     )
            {                       
                BCType = SymbologiesGroup.CodeGroup_2of5;  
            }
            else if ( (BC==Symbologies.Code_2of5_INT) ||
                      (BC==Symbologies.Code_2of5_INTITF) ||
                      (BC==Symbologies.Code_2of5_INT_FRACHTBRIEF) ||
                      (BC==Symbologies.Code_2of5_INT_IATA) ||
                      (BC==Symbologies.Code_2of5_INT_DHLExpress) ||
                      (BC==Symbologies.Code_2of5_3BAR_MATRIX) ||
                      (BC==Symbologies.Code_2of5_3BAR_VELRARA) ||
                      (BC==Symbologies.Code_BCD_MATRIX)
                    )
            {
                // Besides the interleaved and 3-bar variants, this list also puts Code_BCD_MATRIX
                // in the 2of5 group.
                BCType = SymbologiesGroup.CodeGroup_2of5;  
            }            
            else if ((BC==Symbologies.Code_39) ||
                     (BC==Symbologies.Code_39PZN) ||
                     (BC==Symbologies.Code_32) ||
                     (BC==Symbologies.Code_39FULLASCII) ||
                     (BC==Symbologies.Code_39RED) ||
                     (BC==Symbologies.Code_39CIP) ||
                     (BC==Symbologies.Code_39STK) ||
                     (BC==Symbologies.Code_39_UPU))

            {            
                // Code_32 and the PZN, FULLASCII, RED, CIP, STK and UPU variants all count as
                // members of the Code 39 group.
                BCType = SymbologiesGroup.CodeGroup_39;     
            }
            else if (BC==Symbologies.Code_93)
            {
                BCType = SymbologiesGroup.CodeGroup_93;     
            }
            else if ( (BC==Symbologies.Code_PLESSEY) ||
                      (BC==Symbologies.Code_MSI) || 
                      (BC==Symbologies.Code_ADS_ANKER) || 
                      (BC==Symbologies.Code_BINAER) )
            {
                // Plessey, MSI, Code_ADS_ANKER and Code_BINAER are all reported as the BINARY
                // group.
                BCType = SymbologiesGroup.CodeGroup_BINARY; 
            }
            else if ((BC==Symbologies.Code_PHARMA) ||
                     (BC==Symbologies.Code_PHARMAMINI))
            {
                BCType = SymbologiesGroup.CodeGroup_PHARMA; 
            }
            else if ((BC==Symbologies.Code_CODABAR) ||
                     (BC==Symbologies.Code_CODABAR18) )
            {
                BCType = SymbologiesGroup.CodeGroup_CODABAR;  
            }
            else if (BC==Symbologies.Code_11)
            {
                BCType = SymbologiesGroup.CodeGroup_11;    
            }            
            else if (BC==Symbologies.Code_13)
            {
                BCType = SymbologiesGroup.CodeGroup_13;    
            }
            else if ((BC==Symbologies.Code_128) ||
                     (BC==Symbologies.Code_128DPD) ||
                     (BC==Symbologies.Code_128DHL) ||
                     (BC==Symbologies.Code_128UPU) ||
                     (BC==Symbologies.Code_128Tassimo) ||
                     (BC==Symbologies.Code_128ChinaAdmin)
                   )
            {                                       
                BCType = SymbologiesGroup.CodeGroup_128;       
            }

            else if ((BC==Symbologies.Code_EAN128) ||
                     (BC==Symbologies.Code_EAN128EVAL) ||
                     (BC==Symbologies.Code_EAN128DHL) ||
                     (BC==Symbologies.Code_EAN128QUELLE) 
                     )
            {                                       
                BCType = SymbologiesGroup.CodeGroup_EAN128;       
            }
            else if ((BC==Symbologies.Code_EAN128Japan) ) 
            {                                       
                // Code_EAN128Japan is tested in its own branch but lands in the same EAN128 group,
                // so IsGS1Code answers true for it as well.
                BCType = SymbologiesGroup.CodeGroup_EAN128;       
            }
            else if ((BC==Symbologies.Code_RSS14) ||
                      (BC==Symbologies.Code_RSSExpanded) ||
                      (BC==Symbologies.Code_RSSLimited) ||
                      (BC==Symbologies.Code_RSS14_Stacked) || 
                      (BC==Symbologies.Code_RSSExpanded_Stacked)) 
            {  
                BCType = SymbologiesGroup.CodeGroup_RSS;
            }
            else if ((BC==Symbologies.Code_PDF417) || 
                     (BC == Symbologies.Code_MicroPDF) ||
                     (BC == Symbologies.Code_MicroPDF_CC_A) ||
                     (BC == Symbologies.Code_MicroPDF_CC_B) )
            {  
                // The MicroPDF CC_A and CC_B variants are classed as PDF417, not as Composite;
                // only the four Code_Composite types below reach the Composite group.
                BCType = SymbologiesGroup.CodeGroup_PDF417; 
            }
            else if ((BC == Symbologies.Code_Composite) ||
                     (BC == Symbologies.Code_Composite_CC_A) ||
                     (BC == Symbologies.Code_Composite_CC_B) ||
                     (BC == Symbologies.Code_Composite_CC_C)  )
            {
                BCType = SymbologiesGroup.CodeGroup_Composite;
            }
            else if ((BC==Symbologies.Code_Datamatrix_ECC200) ||
                      (BC==Symbologies.Code_Datamatrix_PPN) ||
                      (BC==Symbologies.Code_PostDatamatrix))
            {                                       
                // Plain DataMatrix and its PPN and Post variants stay apart from the GS1
                // DataMatrix group below, which is how IsGS1Code tells them apart.
                BCType = SymbologiesGroup.CodeGroup_Datamatrix;
            }
            else if ((BC==Symbologies.Code_GS1_Datamatrix_ECC200) ||
                     (BC==Symbologies.Code_GS1_Datamatrix_EFPIA) ||
                     (BC==Symbologies.Code_GS1_CryptoCode))
            {                                       
                BCType = SymbologiesGroup.CodeGroup_GS1Datamatrix;
            }
             else if ((BC==Symbologies.Code_Aztec) ||
                     (BC==Symbologies.Code_AztecCompact))
            {                                       
                BCType = SymbologiesGroup.CodeGroup_Aztec;
            }
            else if ((BC==Symbologies.Code_QR) ||
                     (BC==Symbologies.Code_MiniQR) ||
                     (BC==Symbologies.Code_QR_Mode_1) )
            {                                       
                // Mini QR and Code_QR_Mode_1 share the plain QR group; only Code_GS1_QR gets the
                // separate GS1 QR group.
                BCType = SymbologiesGroup.CodeGroup_QR;
            }
            else if ((BC==Symbologies.Code_GS1_QR))  
            {                                       
                BCType = SymbologiesGroup.CodeGroup_GS1QR;
            }
            else if ((BC==Symbologies.ApertureMeasure) || (BC==Symbologies.MeasurementProgram))
            {
                // ApertureMeasure and MeasurementProgram share one group, so they don't fall
                // through to UNKNOWN.
                BCType = SymbologiesGroup.CodeGroup_MeasureProgram;
            }   
            else if (BC == Symbologies.Code_DotCode)
            {
                BCType = SymbologiesGroup.CodeGroup_DotCode;
            }
            else if (BC == Symbologies.Code_HanXin)
            {
                BCType = SymbologiesGroup.CodeGroup_HanXin;
            }
            return BCType;
        }

        public static string GetXmlNodeNamefromCodeType(Symbologies codesymbology)
        {
            // Maps a symbology to a fixed node name, or to an empty string when it has no entry;
            // for example Code_EAN13AddOn2, Code_MiniQR and Code_AztecCompact all return "". An
            // empty string is not a valid XML element name, so callers must check for it before
            // building a node.
            string retStr = "";

            Symbologies BC = codesymbology;
            if ((BC==Symbologies.Code_EAN13))
            {
                // Each symbology is compared by exact value and maps to one literal. The names
                // don't always follow the enum names, e.g. Code_UPCE gives "CODEEANUPCE" and
                // Code_EAN128Japan gives "CODEGS1JPN", so they can't be derived from ToString.
                retStr = "CODEEAN13";
            }
            else
            if ((BC==Symbologies.Code_EAN8))
            {
                retStr = "CODEEAN8";
            }
            else
            if ((BC==Symbologies.Code_UPCE))
            {
                retStr = "CODEEANUPCE";
            }
            else
            if ((BC==Symbologies.Code_UPCA))
            {
                retStr = "CODEEANUPCA";
            }
            else
            if ((BC==Symbologies.Code_2of5_5BAR_IATA))
            {
                retStr = "CODE2OF5BAR5IATA";
            }
            else
            if ((BC==Symbologies.Code_2of5_5BAR_IND))
            {
                retStr = "CODE2OF5BAR5IND";
            }
            else
            if ((BC==Symbologies.Code_2of5_INT))
            {
                // Each interleaved 2of5 variant has its own node name here, although
                // GetCodeGroupfromCodeType folds them all into one 2of5 group.
                retStr = "CODE2OF5INT";
            }
            else
            if (BC==Symbologies.Code_2of5_INTITF)
            {
                retStr = "CODE2OF5INTITF";
            }
            else if (BC==Symbologies.Code_2of5_INT_FRACHTBRIEF)
            {
                retStr = "CODE2OF5INTFRACHTBRIEF";
            }
            else if (BC==Symbologies.Code_2of5_INT_IATA)
            {
                retStr = "CODE2OF5INTIATA";
            }
            else if (BC==Symbologies.Code_2of5_INT_DHLExpress)
            {
                retStr = "CODE2OF5INTDHLEXPRESS";
            }
            else
            if ((BC==Symbologies.Code_2of5_3BAR_MATRIX))
            {
                retStr = "CODE2OF5BAR3MATRIX";
            }
            else
            if ((BC==Symbologies.Code_2of5_3BAR_VELRARA))
            {
                retStr = "CODE2OF5BAR3VELRARA";
            }
            else
            if ((BC==Symbologies.Code_39))
            {
                retStr = "CODE39";
            }
            else
            if ((BC==Symbologies.Code_39PZN))
            {
                retStr = "CODE39PZN";
            }
            else
            if ((BC==Symbologies.Code_32))
            {
                retStr = "CODE32";
            }
            else
            if ((BC==Symbologies.Code_39FULLASCII))
            {
                retStr = "CODE39FULLASCII";
            }
            else
            if ((BC==Symbologies.Code_39RED))
            {
                retStr = "CODE39RED";
            } 
            else
            if ((BC==Symbologies.Code_39_UPU))
            {
                retStr = "CODE39UPU";
            } 
            else
            if ((BC==Symbologies.Code_93))
            {
                retStr = "CODE93";
            }
            else
            if ((BC==Symbologies.Code_PLESSEY))
            {
                retStr = "CODEPLESSEY";
            }
            else
            if ((BC==Symbologies.Code_MSI))
            {
                retStr = "CODEMSI";
            }
            else
            if ((BC==Symbologies.Code_PHARMA))
            {
                retStr = "CODEPHARMA";
            }
            else
            if ((BC==Symbologies.Code_CODABAR))
            {
                retStr = "CODABAR";
            }
            else
            if ((BC==Symbologies.Code_CODABAR18))
            {
                retStr = "CODABAR18";
            }
            else
            if ((BC==Symbologies.Code_128))
            {
                retStr = "CODE128";
            }
            else
            if ((BC==Symbologies.Code_128DPD))
            {
                retStr = "CODE128DPD";
            }
            else
            if ((BC==Symbologies.Code_128DHL))
            {
                retStr = "CODE128DHL";
            }
            else
            if ((BC==Symbologies.Code_128UPU))
            {
                retStr = "CODE128UPU";
            }
            else
            if ((BC==Symbologies.Code_128Tassimo))
            {
                retStr = "CODE128TASSIMO";
            }
            else
            if ((BC==Symbologies.Code_128ChinaAdmin))
            {
                // Code_128ChinaAdmin maps to "CODE128DRUGCHINA", a name that doesn't match its
                // enum name.
                retStr = "CODE128DRUGCHINA";
            }
            else
            if ((BC==Symbologies.Code_EAN128))
            {
                retStr = "CODEEAN128";
            }
            else
            if ((BC==Symbologies.Code_EAN128EVAL))
            {
                // This name and "CodeEAN128QUELLE" are mixed case, unlike most entries. XML names
                // are case-sensitive, so each literal must match exactly the node name used
                // wherever these nodes are read or written.
                retStr = "CodeEAN128EVAL";
            }
            else
            if ((BC==Symbologies.Code_EAN128DHL))
            {
                retStr = "CODEEAN128DHL";
            }
            else
            if ((BC==Symbologies.Code_EAN128QUELLE))
            {
                retStr = "CodeEAN128QUELLE";
            }
            else
            if ((BC==Symbologies.Code_EAN128Japan))
            {
                retStr = "CODEGS1JPN";
            }
            else
            if ((BC==Symbologies.Code_RSS14))
            {
                retStr = "CODERSS14";
            }
            else if ((BC==Symbologies.Code_RSSExpanded))
            {
                retStr = "CODERSSEXPANDED";
            }
            else if ((BC==Symbologies.Code_RSSLimited))
            {
                retStr = "CODERSSLIMITED";
            }
            else
            if ((BC==Symbologies.Code_RSS14_Stacked))
            {
                retStr = "CODERSS14STACKED";
            }
            else
            if ((BC==Symbologies.Code_RSSExpanded_Stacked))
            {
                retStr = "CODERSSEXPANDEDSTACKED";
            }
            else
            if ((BC==Symbologies.Code_Datamatrix_ECC200))
            {
                // Code_Datamatrix_ECC200 and Code_PostDatamatrix get different names here although
                // they share a group.
                retStr = "DATAMATRIX";
            }
            else if ((BC==Symbologies.Code_PostDatamatrix))
            {
                retStr = "POSTMATRIX";
            }
            else
            if ((BC==Symbologies.Code_Datamatrix_PPN))
            {
                retStr = "DATAMATRIXPPN";
            }
            else
            if ((BC==Symbologies.Code_GS1_Datamatrix_ECC200))
            {
                retStr = "GS1DATAMATRIX";
            }
            else
            if ((BC==Symbologies.Code_GS1_Datamatrix_EFPIA))
            {
                retStr = "GS1DATAMATRIXEFPIA";
            }
            else if ((BC==Symbologies.Code_GS1_CryptoCode))
            {
                retStr = "GS1DATAMATRIXCRYPTOCODE";
            }
            else if ((BC==Symbologies.Code_Aztec))
            {
                retStr = "CODEAZTEC";
            }
            else if ((BC==Symbologies.Code_PDF417))
            {
                retStr = "PDF417";
            }
            else if ((BC == Symbologies.Code_MicroPDF))
            {
                retStr = "MICROPDF417";
            }
            else if ((BC == Symbologies.Code_Composite))
            {
                // Only the base Code_Composite has a name; its CC_A, CC_B and CC_C variants, like
                // the MicroPDF CC variants, end in the empty fallback.
                retStr = "CodeComposite";
            }
            else if ((BC==Symbologies.Code_QR))
            {
                retStr = "QRCODE";
            }
            else if ((BC==Symbologies.Code_GS1_QR))
            {
                retStr = "QRCODEGS1";
            }
            else if ((BC == Symbologies.Code_DotCode))
            {
                retStr = "DOTCODE";
            }
            else if ((BC == Symbologies.Code_HanXin))
            {
                retStr = "CODEHANXIN";
            }

            else if ((BC==Symbologies.MeasurementProgram))
            {
                retStr = "MeasurementProgram";
            }
            else if ((BC==Symbologies.ApertureMeasure))
            {
                retStr = "ApertureMeasure";
            }
            else
            {
                // Every symbology not matched above ends here, including the JAN, add-on, Code_11,
                // Code_13, Code_39CIP and Code_39STK types that GetCodeGroupfromCodeType does
                // classify.
                retStr = "";
            }

            return retStr;
        }

        // new function (add at 26 October 08) ============>
        public static bool IsGS1Code(Symbologies symbology)
        {

            // True when the group is EAN/UPC, EAN128, RSS, GS1 DataMatrix or GS1 QR, or when the
            // symbology is exactly Code_2of5_INTITF. That type needs its own test because its
            // group is the general 2of5 group, and other 2of5 members give false. Each group test
            // calls GetCodeGroupfromCodeType again, but || stops at the first match. For example,
            // Code_EAN8 needs one call, while Code_Composite runs through all five group tests and
            // the INTITF test and returns false.
            if (GetCodeGroupfromCodeType(symbology) == SymbologiesGroup.CodeGroup_EANUPC ||
                GetCodeGroupfromCodeType(symbology) == SymbologiesGroup.CodeGroup_EAN128 ||
                GetCodeGroupfromCodeType(symbology) == SymbologiesGroup.CodeGroup_RSS ||
                GetCodeGroupfromCodeType(symbology) == SymbologiesGroup.CodeGroup_GS1Datamatrix ||
                symbology == Symbologies.Code_2of5_INTITF || 
                GetCodeGroupfromCodeType(symbology) == SymbologiesGroup.CodeGroup_GS1QR )
            {
                return true;
            }
            return false;
        }
        //====================> add end

        /// <summary>
        /// ergibt einen mehrzeiligen Text mit der nun/mögl
        /// </summary>
        /// <param name="dc">das aufrufende Fenster</param>
        /// <param name="text">Eingabestring</param>
        /// <param name="font">benutzte Schriftart</param>
        /// <param name="proposedWidth">funktion soll mehrzeilig eingestellt werden</param>
        /// <param name="breakWord">kann in Zeile umgebrochen werden</param>
        /// <param name="separatorchar">speziellen Zeichenersatz auf folgende Zeile übernehmen</param>
        public static string GetManyLinesTextFromLongString(IDeviceContext dc, string text, Font font, int proposedWidth, bool breakWord, string separatorchar)
        {
            // All arguments are passed straight through; the device context is only handed on, so
            // any text measuring with it happens inside BasicFunctions.
            return BasicFunctions.GetManyLinesTextFromLongString(dc, text, font, proposedWidth, breakWord, separatorchar);
        }

        /// <summary>
        /// ergibt alle Texts pro Zeile als Stringliste
        /// </summary>
        /// <param name="text">Eingabestring</param>
        /// <param name="font">benutzte Schriftart</param>
        /// <param name="proposedWidth">funktion soll mehrzeilig eingestellt werden</param>
        /// <param name="breakWord">kann in Zeile umgebrochen werden</param>
        /// <param name="lines">jede Zeile</param>
        public static void GetTextsPerLine(IDeviceContext dc, string text, Font font, int proposedWidth, bool breakWord, ref List<string> lines)
        {
             // lines is passed by ref, so BasicFunctions may fill it or replace it with a new list
             // object, and the caller's variable then refers to that list.
             BasicFunctions.GetTextsPerLine(dc, text, font, proposedWidth, breakWord, ref lines);
        }

        /// <summary>
        /// ergibt hier maximale Bildschirmbreite in Zeichenanzahl
        /// </summary>
        /// <param name="dc">das aufrufende Fenster</param>
        /// <param name="str">Eingabestring</param>
        /// <param name="font">benutzte Schriftart</param>
        /// <param name="wordBreak">welche Umbruch</param>
        /// <param name="pageWidth">feste Breite</param>
        public static int GetMaxCharsOfOneRow(IDeviceContext dc, string str, System.Drawing.Font font, bool wordBreak, int pageWidth)
        {
            // The row width in characters comes entirely from BasicFunctions; this method adds no
            // check or adjustment of its own.
            return BasicFunctions.GetMaxCharsOfOneRow(dc, str, font, wordBreak, pageWidth);
        }

        public static string LocalizeNumberString(string innumber, int demicalPlace)
        {
            // The string is forwarded as is; parsing and formatting of innumber happen in
            // BasicFunctions.
            return BasicFunctions.LocalizeNumberString(innumber, demicalPlace);
        }

        public static string LocalizeNumber(double innumber, int demicalPlace)
        {
            // Gives the same result as the three-argument overload called with usedefaultlang
            // false.
            return BasicFunctions.LocalizeNumber(innumber, demicalPlace);
        }
        public static string LocalizeNumber(double innumber, int demicalPlace, bool usedefaultlang)
        {
            // false keeps the formatting of the two-argument overload; true calls
            // BasicFunctions.LocalizeNumberNeutral instead, with the same number and decimal
            // places.
            if (!usedefaultlang)
            {
                return BasicFunctions.LocalizeNumber(innumber, demicalPlace);
            }
            else
            {
                return BasicFunctions.LocalizeNumberNeutral(innumber, demicalPlace);
            }
        }

        public static string translateSymbologySpecial(Symbologies symbologyID)
        {
            string info="";
            // Code_128DHL gets a fixed text and never goes through the localizer, so a translation
            // entry for it has no effect here.
            if (symbologyID == Symbologies.Code_128DHL)
            {
                info = "Code 128 DHL";
            }
            else
            {
                // Other values build the key from "Symbology.Text." plus the enum name, e.g.
                // Code_93 gives "Symbology.Text.Code_93". The second argument is the enum's
                // numeric value in angle brackets, e.g. "<42>" for a value of 42. For a value with
                // no enum name, ToString returns the number, so the key then ends in digits.
                info = Localizator.Translate("Symbology.Text." + symbologyID.ToString(), "<" + ((Int32)symbologyID).ToString() + ">");              
            }
            return info;
        }

        /// <summary>
        /// Ergibt den mehrzeiligen String aus einer zweiteiligen Spalte links mit fester Breite; enthält auch Begrenzungszeigen
        /// </summary>
        public static string PrintStringWithManyRowsInSecondColumn(string firstColumnLabel, string secondColumnString, string prefixstr, string prefixSecondColumn, int firstColumnLength, int secondColumnWidth, Font printedFont, bool breakWord)
        {
            // Both column texts, the prefixes, the widths and the font are passed on unchanged;
            // the layout is built entirely in BasicFunctions.
            return BasicFunctions.PrintStringWithManyRowsInSecondColumn(firstColumnLabel, secondColumnString, prefixstr, prefixSecondColumn, firstColumnLength, secondColumnWidth, printedFont, breakWord);
        }
       
        /// <summary>
        /// ergibt einen mehrzeiligen String mit fester Bildschirmbreite
        /// </summary>
        /// <param name="printedString">Eingabestring</param>
        /// <param name="pageWidth">feste Breite, wenn gefordrt</param>
        /// <param name="printedFont">benutzte Schriftart</param>
        /// <param name="breakWord">Umbruch</param>
        /// <param name="blueSymbol">ehem. blaues Symbol</param>
        public static string PrintStringWithManyRows(string printedString, int pageWidth, System.Drawing.Font printedFont, bool breakWord, string blueSymbol)
        {
            // blueSymbol is only handed on; how it appears in the output is decided in
            // BasicFunctions.
            return BasicFunctions.PrintStringWithManyRows(printedString, pageWidth, printedFont, breakWord, blueSymbol);           
        }
        public static Bitmap ResizeImage(Bitmap imgToResize, float width, float height)
        { 
            // The input bitmap is handed over as is; whether a new image comes back, and who must
            // dispose of which bitmap, is decided in BasicFunctions.
            return BasicFunctions.ResizeImage(imgToResize, width, height);
        }
    }
}
