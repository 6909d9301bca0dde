/*
 * Turns an action id plus caller text into an XML detail fragment for an audit-trail entry, in one
 * of three shapes: a column table, a single free-text block or a list of name/value items. Each
 * create method loads the same template, asks ToDefaultActionText for the display name, stamps the
 * info element with the encoding flag, numeric id and system-auto marker, then appends its own
 * content under dtl. Every stored value passes through ToUtf8Base64, which depends on the shared
 * static isbase64 field; the info element records that same field, so readers know how to decode.
 * The private Insert helpers each build one element on the document they are given. Exceptions
 * inside a create method are swallowed and turned into a fixed failure string.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Ixberel.VrfDataServerClient
{
    /// <summary>
    /// Builds audit-trail entries; each create method returns the action's display name and puts
    /// the inner XML of its "dtl" node into detailString.
    /// </summary>
    public class Actions
    {
        /// <summary>
        /// Controls both the encoding done by ToUtf8Base64 and the base64 flag written into every
        /// entry, so readers can tell how to decode the text.
        /// </summary>
        private static bool isbase64 = true;
        /// <summary>
        /// Returns the short action name and overwrites detailedString with the default
        /// description. Create_new_Directory and unknown ids leave the caller's text unchanged,
        /// apart from turning null into "".
        /// </summary>
        public static string ToDefaultActionText(ActionIDs id, ref string detailedString)
        {
            // Every branch of the switch, including default, assigns a name, so the method never
            // returns this empty string.
            string retString = "";
            // Normalising null first means the ids that leave the description alone still hand
            // back a non-null string.
            if (detailedString == null)
                detailedString = "";

            // Any id without its own case falls to default, whether it is a defined member not
            // listed here or an integer cast to ActionIDs.
            switch (id)
            {
                case ActionIDs.Change_PrinterSetting:
                    retString = "Change printer setting";
                    detailedString = "Printer setting has been changed.";
                    break;
                case ActionIDs.Change_SelectedPrinter:
                    retString = "Change printer";
                    detailedString = "Printer has been changed.";
                    break;
                case ActionIDs.Create_new_Directory:
                    retString = "Create new directory";
                    break;
                case ActionIDs.Delete_Measurement:
                    retString = "Delete measurement";
                    detailedString = "Measurement has been deleted.";
                    break;
                case ActionIDs.Delete_Profile:
                    retString = "Delete profile";
                    detailedString = "Profile has been deleted.";
                    break;
                case ActionIDs.Delete_StatisticMeasurement:
                    retString = "Delete statistic measurement";
                    detailedString = "Statistic measurement has been deleted.";
                    break;
                case ActionIDs.Export_Measurement_To_CSV:
                    retString = "Export measurement to CSV";
                    detailedString = "Measurement data has been exported to CSV file.";
                    break;
                case ActionIDs.Export_Measurement_To_TEXT:
                    retString = "Save measurement to TEXT file";
                    detailedString = "Measurement data has been saved to Text file.";
                    break;
                case ActionIDs.Increase_MeasurementIndex:
                    retString = "Increase measurement Index";
                    detailedString = "Measurement Index has been increased. The index will be used in the file name for the next measurement.";
                    break;
                case ActionIDs.Invalid:
                    retString = "Invalid action";
                    detailedString = "This action is invalid. System error?";
                    break;
                case ActionIDs.Remove_RecentDevice:
                    retString = "Remove information about last connected device";
                    detailedString = "Information about the last connected device has been removed.";
                    break;
                case ActionIDs.ReName_Measurement:
                    retString = "Rename measurement";
                    detailedString = "The measurement name has been renamed.";
                    break;
                case ActionIDs.Save_DeviceImage:
                    retString = "Save device image";
                    detailedString = "Image captured by device has been saved.";
                    break;
                case ActionIDs.Save_DeviceLog:
                    retString = "Save device log";
                    detailedString = "Device log data has been saved.";
                    break;

                case ActionIDs.Save_modified_Measurement:
                    retString = "Save modified measurement";
                    detailedString = "The measurement existed already on the Dataserver. The modification has been saved.";
                    break;
                case ActionIDs.Save_new_Measurement:
                    retString = "Save new measurement";
                    detailedString = "The new measurement has been saved on the Dataserver.";
                    break;
                case ActionIDs.Save_Profile:
                    retString = "Save profile";
                    detailedString = "The profile has been saved.";
                    break;
                case ActionIDs.Save_RecentDevice:
                    retString = "Save information about connected device";
                    detailedString = "Information about the last connected device has been saved.";
                    break;
                case ActionIDs.Save_StatisticMeasurement:
                    retString = "Save statistic measurement";
                    detailedString = "The statistic measurement has been saved.";
                    break;
                case ActionIDs.Save_TW32_Config:
                    retString = "Save TransWin32 configuration";
                    detailedString = "The modified TransWin32 configuration has been saved.";
                    break;

                case ActionIDs.Set_TW32_Config_To_Default:
                    retString = "Set TransWin32 configuration to default";
                    detailedString = "The TransWin32 configuration has been set to default.";
                    break;
                case ActionIDs.Start_StatisticMeasurement:
                    retString = "Start statistic measurement";
                    detailedString = "The statistic measurement has been started.";
                    break;
                case ActionIDs.Stop_StatisticMeasurement:
                    retString = "Stop statistic measurement";
                    detailedString = "The current statistic measurement has been stopped.";
                    break;
                case ActionIDs.Start_Transwin32:
                    retString = "Start TransWin32";
                    detailedString = "TransWin32 has been started.";
                    break;
                case ActionIDs.Stop_Transwin32:
                    retString = "Stop TransWin32";
                    detailedString = "TransWin32 has been stopped.";
                    break;
                case ActionIDs.Export_Profile:
                    retString = "Export Profile";
                    detailedString = "Export Profile to PC system";
                    break;
                case ActionIDs.Import_Profile:
                    retString = "Import Profile";
                    detailedString = "Import Profile from PC system";
                    break;
                case ActionIDs.Start_Evaluation:
                    retString = "Start code measurement";
                    detailedString = "Start code measurement";
                    break;

                case ActionIDs.ThrowAway_Measurement:
                    retString = "Dismiss measurement";
                    detailedString = "The measurement is not saved in the system";
                    break;
                case ActionIDs.Discard_MeasurementModification:
                    retString = "Discard modification of measurement";
                    detailedString = "Modification of the measurement is not saved in system";
                    break;

                case ActionIDs.Auto_Logout:
                    retString = "Logout automatically";
                    detailedString = "Automatic logout by system";
                    break;
                case ActionIDs.Delete_AT_Backup:
                    retString = "Delete Audit Trail backup";
                    detailedString = "Delete Audit Trail backup";
                    break;
                case ActionIDs.Export_AT_Backup:
                    retString = "Export Audit Trail backup";
                    detailedString = "Export Audit Trail backup";
                    break;
                case ActionIDs.Auto_Chang_FileName:
                    retString = "Change file name automatically before saving";
                    detailedString = "Change file name automatically before saving";
                    break;
                case ActionIDs.Auto_CloseTW32:
                    retString = "Close TransWin32 automatically";
                    detailedString = "Automatic close TransWin32 by system";
                    break;
                case ActionIDs.Generate_StandardDirectory:
                    retString = "Generate standard directories";
                    detailedString = "Generate standard directories";
                    break;
                case ActionIDs.Print_Document:
                    retString = "Print document";
                    detailedString = "Print document";
                    break;
                // Like Create_new_Directory and the default, this case sets only the name; the
                // create methods pass in "", so their description for these ids is empty.
                case ActionIDs.FirstStartAfterInstall:
                    retString = "First start after installation";
                    break;

                default:
                    retString = "Unknown Action";
                    break;
            }
            return retString;
        }

        /// <summary>
        /// Builds a table entry with a head row from headstring and one row per rowstrings element,
        /// each split into up to three columns. On success it returns the action name and sets
        /// detailString to the info element followed by one table element. If anything throws it
        /// returns the failure text, and detailString keeps the value the caller passed in.
        /// </summary>
        public static string createTableActionText(ActionIDs aID, string headstring, List<string> rowstrings, bool isSystemAuto, string userText, string reasonText, ref string detailString)
        {
            try
            {

                XmlDocument myDoc = new XmlDocument();
                // Template for an entry; only the children of "dtl" reach the caller, so the "a"
                // node and any "r" reason node are built and then dropped.
                myDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><l><a id=\"0\" text=\" \" /><dtl><info base64=\"0\" actionID=\"0\" IsSystemAuto=\"false\" client=\"TransWin32\" /></dtl></l>");

                string detailedstring = "";
                string actionName = ToDefaultActionText(aID, ref detailedstring);
                // A null reasonText throws, and the method then returns its failure text with
                // detailString unchanged.
                if (reasonText.Length > 0)
                {
                    XmlNode reasonNode = myDoc.CreateNode(XmlNodeType.Element, "r", "");
                    reasonNode.AppendChild(myDoc.CreateTextNode(ToUtf8Base64(reasonText))); 
                    myDoc.DocumentElement.AppendChild(reasonNode);
                }
                // The template defines both dtl and info, so with this template neither lookup
                // returns null.
                XmlNode dtlNode = myDoc.DocumentElement["dtl"];
                XmlNode infoNode = dtlNode["info"];
                if (infoNode != null)
                {
                    // Written from the field at call time, so it matches the encoding applied to
                    // every value added below.
                    infoNode.Attributes["base64"].Value = isbase64 ? "1" : "0";
                    // Stored as the enum's underlying integer, for example an id whose value is 5
                    // becomes "5". Readers need the same enum numbering to map it back.
                    infoNode.Attributes["actionID"].Value = ((int)aID).ToString();
                    // The boolean is written as encoded "True" or "False", unlike base64 and
                    // actionID, which stay plain.
                    infoNode.Attributes["IsSystemAuto"].Value = ToUtf8Base64(isSystemAuto.ToString());
                }

                // The table goes after info inside dtl, so it is part of the returned fragment.
                // The head row is appended before any row, which keeps the header first in
                // document order.
                XmlNode tableNode = myDoc.CreateNode(XmlNodeType.Element, "table", "");
                dtlNode.AppendChild(tableNode);
                InsertRowNodeForTableInLogEntryXml(ref myDoc, tableNode, "head", headstring);
                // Each row is ";"-separated into at most three columns; a null rowstrings throws
                // and gives the failure result.
                for (int k = 0; k < rowstrings.Count; k++)
                {
                    InsertRowNodeForTableInLogEntryXml(ref myDoc, tableNode, "row", rowstrings[k]);
                }

                // Read only after all rows are in place. With encoding on, every attribute value
                // consists only of letters, digits, +, / and =, so nothing in it needs XML
                // escaping.
                detailString = dtlNode.InnerXml;

                return actionName;
            }
            catch
            {
                // Any exception ends here, from a null argument to an XML error. The caller can
                // detect failure only by comparing the return value against this text, because
                // detailString is not touched.
                return "createTableAction Failed";
            }
        }

        /// <summary>
        /// Builds a free-text entry. Its detail is the action's default description and the user
        /// text joined by a newline, encoded as one text node after info. Returns the action name,
        /// or the failure text with detailString unchanged if anything throws, such as on a null
        /// reasonText.
        /// </summary>
        public static string createTextActionText(ActionIDs aID, bool isSystemAuto, string userText, string reasonText, ref string detailString)
        {
            try
            {

                XmlDocument myDoc = new XmlDocument();
                myDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><l><a id=\"0\" text=\" \" /><dtl><info base64=\"0\" actionID=\"0\" IsSystemAuto=\"false\" client=\"TransWin32\" /></dtl></l>");

                string detailedstring = "";
                // This builder uses the description, not just the name. Because "" is passed in,
                // ids that set no description yield "" here.
                string actionName = ToDefaultActionText(aID, ref detailedstring);
                if (reasonText.Length > 0)
                {
                    XmlNode reasonNode = myDoc.CreateNode(XmlNodeType.Element, "r", "");
                    reasonNode.AppendChild(myDoc.CreateTextNode(ToUtf8Base64(reasonText))); 
                    myDoc.DocumentElement.AppendChild(reasonNode);
                }

                XmlNode dtlNode = myDoc.DocumentElement["dtl"];
                XmlNode infoNode = dtlNode["info"];
                if (infoNode != null)
                {
                    infoNode.Attributes["base64"].Value = isbase64 ? "1" : "0";
                    infoNode.Attributes["actionID"].Value = ((int)aID).ToString();
                    // With encoding on, true is stored as "VHJ1ZQ==" and false as "RmFsc2U=".
                    infoNode.Attributes["IsSystemAuto"].Value = ToUtf8Base64(isSystemAuto.ToString());
                }

                // Default description first, then the user text on a new line; either one may be
                // empty.
                string ss = "";
                // For Save_Profile with userText "ok", ss becomes "The profile has been
                // saved.\nok". With an empty userText it is the description alone, and for an id
                // without a description it is the user text alone.
                if (detailedstring.Length > 0)
                {
                    ss = detailedstring;
                }
                if (!string.IsNullOrEmpty(userText))
                {
                    // The newline goes in only between two non-empty parts, so the text never
                    // starts or ends with the separator.
                    if (ss.Length > 0)
                        ss += "\n";
                    ss += userText;
                }
                // The detail is added as a bare encoded text node after "info", not as an element.
                dtlNode.AppendChild(myDoc.CreateTextNode(ToUtf8Base64(ss)));

                // If both parts are empty, ss is "" and so is its encoding, which leaves info as
                // the only visible content of the fragment.
                detailString = dtlNode.InnerXml;

                return actionName;
            }
            catch
            {
                return "createTextAction Failed";
            }
        }

        /// <summary>
        /// Builds a list entry: an optional user-text item, then one item per "name;value" string
        /// in liststrings, in list order. Malformed entries are skipped one at a time. A null
        /// liststrings or null reasonText fails the whole call, which then returns the failure text
        /// with detailString unchanged.
        /// </summary>
        public static string createListActionText(ActionIDs aID, List<string> liststrings, bool isSystemAuto, string userText, string reasonText, ref string detailString)
        {
            try
            {

                XmlDocument myDoc = new XmlDocument();
                myDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><l><a id=\"0\" text=\" \" /><dtl><info base64=\"0\" actionID=\"0\" IsSystemAuto=\"false\" client=\"TransWin32\" /></dtl></l>");
                string detailedstring = "";
                string actionName = ToDefaultActionText(aID, ref detailedstring);
                if (reasonText.Length > 0)
                {
                    XmlNode reasonNode = myDoc.CreateNode(XmlNodeType.Element, "r", "");
                    reasonNode.AppendChild(myDoc.CreateTextNode(ToUtf8Base64(reasonText))); 
                    myDoc.DocumentElement.AppendChild(reasonNode);
                }
                XmlNode dtlNode = myDoc.DocumentElement["dtl"];
                XmlNode infoNode = dtlNode["info"];
                if (infoNode != null)
                {
                    infoNode.Attributes["base64"].Value = isbase64 ? "1" : "0";
                    infoNode.Attributes["actionID"].Value = ((int)aID).ToString();
                    infoNode.Attributes["IsSystemAuto"].Value = ToUtf8Base64(isSystemAuto.ToString());
                }

                // The list element sits inside dtl after info, so all items appear in the returned
                // fragment in the order they are inserted.
                XmlNode listNode = myDoc.CreateNode(XmlNodeType.Element, "list", "");
                dtlNode.AppendChild(listNode);
                // User text goes in first, as an item named "Detailed Action".
                if (!string.IsNullOrEmpty(userText))
                    InsertTextNodeInLogEntryXml(ref myDoc, listNode, "", userText);

                string[] ssarray;
                string aString="";
                // The inner try isolates each entry. One bad string, including a null element that
                // throws on Split, drops only that item and the loop continues with the next.
                for (int k = 0; k < liststrings.Count; k++)
                {
                    try
                    {
                        aString = liststrings[k];
                        // Each entry must be "name;value"; an entry with no ";" throws on
                        // ssarray[1] and is skipped, and any text after a second ";" is ignored.
                        ssarray = aString.Split(';');
                        // For "Count;3" the item gets Name as encoded "Count" and Val as encoded
                        // "3". "Count;" gives an encoded empty Val.
                        InsertItemNodeInLogEntryXml(ref myDoc, listNode, ssarray[0], ssarray[1]);
                    }
                    catch
                    {
                    }
                }

                // Read after the loop, so skipped entries leave no trace in the fragment.
                detailString = dtlNode.InnerXml;

                return actionName;
            }
            catch
            {
                return "createListActionText Failed";
            }
        }

        /// <summary>
        /// Adds one item element with encoded Name and Val attributes. An empty namestring is
        /// replaced by the fixed label "Detailed Action", which is how the list builder marks its
        /// user-text item. Does nothing when parentNode is null, and a null namestring throws on
        /// Length.
        /// </summary>
        private static void InsertTextNodeInLogEntryXml(ref XmlDocument myDoc, XmlNode parentNode, string namestring, string valstring)
        {
            if (parentNode != null)
            {
                XmlNode newItem = myDoc.CreateNode(XmlNodeType.Element, "item", "");
                XmlAttribute xA = null;
                if (namestring.Length > 0)
                {
                    xA = myDoc.CreateAttribute("Name");
                    xA.Value = ToUtf8Base64(namestring);
                }
                else
                {
                    xA = myDoc.CreateAttribute("Name");
                    xA.Value = ToUtf8Base64("Detailed Action");
                }
                newItem.Attributes.Append(xA);
                // Val is appended after Name, so the attributes always appear in that order.
                xA = myDoc.CreateAttribute("Val");
                xA.Value = ToUtf8Base64(valstring);
                newItem.Attributes.Append(xA);

                parentNode.AppendChild(newItem);
            }
        }

        /// <summary>
        /// Works like InsertTextNodeInLogEntryXml but keeps namestring as given, even when empty.
        /// An entry ";x" therefore produces an item whose Name is the encoding of "".
        /// </summary>
        private static void InsertItemNodeInLogEntryXml(ref XmlDocument myDoc, XmlNode parentNode, string namestring, string valstring)
        {
            if (parentNode != null)
            {
                XmlNode newItem = myDoc.CreateNode(XmlNodeType.Element, "item", "");
                XmlAttribute xA = null;
                xA = myDoc.CreateAttribute("Name");
                xA.Value = ToUtf8Base64(namestring);
                newItem.Attributes.Append(xA);
                xA = myDoc.CreateAttribute("Val");
                xA.Value = ToUtf8Base64(valstring);
                newItem.Attributes.Append(xA);

                parentNode.AppendChild(newItem);
            }
        }

        /// <summary>
        /// Creates an element named by newNodeNamestring, which is "head" or "row" in the table
        /// builder, and fills col1 to col3 from linestring. A null linestring throws on Split, and
        /// the caller's catch handles it.
        /// </summary>
        private static void InsertRowNodeForTableInLogEntryXml(ref XmlDocument myDoc, XmlNode parentNode, string newNodeNamestring, string linestring)
        {
            if (parentNode != null)
            {
                XmlNode newItem = myDoc.CreateNode(XmlNodeType.Element, newNodeNamestring, "");
                XmlAttribute xA = null;
                // Only the first three ";"-separated fields are kept, as col1 to col3. An empty
                // line still gives col1 with an encoded empty string.
                string[] rowitems = linestring.Split(';');
                string colvalstring = "";
                // Split always returns at least one element, so col1 is always written and the
                // later checks decide col2 and col3. For "A;B" the element gets col1 and col2 but
                // no col3.
                if (rowitems.Length > 0)
                {
                    colvalstring = rowitems[0];
                    xA = myDoc.CreateAttribute("col1");
                    xA.Value = ToUtf8Base64(colvalstring);
                    newItem.Attributes.Append(xA);
                }
                if (rowitems.Length > 1)
                {
                    colvalstring = rowitems[1];
                    xA = myDoc.CreateAttribute("col2");
                    xA.Value = ToUtf8Base64(colvalstring);
                    newItem.Attributes.Append(xA);
                }
                if (rowitems.Length > 2)
                {
                    colvalstring = rowitems[2];
                    xA = myDoc.CreateAttribute("col3");
                    xA.Value = ToUtf8Base64(colvalstring);
                    newItem.Attributes.Append(xA);
                }


                // The element is attached only once it is fully built, so a throw above leaves the
                // table without it.
                parentNode.AppendChild(newItem);
            }
        }




        /// <summary>
        /// UTF-8 bytes as base64. If encoding fails, such as for a null input, the input is
        /// returned unchanged; if isbase64 is false, the text is always returned as plain text.
        /// </summary>
        public static string ToUtf8Base64(string originalStr)
        {
            // Starting from the input means both the disabled path and a failed conversion return
            // the original text.
            string codedStr = originalStr;
            if (isbase64)
            {
                try
                {
                    // Example: "True" is the UTF-8 bytes 54 72 75 65, which encode to "VHJ1ZQ==".
                    // An empty string encodes to "".
                    codedStr = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(originalStr));
                }
                catch
                {
                }
            }
            return codedStr;
        }
    }
}
