/*
 * Builds the per-scan CSV columns and drives printing for a scan document.
 * CreateADBandCommentString works through a fixed sequence of columns: error, warning and info
 * lists, order number, comments, file path, article-database fields and 30 structure-check fields.
 * Each value is computed in its own try/catch and handed, with its label, to
 * checkAndSetColumnForCSVExport, which fills two local builders that are then appended to the
 * caller's header and content strings. NormalizeSeparator, GetRootSymbolResultNode and
 * ToWellFormedString are small helpers for the separator, the result tree and value quoting. Print
 * and ShowPrintDialog pick a text view by measure type, creating and caching it on first use and
 * switching views around the print. For multi measurements, both can then print every child
 * document when two user settings allow it.
 */
using System;
using System.Text;
using System.Configuration;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Ixberel.VrfDataServerClient;
using Verifier.Device;
using Ixberel.IO.Configuration;
using Verifier.SymbolResult;

namespace Verifier.Controls
{
    public partial class ScanDocument : DocumentBase, IDocument, IDocumentScan,IDocumentFile, IDocumentExport, IDocumentPrint
    {
        #region Private Methodes



        /// <summary>
        /// Produces the header and content fragments for one scan result. The column order is fixed
        /// by the sequence of calls below, so reordering them changes the CSV layout. A failure in
        /// one value blanks only that column and does not abort the export. Each column label is
        /// passed whether or not data exists; when no data exists, its value is an empty string.
        /// columArray and separator are forwarded unchanged to every checkAndSetColumnForCSVExport
        /// call.
        /// </summary>
        private void CreateADBandCommentString(ref string csvHeader,ref string csvContent,
                                               SymbolResult.ResultNode scanresult, AdministrativeData administrative, CommentData comment, string[] columArray)
        {

            // With no scan result, the method returns before building anything, so csvHeader and
            // csvContent keep exactly what the caller passed in.
            if (scanresult == null) { return; }
            // Semicolon is the fallback. Any exception from the configuration lookup, such as a
            // missing CSVEXPORT node or SEPARATOR attribute, is swallowed and leaves this default
            // in place.
            string separator = ";";
            try
            {
                separator = Ixberel.IO.Configuration.Configuration.User.Xml["CSVEXPORT"].Attributes["SEPARATOR"].Value;
            }
            catch 
            {
            }
            // The configuration may store a tab as the two characters backslash and t; this turns
            // that text into a real tab before any column is written.
            this.NormalizeSeparator(ref separator);
            // The builders collect only this method's columns; they are joined onto the caller's
            // strings once, at the very end.
            StringBuilder headerbuilder = new StringBuilder();
            StringBuilder contentbuilder = new StringBuilder();
            // text is reused: first to gather message lines, later to hold column labels taken
            // from the article database.
            string text = string.Empty;
            string result = "";

            //Errors
            try 
            {
                // idx counts only messages of the category being collected, so numbering restarts
                // at 0 for each list. For entries [error, warning, error], the two errors get idx
                // 0 and 1, and the warning list later gives its single entry idx 0.
                int idx = 0;
                string buffer = "";
                text = "";
                // ErrorArray takes precedence: ErrorV2Array is read only when ErrorArray is empty,
                // so the two lists are never merged into one column.
                if (scanresult.ErrorArray.Count > 0)
                {
                    for (int i = 0; i < scanresult.ErrorArray.Count; i++)
                    {
                        Verifier.SymbolResult.ErrorMessage errmessage = scanresult.ErrorArray[i];
                        if (errmessage.IsError)
                        {
                            buffer = Verifier.SymbolResult.ResultNode.CreateErrorMessage(errmessage, idx, scanresult);
                            // Each message is followed by a newline. Two matches give "a\nb\n",
                            // and no matches leave the value empty.
                            text = text + buffer + "\n";
                            idx++;
                        }
                    }
                }
                else if (scanresult.ErrorV2Array.Count > 0)
                {
                    for (int i = 0; i < scanresult.ErrorV2Array.Count; i++)
                    {
                        Verifier.SymbolResult.ErrorMessageV2 errmessageV2 = scanresult.ErrorV2Array[i];
                        if (errmessageV2.IsError)
                        {
                            buffer = Verifier.SymbolResult.ResultNode.CreateErrorMessageV2(scanresult, errmessageV2, idx);
                            text = text + buffer + "\n";
                            idx++;
                        }
                    }
                }
                result = text;
            }
            catch 
            {
                // Any exception, for example from a null ErrorArray, blanks the whole column
                // rather than keeping the lines gathered so far.
                result = "";
            }
            // The flag passed here is false for every column up to the structure check; only the
            // code-analysis and Field columns pass true.
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "List of Errors", result, false, columArray, separator);

            //Warning
            try 
            {
                // Same scan as for errors, but filtering on IsWarning, with its own idx starting
                // at 0 and the same ErrorArray-first rule.
                int idx = 0;
                string buffer = "";
                text = "";
                if (scanresult.ErrorArray.Count > 0)
                {
                    for (int i = 0; i < scanresult.ErrorArray.Count; i++)
                    {
                        Verifier.SymbolResult.ErrorMessage errmessage = scanresult.ErrorArray[i];
                        if (errmessage.IsWarning)
                        {
                            buffer = Verifier.SymbolResult.ResultNode.CreateErrorMessage(errmessage, idx, scanresult);
                            text = text + buffer + "\n";
                            idx++;
                        }
                    }
                }
                else if (scanresult.ErrorV2Array.Count > 0)
                {
                    for (int i = 0; i < scanresult.ErrorV2Array.Count; i++)
                    {
                        Verifier.SymbolResult.ErrorMessageV2 errmessageV2 = scanresult.ErrorV2Array[i];
                        if (errmessageV2.IsWarning)
                        {
                            buffer = Verifier.SymbolResult.ResultNode.CreateErrorMessageV2(scanresult, errmessageV2, idx);
                            text = text + buffer + "\n";
                            idx++;
                        }
                    }
                }
                result = text;
            }
            catch 
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "List of Warnings", result, false, columArray, separator);
            //Info
            try
            {
                // Third pass over the same lists, keeping only entries flagged IsInfoMsg.
                int idx = 0;
                string buffer = "";
                text = "";
                if (scanresult.ErrorArray.Count > 0)
                {
                    for (int i = 0; i < scanresult.ErrorArray.Count; i++)
                    {
                        Verifier.SymbolResult.ErrorMessage errmessage = scanresult.ErrorArray[i];
                        if (errmessage.IsInfoMsg)
                        {
                            buffer = Verifier.SymbolResult.ResultNode.CreateErrorMessage(errmessage, idx, scanresult);
                            text = text + buffer + "\n";
                            idx++;
                        }
                    }
                }
                else if (scanresult.ErrorV2Array.Count > 0)
                {
                    for (int i = 0; i < scanresult.ErrorV2Array.Count; i++)
                    {
                        Verifier.SymbolResult.ErrorMessageV2 errmessageV2 = scanresult.ErrorV2Array[i];
                        if (errmessageV2.IsInfoMsg)
                        {
                            buffer = Verifier.SymbolResult.ResultNode.CreateErrorMessageV2(scanresult, errmessageV2, idx);
                            text = text + buffer + "\n";
                            idx++;
                        }
                    }
                }
                result = text;
            }
            catch 
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "List of Info", result, false, columArray, separator);
            //OrderNumber
            try
            {
                // A null administrative object throws here, and the catch turns it into an empty
                // Order Number value.
                result = administrative.Ordernumber;
            }
            catch 
            {
              result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "Order Number", result, false, columArray, separator);
            //User Comment
            try 
            {
                // The three comment columns each read from comment separately, so a null comment
                // gives three empty values.
                result = comment.User;
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "User Comment", result, false, columArray, separator);
            //GS1EduComment
            try 
            {
                result = comment.GS1Educational;
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "GS1 Educational Comment", result, false, columArray, separator);
            //GS1BusComment
            try 
            {
                result = comment.GS1Business;
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "GS1 Business Comment", result, false, columArray, separator);
            //Filename
            try 
            {
                // A null or empty _filename is reported as the literal "None". An exception from
                // the path lookup gives an empty value, so the two cases stay distinguishable in
                // the output.
                if (!string.IsNullOrEmpty(_filename))
                {
                    result = VrfDataServerDllClient.getDisplayPathName(_filename);
                }   
                else
                {
                    result = "None";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "File Path", result, false, columArray, separator);


            // showADB gates every article-database column below; when it is false, those columns
            // still appear, but with empty values.
            bool showADB = false;
            // All three flags IsParam, Calculate and Report must be set: the mask keeps only those
            // bits and compares them with all three. For example, Report|Calculate without IsParam
            // fails the test. This check is outside any try block, so an exception raised here
            // leaves the method.
            if ((scanresult.ADBResult != null) &&
                (scanresult.ADBResult.Datasets.Count > 0) &&
                ( (scanresult.ADBResult.ResultStati & (ResultStatus.IsParam |ResultStatus.Calculate | ResultStatus.Report) ) == (ResultStatus.Report | ResultStatus.Calculate | ResultStatus.IsParam ))
                )
            {
                showADB = true;
            }
            //Gefunden
            try
            {
                if (showADB == true)
                {
                    // Only the Found outcome maps to "True"; any other ADBResult value is written
                    // as "False".
                    result = (scanresult.ADBResult.Result == ParameterADB.ADBResult.Found) ? "True" : "False";
                }
                else
                {
                    result = "";
                }
            }
            catch 
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "Article Found", result, false, columArray, separator);
            
            //Pruefwert
             try
             {
                 if( showADB == true )
                 {
                     // A ValueGrade of 1 or more gives "Pass", while 0 or a negative grade gives
                     // "Fail".
                     result = scanresult.ADBResult .ValueGrade > 0 ? "Pass" : "Fail";    
                 }
                 else
                 {
                     result = "";
                 }
             }
             catch
             {
                 result = "";
             }
             checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "Check Value", result, false, columArray, separator);

            //SI
            try
            {
                if (showADB == true)
                {
                   // Only the first dataset is exported; any further entries in Datasets are
                   // ignored by every article column.
                   result = scanresult.ADBResult.Datasets[0].Type;
                }
                else
                {
                    result = "";
                }
            }
            catch 
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "SI", result, false, columArray, separator);

            //EAN
            try
            {
                if (showADB == true) 
                {
                   result = scanresult.ADBResult.Datasets[0].BarCode;
                }
                else
                { 
                    result = "";
                }
            }
            catch 
            {
                result = ""; 
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "Bar Code", result, false, columArray, separator);

            //Version
            try
            {

                if (showADB == true)
                {
                    result = scanresult.ADBResult.Datasets[0].Layout;
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "Version", result, false, columArray, separator);

            //Trigger
            try
            {

                if (showADB == true)
                {
                    result = scanresult.ADBResult.Datasets[0].Trigger;
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "Trigger", result, false, columArray, separator);


            //Description
            if( scanresult.ADBResult != null && !string.IsNullOrEmpty( scanresult.ADBResult.DatasetGWW.DescriptionLabel ))
            {
                // A non-empty label from DatasetGWW replaces the default column name.
                text = scanresult.ADBResult.DatasetGWW.DescriptionLabel;
            }
            else
            {
                   text = "Article Description";
            }
            try
            {
                if (showADB == true)
                {
                    result = scanresult.ADBResult.Datasets[0].Description;
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            // Passes text as the label rather than a fixed string, so the header carries whichever
            // name was chosen above.
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, text, result, false, columArray, separator);

            //Preis
            try
            {
                if (showADB == true)
                {
                    result = scanresult.ADBResult.Datasets[0].Price;
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "Article Price", result, false, columArray, separator);

            //Value
            try
            {
                if (showADB == true)
                {
                    result = scanresult.ADBResult.Datasets[0].Offer;
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "Value", result, false, columArray, separator);


            //Offer Type
            if( scanresult.ADBResult != null && !string.IsNullOrEmpty( scanresult.ADBResult.DatasetGWW.OfferTypeLabel ))
            {
                text = scanresult.ADBResult.DatasetGWW.OfferTypeLabel;
            }
            else
            {
                text = "Offer Type";
            }

            try
            {

                if (showADB == true)
                {
                    
                    result = scanresult.ADBResult.Datasets[0].OfferType;
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            // The value still comes from the first dataset only and stays empty when showADB is
            // false.
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, text, result, false, columArray, separator);



            //Condition
            if( scanresult.ADBResult != null && !string.IsNullOrEmpty( scanresult.ADBResult.DatasetGWW.ConditionLabel ))
            {
                text = scanresult.ADBResult.DatasetGWW.ConditionLabel;
            }
            else
            {
                text = "Condition";
            }

            try
            {

                if (showADB == true)
                {

                    result = scanresult.ADBResult.Datasets[0].Condition;
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, text, result, false, columArray, separator);


            //Comment 1
            if( scanresult.ADBResult != null && !string.IsNullOrEmpty( scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label ))
            {
                text = scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label;
            }
            else
            {
                text = "Comment 1";
            }

            try
            {

                if (showADB == true)
                {

                    result = scanresult.ADBResult.Datasets[0].AdditionalDesription1;
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, text, result, false, columArray, separator);

            //Comment 2
            if( scanresult.ADBResult != null && !string.IsNullOrEmpty( scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label ))
            {
                text = scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label;
            }
            else
            {
                text = "Comment 2";
            }

            try
            {

                if (showADB == true)
                {

                    result = scanresult.ADBResult.Datasets[0].AdditionalDesription2;
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, text, result, false, columArray, separator);

            //Comment 3
            if( scanresult.ADBResult != null && !string.IsNullOrEmpty( scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label ))
            {
                text = scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label;
            }
            else
            {
                text = "Comment 3";
            }

            try
            {

                if (showADB == true)
                {

                    result = scanresult.ADBResult.Datasets[0].AdditionalDesription3;
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, text, result, false, columArray, separator);

            //Valid From
            if( scanresult.ADBResult != null && !string.IsNullOrEmpty( scanresult.ADBResult.DatasetGWW.ValidFromLabel ))
            {
                text = scanresult.ADBResult.DatasetGWW.ValidFromLabel;
            }
            else
            {
                text = "Valid From";
            }
            try
            {

                if (showADB == true)
                {

                    result = scanresult.ADBResult.Datasets[0].ValidFrom;
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, text, result, false, columArray, separator);

            //Valid To
            if( scanresult.ADBResult != null && !string.IsNullOrEmpty( scanresult.ADBResult.DatasetGWW.ValidToLabel ))
            {
                text = scanresult.ADBResult.DatasetGWW.ValidToLabel;
            }
            else
            {
                text = "Valid To";
            }

            try
            {

                if (showADB == true)
                {

                    result = scanresult.ADBResult.Datasets[0].ValidTo;
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, text, result, false, columArray, separator);


            //Production Date
            try
            {
                // The date columns below copy the dataset's strings as they are, with fixed header
                // names and no label override.
                if (showADB == true)
                {
                   result = scanresult.ADBResult.Datasets[0].ProductDates;
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "Production Date", result, false, columArray, separator);

            //Due Date
             try
             {
                 if (showADB == true)
                 {
                     result = scanresult.ADBResult.Datasets[0].DueDates;
                 }
                 else
                 {
                     result = "";
                 }
             }
             catch
             {
                 result = "";
             }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "Due Date", result, false, columArray, separator);

            //Packaging Date
            try
            {
                if (showADB == true)
                {
                    result = scanresult.ADBResult.Datasets[0].PackDates;
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "Packaging Date", result, false, columArray, separator);

            //Best Before Date
            try
            {
                if (showADB == true)
                {
                    result = scanresult.ADBResult.Datasets[0].BestBeforDates;
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "Best Before Date", result, false, columArray, separator);

            //Expiration Date
            try
            {
                if (showADB == true)
                {
                    result = scanresult.ADBResult.Datasets[0].ExpirationDates;
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "Expiration Date", result, false, columArray, separator);



            #region StructureCheck
            // The structure check is shown by default and turned off only when it is missing or
            // its CheckStatus is None.
            bool showStructureCheck = true;
            if( (scanresult.StructureCheck == null) ||
                (scanresult.StructureCheck.CheckStatus == ResultStatus.None) )
            {
                showStructureCheck = false;
            }

            //Code Analysis Grade
            try
            {
                if (showStructureCheck == true)
                {
                    // The grade is converted to a string first and then passed through the
                    // result's FormatGrade.
                    result = scanresult.FormatGrade(scanresult.StructureCheck.Grade.ToString());

                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "Code Analysis Grade", result, true, columArray, separator);

            //Code Analysis Type
            try
            {
                if (showStructureCheck == true)
                {
                    result = scanresult.StructureCheck.CheckType.ToString();
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "Code Analysis Type", result, true, columArray, separator);

            //Code Analysis Automat
            try
            {
                if (showStructureCheck == true)
                {
                    // IsStructureCheck chooses the source: TextLabel when it is true, otherwise
                    // Automat.
                    if (scanresult.StructureCheck.IsStructureCheck == true) { result = scanresult.StructureCheck.TextLabel; }
                    else { result = scanresult.StructureCheck.Automat; }
                }
                else
                {
                    result = "";
                }
            }
            catch
            {
                result = "";
            }
            checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, "Code Analysis Automat", result, true, columArray, separator);

            //Field 1-30
            for (int j = 1; j < 31; j++)
            {
                text = "Field " + j.ToString();
                try
                {
                    if (showStructureCheck == true)
                    {
                       
                        // j is one-based and the list is zero-based, hence j-1. With 12 fields,
                        // Field 1 to Field 12 read Fields[0] to Fields[11], and Field 13 to Field
                        // 30 are empty.
                        if ( j <= scanresult.StructureCheck.Fields.Count)
                        {
                            // A field that has any errors is exported as empty instead of showing
                            // its partly decoded content.
                            if ( scanresult.StructureCheck.Fields[j-1].Errors.Count > 0)
                            {
                                result = "";
                            }
                            else
                            {
                                // A non-empty Term wins. Otherwise, the pair order depends on
                                // IsStructureCheck: Value "X" with ValueID "01" gives "X: 01" when
                                // it is true and "01: X" when it is false.
                                if (string.IsNullOrEmpty(scanresult.StructureCheck.Fields[j - 1].Term))
                                {
                                    if (scanresult.StructureCheck.IsStructureCheck == true) { result = scanresult.StructureCheck.Fields[j - 1].Value + ": " + scanresult.StructureCheck.Fields[j - 1].ValueID; }
                                    else { result = scanresult.StructureCheck.Fields[j - 1].ValueID + ": " + scanresult.StructureCheck.Fields[j - 1].Value; }

                                }
                                else
                                {
                                    result = scanresult.StructureCheck.Fields[j - 1].Term;
                                }
                            }
                        }
                        else
                        {
                            result = "";
                        }
                    }
                    else
                    {
                        result = "";
                    }
                }
                catch { result = ""; }
                // The label is generated as "Field " plus j, so the headers run from "Field 1" to
                // "Field 30".
                checkAndSetColumnForCSVExport(ref headerbuilder, ref contentbuilder, text, result, true, columArray, separator);
                
            }
            #endregion
            // Appends rather than replaces, so columns the caller has already placed in these
            // strings stay in front of the ones built here.
            csvHeader = csvHeader + headerbuilder.ToString();
            csvContent = csvContent + contentbuilder.ToString();
            
        }

        /// <summary>
        /// Only the exact two-character texts backslash-t and backslash-T become a tab; any other
        /// separator, such as a comma, is left as it is.
        /// </summary>
        private void NormalizeSeparator(ref string separator)
        {
            if ( separator.CompareTo("\\t") == 0  ) {  separator = "\t"; }
            if ( separator.CompareTo("\\T") == 0  ) { separator = "\t"; }
        }
        /// <summary>
        /// Climbs ParentNode links until a node has no parent and returns that node; a node without
        /// a parent is returned as is. For a null argument, the first ParentNode access throws, the
        /// exception is swallowed, and null is returned.
        /// </summary>
        private static ResultNode GetRootSymbolResultNode(ResultNode scanresultnode)
        {
            ResultNode root = scanresultnode;
            try
            {
                while (root.ParentNode != null)
                {
                    root = root.ParentNode;
                }
            }
            catch { }
            return root;
        }

        /// <summary>
        /// Turns one value into a quoted CSV field. Null or empty input returns an empty string
        /// without any protection characters around it.
        /// </summary>
        private string ToWellFormedString(string original,string separators,bool isNumber)
        {
            if (string.IsNullOrEmpty(original)) 
               { return string.Empty;}
            // For numbers, every comma becomes a dot, so "12,5" is written as "12.5".
            if (isNumber == true) { original = original.Replace(",", "."); } 

            // Carriage returns and line feeds become spaces, so one value can never split a CSV
            // record across lines.
            original = original.Replace("\r", " ");
            original = original.Replace("\n", " ");
            // Existing protection strings are doubled before the value is wrapped. With a
            // protection string P, the text aPb becomes PaPPbP; wrapping first would double the
            // outer characters as well.
            original = original.Replace(CSVProtectionString, CSVProtectionString + CSVProtectionString);
            original = CSVProtectionString + original + CSVProtectionString;
            return original;
        }

      

        #endregion

        /// <summary>
        /// Prints the current scan. A view that can print itself is used directly. Otherwise, a
        /// text view matching the measure type is printed, followed by an optional pass over child
        /// documents for multi measurements.
        /// </summary>
        public void Print()
        {
            // When the active view implements IViewPrint, it handles printing alone, and the
            // measure-type dispatch and child-document pass below are skipped.
            if (this._view is Verifier.Controls.IViewPrint)
            {
                (this._view as IViewPrint).Print();
            }
            else
            {

                #region Drucken

                // Each measure type has its own cached text view field; a measure type not listed
                // here prints nothing in this block.
                if (this.ScanResultMapping.MeasureType == MeasureTypes.Single)
                {
                    // The view type is recorded before any view change, so the original view can
                    // be restored after printing.
                    ViewTypes currentviewtype = this.View.ViewType;
                    // MicroPDF symbols use a separate text view from the other single-measure
                    // symbologies.
                    if (this.ScanResultMapping.Symbology == Symbologies.Code_MicroPDF)
                    {
                        // A cached view is printed as it stands, with no view switching and no
                        // reload.
                        if (this._singleTextMPView != null)
                        {
                            this._singleTextMPView.Print();
                        }
                        else
                        {
                            // First use: the new view is bound to this document, loaded, made
                            // current through ChangeView, then printed. It stays in the field, so
                            // later calls take the cached path.
                            this._singleTextMPView = new SingleTextMPView();
                            this._singleTextMPView.OwnerDocument = this;
                            this._singleTextMPView.Reload();
                            this.ChangeView(ViewTypes.Text);
                            this._singleTextMPView.Print();
                        }
                    }
                    else
                    {

                        if (this._singleTextView != null)
                        {
                            this._singleTextView.Print();
                        }
                        else
                        {
                            this._singleTextView = new SingleTextView();
                            this._singleTextView.OwnerDocument = this;
                            this._singleTextView.Reload();
                            this.ChangeView(ViewTypes.Text);
                            this._singleTextView.Print();
                            // The earlier view is restored unless it was Unknown, in which case
                            // the text view stays current.
                            if (currentviewtype != ViewTypes.Unknown)
                            {
                                this.ChangeView(currentviewtype);
                            }
                        }
                    }
                }
                else if ((this.ScanResultMapping.MeasureType == MeasureTypes.Multiaverage) ||
                         (this.ScanResultMapping.MeasureType == MeasureTypes.StaticModule))
                {
                    if (this._multiTextView != null)
                    {
                        this._multiTextView.Print();
                    }
                    else
                    {
                        this._multiTextView = new MultiTextView();
                        this._multiTextView.OwnerDocument = this;
                        this._multiTextView.Reload();
                        // Here, the current view type is read after the new view has been loaded
                        // but before switching to the text view.
                        ViewTypes currentviewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._multiTextView.Print();
                        if (currentviewtype != ViewTypes.Unknown)
                        {
                            this.ChangeView(currentviewtype);
                        }
                    }
                }
                else if (this.ScanResultMapping.MeasureType == MeasureTypes.Stacked15416)
                {
                    // Stacked measurements follow the same create, load, switch, print and restore
                    // sequence with a StackedTextView.
                    if (this._stackedTextView != null)
                    {
                        this._stackedTextView.Print();
                    }
                    else
                    {
                        this._stackedTextView = new StackedTextView();
                        this._stackedTextView.OwnerDocument = this;
                        this._stackedTextView.Reload();
                        ViewTypes currentviewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._stackedTextView.Print();
                        if (currentviewtype != ViewTypes.Unknown)
                        {
                            this.ChangeView(currentviewtype);
                        }
                    }
                }
                else if (this.ScanResultMapping.MeasureType == MeasureTypes.Single2D)
                {
                    // Single2D measurements use their own Single2DTextView with the same sequence.
                    if (this._single2DTextView != null)
                    {
                        this._single2DTextView.Print();
                    }
                    else
                    {
                        this._single2DTextView = new Single2DTextView();
                        this._single2DTextView.OwnerDocument = this;
                        this._single2DTextView.Reload();
                        ViewTypes currentviewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._single2DTextView.Print();
                        if (currentviewtype != ViewTypes.Unknown)
                        {
                            this.ChangeView(currentviewtype);
                        }
                    }
                }
                else if (this.ScanResultMapping.MeasureType == MeasureTypes.CrossRowStacked)
                {
                    // Cross-row stacked measurements use a CrossRowTextView.
                    if (this._crossRowTextView != null)
                    {
                        this._crossRowTextView.Print();
                    }
                    else
                    {
                        this._crossRowTextView = new CrossRowTextView();
                        this._crossRowTextView.OwnerDocument = this;
                        this._crossRowTextView.Reload();
                        ViewTypes currentviewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._crossRowTextView.Print();
                        if (currentviewtype != ViewTypes.Unknown)
                        {
                            this.ChangeView(currentviewtype);
                        }
                    }
                }
                else if (this.ScanResultMapping.MeasureType == MeasureTypes.Composite)
                {
                    // Composite measurements use a CompositeTextView.
                    if (this._compositeTextView != null)
                    {
                        this._compositeTextView.Print();
                    }
                    else
                    {
                        this._compositeTextView = new CompositeTextView();
                        this._compositeTextView.OwnerDocument = this;
                        this._compositeTextView.Reload();
                        ViewTypes currentviewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._compositeTextView.Print();
                        if (currentviewtype != ViewTypes.Unknown)
                        {
                            this.ChangeView(currentviewtype);
                        }
                    }

                }
                // After the summary has printed, multi measurements can also print every child
                // document, controlled by two settings in the user's PRINT configuration node.
                if ((this.ScanResultMapping.MeasureType == MeasureTypes.Multiaverage) ||
                    (this.ScanResultMapping.MeasureType == MeasureTypes.StaticModule))
                {

                    // LONGFORMAT defaults to false, and a missing or unparsable attribute keeps it
                    // false because the exception is swallowed.
                    bool usedetails = false;
                    try
                    {
                        usedetails = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
                    }
                    catch { }
                    try
                    {
                        bool printIndividualScans = false;
                        // bool.Parse accepts "true" or "false" without regard to case. Any other
                        // text, or a missing attribute, throws into the catch below, and no child
                        // documents are printed.
                        printIndividualScans = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["INDIVIDUALSCANS"].Value);
                        if (printIndividualScans == true)
                        {
                            if (usedetails == true)
                            {
                                // This static flag is set for the whole loop and cleared after it.
                                // Code elsewhere can read it to tell that a child of a multi
                                // measurement is being printed.
                                Verifier.Device.BasicFunctions.PrintIndividualInMultiMeasure = true;
                                // Walks every document in _documents in list order, printing each
                                // one in turn.
                                for (int i = 0; i < this._documents.Count; i++)
                                {
                                    if (this._documents[i].View != null)
                                    {
                                        // A child view that can print itself is printed directly,
                                        // without a view change.
                                        if (this._documents[i].View is Verifier.Controls.IViewPrint)
                                        {
                                            (this._documents[i].View as IViewPrint).Print();
                                        }
                                        else
                                        {
                                            // Otherwise, the child is switched to its text view,
                                            // reloaded and printed. Its earlier view type is
                                            // restored unless that type was already Text.
                                            ViewTypes currentviewtype = this._documents[i].View.ViewType;
                                            this._documents[i].ChangeView(ViewTypes.Text);
                                            this._documents[i].View.Reload();
                                            (this._documents[i].View as IViewPrint).Print();
                                            if (currentviewtype != ViewTypes.Text)
                                            {
                                                this._documents[i].ChangeView(currentviewtype);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A child with no view gets a text view through
                                        // ChangeView, which is then reloaded and printed; there is
                                        // no earlier view to restore.
                                        this._documents[i].ChangeView(ViewTypes.Text);
                                        this._documents[i].View.Reload();
                                        (this._documents[i].View as IViewPrint).Print();
                                    }
                                }
                                // Clearing the flag ends the individual-print state once all
                                // children have been printed.
                                Verifier.Device.BasicFunctions.PrintIndividualInMultiMeasure = false;
                            }
                        }
                    }
                    catch (Exception) { }
                }



                #endregion
            }
        }

        /// <summary>
        /// Opens a print dialog through the same choice of view as Print. For multi measurements,
        /// it then prints child documents directly with Print rather than showing a dialog for each
        /// one.
        /// </summary>
        public void ShowPrintDialog()
        {
                
            if (this._view is Verifier.Controls.IViewPrint)
            {
                (this._view as IViewPrint).ShowPrintDialog();
            }
            else
            {
                #region ShowDialog
                if (this.ScanResultMapping.MeasureType == MeasureTypes.Single)
                {
                    // For single measurements, an already cached standard text view is used first
                    // and a cached MicroPDF view second, whatever the current symbology.
                    if (this._singleTextView != null)
                    {
                        this._singleTextView.ShowPrintDialog();
                    }
                    else if (this._singleTextMPView != null)
                    {
                        this._singleTextMPView.ShowPrintDialog();
                    }
                    else
                    {
                        if (this.ScanResultMapping != null)
                        {
                            // With neither view cached, the symbology decides which view is
                            // created for the dialog.
                            if (this.ScanResultMapping.Symbology == Symbologies.Code_MicroPDF)
                            {
                                this._singleTextMPView = new SingleTextMPView();
                                this._singleTextMPView.OwnerDocument = this;
                                this._singleTextMPView.Reload();
                                this.ChangeView(ViewTypes.Text);
                                this._singleTextMPView.ShowPrintDialog();
                            }
                            else
                            {
                                // The standard single view is created and loaded, made current,
                                // shown in the dialog, and then the earlier view is restored
                                // unless it was Unknown.
                                this._singleTextView = new SingleTextView();
                                this._singleTextView.OwnerDocument = this;
                                this._singleTextView.Reload();
                                ViewTypes currentviewtype = this.View.ViewType;
                                this.ChangeView(ViewTypes.Text);
                                this._singleTextView.ShowPrintDialog();
                                if (currentviewtype != ViewTypes.Unknown)
                                {
                                    this.ChangeView(currentviewtype);
                                }
                            }
                        }
                    }
                }
                else if ((this.ScanResultMapping.MeasureType == MeasureTypes.Multiaverage) ||
                         (this.ScanResultMapping.MeasureType == MeasureTypes.StaticModule))
                {
                    if (this._multiTextView != null)
                    {
                        this._multiTextView.ShowPrintDialog();
                    }
                    else
                    {
                        // The multi-measure text view is created, bound, loaded and made current
                        // before its dialog opens.
                        this._multiTextView = new MultiTextView();
                        this._multiTextView.OwnerDocument = this;
                        this._multiTextView.Reload();
                        ViewTypes currentviewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);

                        if (this._multiTextView != null)
                        {
                            this._multiTextView.ShowPrintDialog();
                        }
                    }
                }
                else if (this.ScanResultMapping.MeasureType == MeasureTypes.Stacked15416)
                {
                    if (this._stackedTextView != null)
                    {
                        this._stackedTextView.ShowPrintDialog();
                    }
                    else
                    {
                        // Stacked measurements create and load a StackedTextView, switch to it,
                        // and then open its dialog.
                        this._stackedTextView = new StackedTextView();
                        this._stackedTextView.OwnerDocument = this;
                        this._stackedTextView.Reload();
                        ViewTypes currentviewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);

                        if (this._stackedTextView != null)
                        {
                            this._stackedTextView.ShowPrintDialog();
                        }
                    }

                }
                else if (this.ScanResultMapping.MeasureType == MeasureTypes.Single2D)
                {
                    if (this._single2DTextView != null)
                    {
                        this._single2DTextView.ShowPrintDialog();
                    }
                    else
                    {
                        // Single2D, cross-row and composite views follow the full sequence:
                        // create, load, switch, show the dialog, and restore unless the earlier
                        // type was Unknown.
                        this._single2DTextView = new Single2DTextView();
                        this._single2DTextView.OwnerDocument = this;
                        this._single2DTextView.Reload();
                        ViewTypes currentviewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._single2DTextView.ShowPrintDialog();

                        if (currentviewtype != ViewTypes.Unknown)
                        {
                            this.ChangeView(currentviewtype);
                        }
                    }
                }
                else if (this.ScanResultMapping.MeasureType == MeasureTypes.CrossRowStacked)
                {
                    if (this._crossRowTextView != null)
                    {
                        this._crossRowTextView.ShowPrintDialog();
                    }
                    else
                    {
                        this._crossRowTextView = new CrossRowTextView();
                        this._crossRowTextView.OwnerDocument = this;
                        this._crossRowTextView.Reload();
                        ViewTypes currentviewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._crossRowTextView.ShowPrintDialog();

                        if (currentviewtype != ViewTypes.Unknown)
                        {
                            this.ChangeView(currentviewtype);
                        }
                    }
                }
                else if (this.ScanResultMapping.MeasureType == MeasureTypes.Composite)
                {
                    if (this._compositeTextView != null)
                    {
                        this._compositeTextView.ShowPrintDialog();
                    }
                    else
                    {
                        this._compositeTextView = new CompositeTextView();
                        this._compositeTextView.OwnerDocument = this;
                        this._compositeTextView.Reload();
                        ViewTypes currentviewtype = this.View.ViewType;
                        this.ChangeView(ViewTypes.Text);
                        this._compositeTextView.ShowPrintDialog();

                        if (currentviewtype != ViewTypes.Unknown)
                        {
                            this.ChangeView(currentviewtype);
                        }
                    }

                }
                // This repeats Print's child-document pass. The same two settings decide it, and
                // the same static flag is set around it.
                if ((this.ScanResultMapping.MeasureType == MeasureTypes.Multiaverage) ||
                    (this.ScanResultMapping.MeasureType == MeasureTypes.StaticModule))
                {
                    bool usedetails = false;
                    try
                    {
                        // As in Print, a missing or invalid LONGFORMAT value leaves detailed
                        // printing off.
                        usedetails = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
                    }
                    catch { }
                    try
                    {
                        bool printIndividualScans = false;
                        // If INDIVIDUALSCANS is missing or not a boolean, the exception lands in
                        // the outer catch, and the dialog call above is unaffected.
                        printIndividualScans = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["INDIVIDUALSCANS"].Value);
                        if (printIndividualScans == true)
                        {
                            if (usedetails == true)
                            {
                                // The flag is raised only for the duration of the child loop and
                                // cleared once the loop completes.
                                Verifier.Device.BasicFunctions.PrintIndividualInMultiMeasure = true;
                                for (int i = 0; i < this._documents.Count; i++)
                                {
                                    if (this._documents[i].View != null)
                                    {
                                        if (this._documents[i].View is Verifier.Controls.IViewPrint)
                                        {
                                            (this._documents[i].View as IViewPrint).Print();
                                        }
                                        else
                                        {
                                            // The child's current view type is saved, its text
                                            // view is shown and printed, and the saved type is put
                                            // back unless it was Text.
                                            ViewTypes currentviewtype = this._documents[i].View.ViewType;
                                            this._documents[i].ChangeView(ViewTypes.Text);
                                            this._documents[i].View.Reload();
                                            (this._documents[i].View as IViewPrint).Print();
                                            if (currentviewtype != ViewTypes.Text)
                                            {
                                                this._documents[i].ChangeView(currentviewtype);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A child without a view is given a text view, which is
                                        // reloaded and printed and then left in place.
                                        this._documents[i].ChangeView(ViewTypes.Text);
                                        this._documents[i].View.Reload();
                                        (this._documents[i].View as IViewPrint).Print();
                                    }
                                }
                                Verifier.Device.BasicFunctions.PrintIndividualInMultiMeasure = false;
                            }
                        }
                    }
                    catch (Exception) { }
                }

                #endregion
            }

        }


    }
}
