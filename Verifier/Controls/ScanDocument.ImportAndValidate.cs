/*
 * Builds and repairs the XML tree of a scan document as nodes are copied in from another XML
 * source, and writes the document back to its file. Each Import method follows the same pattern.
 * ImportXml deep-copies the source node under a destination parent. The matching Validate method
 * gives the copy a GUID ID attribute if it has none. Some Import methods then call a Map method
 * that turns the XML into in-memory objects held in _comment, _administrative or
 * _scanresultmapping. ImportSymbolResult creates or updates _scanresultmapping, and MapReference
 * and MapDifference do nothing until it exists, so symbol results must be imported first. The
 * _modified flag, raised along the way, decides whether Save writes anything; Save also checks
 * with the data server client whether the existing file may be overwritten.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;

using Verifier.Device;
using Verifier.SymbolResult;

namespace Verifier.Controls
{
    public partial class ScanDocument : DocumentBase, IDocument, IDocumentScan, IDocumentFile, IDocumentExport, IDocumentPrint
    {
        #region private methods

        /// <summary>
        /// Fills in the ADMINISTRATIVE section of destparent, adding each child element (AQUIRE,
        /// RESPONSIBLE, VERSION, LOCATION, ORDERNUMBER) only when it is absent. A value is taken
        /// from attributes on ADMINISTRATIVE, then on destparent itself, then from sourceparent. A
        /// child that gets a placeholder but finds no value is removed again, so no empty element
        /// stays behind. The later destparent["ADMINISTRATIVE"] lookups depend on the insert that
        /// follows succeeding, and the method ends by building _administrative from the result.
        /// </summary>
        private void ValidateAdministrative(XmlNode destparent, XmlNode sourceparent)
        {
            // A missing ID gets a fresh GUID string, and the document is marked modified even if
            // EditAttribute threw.
            if (destparent.Attributes["ID"] == null)
            {
                try
                {
                    SettingFile.EditAttribute(destparent.OwnerDocument, destparent, "ID", Guid.NewGuid().ToString());
                }
                catch (Exception) { }
                _modified = true;
            }
            if (destparent["ADMINISTRATIVE"] == null)
            {
                SettingFile.InsertNode(destparent.OwnerDocument, destparent, "ADMINISTRATIVE");
            }
            // An AQUIRE element that already exists is left as it is, even if it lacks DATE or
            // TIME; only a newly created one is filled.
            if (destparent["ADMINISTRATIVE"]["AQUIRE"] == null)
            {
                SettingFile.InsertNode(destparent.OwnerDocument, destparent["ADMINISTRATIVE"], "AQUIRE");

                // Set when either DATE or TIME cannot be found anywhere; the newly created AQUIRE
                // is then deleted as a whole at the end of this block.
                bool remove_aquire = false;
                if (destparent["ADMINISTRATIVE"]["AQUIRE"].Attributes["DATE"] == null)
                {
                    string acquireDatet = "";
                    // Lookup order is the ADMINISTRATIVE attribute, then the destparent attribute,
                    // then the scan header in sourceparent. The first attribute that exists
                    // decides, and an empty value there counts as not found.
                    if (destparent["ADMINISTRATIVE"].Attributes["DATE"] != null)
                    {
                        try
                        {
                            acquireDatet = destparent["ADMINISTRATIVE"].Attributes["DATE"].Value;
                        }
                        catch (Exception)
                        { 
                        }
                    }
                    else if (destparent.Attributes["DATE"] != null)
                    {
                        try
                        {
                            acquireDatet = destparent.Attributes["DATE"].Value;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        try
                        {
                            // The chained indexers throw as soon as any element on the
                            // SYMBOLRESULT/SCAN/HEADER path is missing; the catch leaves the value
                            // empty, which leads to remove_aquire.
                            acquireDatet = sourceparent["SYMBOLRESULT"]["SCAN"]["HEADER"].Attributes["DATE"].Value;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (acquireDatet.Length > 0)
                    {
                        SettingFile.EditAttribute(destparent.OwnerDocument, destparent["ADMINISTRATIVE"]["AQUIRE"], "DATE", acquireDatet);

                        // After the date is copied into AQUIRE, the DATE attributes on both
                        // ADMINISTRATIVE and destparent are removed, so the value is kept only in
                        // the new element.
                        if (destparent["ADMINISTRATIVE"].Attributes["DATE"] != null)
                        {
                            destparent["ADMINISTRATIVE"].Attributes.Remove(destparent["ADMINISTRATIVE"].Attributes["DATE"]);
                        }
                        if (destparent.Attributes["DATE"] != null)
                        {
                            destparent.Attributes.Remove(destparent.Attributes["DATE"]);
                        }
                    }
                    else
                    {
                        remove_aquire = true;
                    }
                }
                // TIME uses the same three-step lookup, copy and removal as DATE above.
                if (destparent["ADMINISTRATIVE"]["AQUIRE"].Attributes["TIME"] == null)
                {
                    string acquireTimet = "";
                    if (destparent["ADMINISTRATIVE"].Attributes["TIME"] != null)
                    {
                        try
                        {
                            acquireTimet = destparent["ADMINISTRATIVE"].Attributes["TIME"].Value;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (destparent.Attributes["TIME"] != null)
                    {
                        try
                        {
                            acquireTimet = destparent.Attributes["TIME"].Value;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        try
                        {
                            acquireTimet = sourceparent["SYMBOLRESULT"]["SCAN"]["HEADER"].Attributes["TIME"].Value;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (acquireTimet.Length > 0)
                    {
                        SettingFile.EditAttribute(destparent.OwnerDocument, destparent["ADMINISTRATIVE"]["AQUIRE"], "TIME", acquireTimet);
                        if (destparent["ADMINISTRATIVE"].Attributes["TIME"] != null)
                        {
                            destparent["ADMINISTRATIVE"].Attributes.Remove(destparent["ADMINISTRATIVE"].Attributes["TIME"]);
                        }
                        if (destparent.Attributes["TIME"] != null)
                        {
                            destparent.Attributes.Remove(destparent.Attributes["TIME"]);
                        }
                    }
                    else
                    {
                        remove_aquire = true;
                    }
                }
                if (remove_aquire && destparent["ADMINISTRATIVE"]["AQUIRE"] != null)
                {
                    destparent["ADMINISTRATIVE"].RemoveChild(destparent["ADMINISTRATIVE"]["AQUIRE"]);
                }
            }
            // RESPONSIBLE is filled from a RESPONSIBLE attribute on ADMINISTRATIVE, else from one
            // on destparent, both stored as its NAME attribute. Failing those, the whole
            // RESPONSIBLE element is copied from sourceparent's M_INSTRUCTIONS.
            if (destparent["ADMINISTRATIVE"]["RESPONSIBLE"] == null)
            {
                bool remove_responsible = false;

                SettingFile.InsertNode(destparent.OwnerDocument, destparent["ADMINISTRATIVE"], "RESPONSIBLE");
                if (destparent["ADMINISTRATIVE"].Attributes["RESPONSIBLE"] != null)
                {
                    try
                    {
                        // If EditAttribute throws, the removal of the old attribute is skipped, so
                        // that attribute stays and only the empty new element is dropped.
                        string responsiblename = destparent["ADMINISTRATIVE"].Attributes["RESPONSIBLE"].Value;
                        SettingFile.EditAttribute(destparent.OwnerDocument, destparent["ADMINISTRATIVE"]["RESPONSIBLE"], "NAME", responsiblename);
                        destparent["ADMINISTRATIVE"].Attributes.Remove(destparent["ADMINISTRATIVE"].Attributes["RESPONSIBLE"]);
                    }
                    catch (Exception)
                    {
                        remove_responsible = true;
                    }
                }
                else if (destparent.Attributes["RESPONSIBLE"] != null)
                {
                    try
                    {
                        string responsiblename = destparent.Attributes["RESPONSIBLE"].Value;
                        SettingFile.EditAttribute(destparent.OwnerDocument, destparent["ADMINISTRATIVE"]["RESPONSIBLE"], "NAME", responsiblename);
                        destparent.Attributes.Remove(destparent.Attributes["RESPONSIBLE"]);
                    }
                    catch (Exception)
                    {
                        remove_responsible = true;
                    }
                }
                else if (sourceparent["M_INSTRUCTIONS"] != null && sourceparent["M_INSTRUCTIONS"]["RESPONSIBLE"] != null)
                {
                    try
                    {
                        // A false result from ReplaceNode is handled like an exception, and the
                        // placeholder element is removed.
                        bool res = SettingFile.ReplaceNode("RESPONSIBLE", sourceparent["M_INSTRUCTIONS"], destparent["ADMINISTRATIVE"]);
                        if (!res)
                        {
                            remove_responsible = true;
                        }
                    }
                    catch (Exception)
                    {
                        remove_responsible = true;
                    }
                }
                else
                {
                    remove_responsible = true;
                }
                if (remove_responsible && destparent["ADMINISTRATIVE"]["RESPONSIBLE"] != null)
                {
                    destparent["ADMINISTRATIVE"].RemoveChild(destparent["ADMINISTRATIVE"]["RESPONSIBLE"]);
                }
            }
            // VERSION is created when missing, and its SW attribute is checked separately below,
            // so an existing VERSION without SW also gets one.
            if (destparent["ADMINISTRATIVE"]["VERSION"] == null)
            {
                SettingFile.InsertNode(destparent.OwnerDocument, destparent["ADMINISTRATIVE"], "VERSION");
            }
            if (destparent["ADMINISTRATIVE"]["VERSION"].Attributes["SW"] == null)
            {
                bool remove_version = false;

                // Unlike DATE and TIME, the SWVERSION attribute is removed only after the copy
                // into VERSION succeeded.
                if (destparent["ADMINISTRATIVE"].Attributes["SWVERSION"] != null)
                {
                    try
                    {
                        string swversion = destparent["ADMINISTRATIVE"].Attributes["SWVERSION"].Value;
                        SettingFile.EditAttribute(destparent.OwnerDocument, destparent["ADMINISTRATIVE"]["VERSION"], "SW", swversion);
                    }
                    catch (Exception)
                    {
                        remove_version = true;
                    }
                    if (!remove_version)
                    {
                        destparent["ADMINISTRATIVE"].Attributes.Remove(destparent["ADMINISTRATIVE"].Attributes["SWVERSION"]);
                    }
                }
                else if (destparent.Attributes["SWVERSION"] != null)
                {
                    try
                    {
                        string swversion = destparent.Attributes["SWVERSION"].Value;
                        SettingFile.EditAttribute(destparent.OwnerDocument, destparent["ADMINISTRATIVE"]["VERSION"], "SW", swversion);
                    }
                    catch (Exception)
                    {
                        remove_version = true;
                    }
                    if (!remove_version)
                    {
                        destparent.Attributes.Remove(destparent.Attributes["SWVERSION"]);
                    }
                }
                else
                {
                    // With no stored version, the running application's ProductName and
                    // ProductVersion are written as "Name, Version x". The build number is
                    // appended after a slash when it is large enough.
                    try
                    {
                        string swversion = Application.ProductVersion.ToString();
                        try
                        {
                            string prodbuildstring = BuildNumber.BRARIVO_VRF_BUILD_NUMBER;
                            // The last character of the build string is dropped before parsing.
                            // For example, "123456" parses as 12345, which is above 10000, so
                            // "/123456" is appended. Any parse failure keeps the plain product
                            // version.
                            int prodbuild = int.Parse(prodbuildstring.Remove(prodbuildstring.Length - 1));
                            if (prodbuild > 10000)
                            {
                                swversion = swversion + "/" + BuildNumber.BRARIVO_VRF_BUILD_NUMBER;
                            }
                        }
                        catch
                        {
                        }
                        SettingFile.EditAttribute(destparent.OwnerDocument, destparent["ADMINISTRATIVE"]["VERSION"], "SW", string.Format("{0}, Version {1}", Application.ProductName, swversion));
                    }
                    catch (Exception)
                    {
                        remove_version = true;
                    }
                }
                if (remove_version && destparent["ADMINISTRATIVE"]["VERSION"] != null)
                {
                    destparent["ADMINISTRATIVE"].RemoveChild(destparent["ADMINISTRATIVE"]["VERSION"]);
                }
            }

            // LOCATION, and ORDERNUMBER below, come only from the element of the same name under
            // sourceparent's M_INSTRUCTIONS; without one, the placeholder just inserted is
            // removed.
            if (destparent["ADMINISTRATIVE"]["LOCATION"] == null)
            {
                SettingFile.InsertNode(destparent.OwnerDocument, destparent["ADMINISTRATIVE"], "LOCATION");
                bool remove_location = false;

                if (sourceparent["M_INSTRUCTIONS"] != null && sourceparent["M_INSTRUCTIONS"]["LOCATION"] != null)
                {
                    try
                    {
                        bool res = SettingFile.ReplaceNode("LOCATION", sourceparent["M_INSTRUCTIONS"], destparent["ADMINISTRATIVE"]);
                        if (!res)
                        {
                            remove_location = true;
                        }
                    }
                    catch (Exception)
                    {
                        remove_location = true;
                    }
                }
                else
                {
                    remove_location = true;
                }
                if (remove_location && destparent["ADMINISTRATIVE"]["LOCATION"] != null)
                {
                    destparent["ADMINISTRATIVE"].RemoveChild(destparent["ADMINISTRATIVE"]["LOCATION"]);
                }
            }
            if (destparent["ADMINISTRATIVE"]["ORDERNUMBER"] == null)
            {
                bool remove_order = false;
                SettingFile.InsertNode(destparent.OwnerDocument, destparent["ADMINISTRATIVE"], "ORDERNUMBER");

                if (sourceparent["M_INSTRUCTIONS"] != null && sourceparent["M_INSTRUCTIONS"]["ORDERNUMBER"] != null)
                {
                    try
                    {
                        bool res = SettingFile.ReplaceNode("ORDERNUMBER", sourceparent["M_INSTRUCTIONS"], destparent["ADMINISTRATIVE"]);
                        if (!res)
                        {
                            remove_order = true;
                        }
                    }
                    catch (Exception)
                    {
                        remove_order = true;
                    }
                }
                else
                {
                    remove_order = true;
                }
                if (remove_order && destparent["ADMINISTRATIVE"]["ORDERNUMBER"] != null)
                {
                    destparent["ADMINISTRATIVE"].RemoveChild(destparent["ADMINISTRATIVE"]["ORDERNUMBER"]);
                }
            }
            // _administrative is rebuilt from the final ADMINISTRATIVE element. If that throws, a
            // localized error is shown, but the import itself is not stopped.
            if (destparent["ADMINISTRATIVE"] != null)
            {
                try
                {
                    _administrative = new AdministrativeData(destparent["ADMINISTRATIVE"]);
                }
                catch (Exception)
                {
                    string errorMsg = "Cannot load document because of missing administrative content!";
                    errorMsg = Localizator.TranslateWithMessageID("MorpheusDeviceDocument.ErrorMsg.LoadAdministrative", errorMsg, "");
                    DocumentManager.ShowErrorMessage(null, errorMsg, MessageTypes.Error, true);
                }
            }
        }

        /// <summary>
        /// Removes any existing COMMENT first, so the document never holds two comments. The source
        /// comment is then imported, validated and mapped into _comment.
        /// </summary>
        private XmlNode ImportComment(XmlNode destparent, XmlNode sourcenode)
        {
            if (destparent["COMMENT"] != null)
            {
                destparent.RemoveChild(destparent["COMMENT"]);
            }
            XmlNode importednode = ImportXml(destparent, sourcenode);
            ValidateComment(importednode);
            MapComment(importednode);

            return importednode;
        }

        private void ValidateComment(XmlNode destnode)
        {
        }

        /// <summary>
        /// _comment is cleared up front, so a null node or a failing CommentData constructor leaves
        /// no earlier comment behind. CommentData is given the parent node and the element name,
        /// not the comment node itself.
        /// </summary>
        private void MapComment(XmlNode sourcenode)
        {
            _comment = null;
            try
            {
                if (sourcenode != null)
                {
                    _comment = new CommentData("COMMENT", sourcenode.ParentNode);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Imports a configuration node and gives it an ID. _modified is not raised here for a new
        /// ID; ImportXml raises it when it appends.
        /// </summary>
        private XmlNode ImportConfig(XmlNode destparent, XmlNode sourcenode)
        {
            XmlNode importednode = ImportXml(destparent, sourcenode);
            ValidateConfig(importednode);
            return importednode;
        }

        private void ValidateConfig(XmlNode destnode)
        {
            if (destnode == null)
            {
                return;
            }
            if (destnode.Attributes["ID"] == null)
            {
                try
                {
                    SettingFile.EditAttribute(destnode.OwnerDocument, destnode, "ID", Guid.NewGuid().ToString());
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Imports a scan node and gives it an ID, with the same modified-flag behaviour as
        /// ImportConfig.
        /// </summary>
        private XmlNode ImportScan(XmlNode destparent, XmlNode sourcenode)
        {
            XmlNode importednode = ImportXml(destparent, sourcenode);
            ValidateScan(importednode);
            return importednode;
        }

        private void ValidateScan(XmlNode destnode)
        {
            if (destnode == null)
            {
                return;
            }
            if (destnode.Attributes["ID"] == null)
            {
                try
                {
                    SettingFile.EditAttribute(destnode.OwnerDocument, destnode, "ID", Guid.NewGuid().ToString());
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// If destparent already has a SYMBOLRESULT, the source is merged into it instead of adding
        /// a second one. The source is validated first, in its own document, so the nodes copied
        /// during the merge already carry IDs. The mapping step after this depends on those IDs to
        /// match children.
        /// </summary>
        private XmlNode ImportSymbolResult(XmlNode destparent, XmlNode sourcenode)
        {
            System.Diagnostics.Stopwatch stopwatch = null;
            // The stopwatch exists only when tracing is on, and the stop at the end checks the
            // same flag.
            if(_tracesymbolresultprocessing)
            {
                stopwatch = System.Diagnostics.Stopwatch.StartNew();
            }
            // Returns before the timing output when either argument is null.
            if (destparent == null || sourcenode == null)
            {
                return null;
            }
			XmlNode importednode = null;
            if (destparent["SYMBOLRESULT"] != null)
            {
                ValidateResult(sourcenode);
                MergeXmlSymbolResult(destparent["SYMBOLRESULT"], sourcenode);
                importednode = destparent["SYMBOLRESULT"];
                _modified = true;
            }
            else
            {
                importednode = ImportXml(destparent, sourcenode);
                ValidateResult(importednode);
            }
			if(importednode != null)
			{
				// The first import creates the root ResultNode. Later imports refresh the existing
				// root from the XML, and MapNestedSymbolresults then updates or adds children by
				// their ID.
				if(_scanresultmapping == null)
				{
					_scanresultmapping = MapResult(importednode);
				}
                else
                {
                    _scanresultmapping.MapResult(importednode);
                }
			    MapNestedSymbolresults(_scanresultmapping, importednode);
			}
            if (_tracesymbolresultprocessing)
            {
                stopwatch.Stop();
                Console.WriteLine("Timewatch: importing a structure of symbolresults needs {0} ms to proceed", stopwatch.ElapsedMilliseconds);
            }
            return importednode;
        }

        /// <summary>
        /// Recurses through direct SYMBOLRESULT children, so every nested result gets an ID.
        /// MapNestedSymbolresults needs these IDs: a child without a readable ID throws there and
        /// is skipped.
        /// </summary>
        private void ValidateResult(XmlNode destnode)
        {
            if (destnode == null)
            {
                return;
            }
            if (destnode.Attributes["ID"] == null)
            {
                try
                {
                    SettingFile.EditAttribute(destnode.OwnerDocument, destnode, "ID", Guid.NewGuid().ToString());
                }
                catch (Exception) { }
                _modified = true;
            }
            XmlNodeList symbolresultlist = destnode.SelectNodes("SYMBOLRESULT");
			for(int i=0; i<symbolresultlist.Count; i++)
            {
                ValidateResult(symbolresultlist[i]);
            }

        }

        private XmlNode ImportReference(XmlNode destparent, XmlNode sourcenode)
        {
            XmlNode importednode = ImportXml(destparent, sourcenode);
            ValidateReference(importednode);
            MapReference(importednode);
            return importednode;
        }

        private void ValidateReference(XmlNode destnode)
        {
            if(destnode == null)
            {
                return;
            }
            if (destnode.Attributes["ID"] == null)
            {
                try
                {
                    SettingFile.EditAttribute(destnode.OwnerDocument, destnode, "ID", Guid.NewGuid().ToString());
                }
                catch (Exception) { }
                _modified = true;
            }
        }

        /// <summary>
        /// The reference result is the first SYMBOLRESULT child of the imported node, given an ID
        /// and stored on the root mapping. Without a root mapping, nothing is done.
        /// </summary>
        private void MapReference(XmlNode sourcenode)
        {
            if(sourcenode == null || _scanresultmapping == null)
            {
                return;
            }
            ValidateReference(sourcenode["SYMBOLRESULT"]);
            _scanresultmapping.Reference = MapResult(sourcenode["SYMBOLRESULT"]);
        }

        private XmlNode ImportDifference(XmlNode destparent, XmlNode sourcenode)
        {
            XmlNode importednode = ImportXml(destparent, sourcenode);
            ValidateDifference(importednode);
            MapDifference(importednode);
            return importednode;
        }

        private void ValidateDifference(XmlNode destnode)
        {
            if (destnode == null)
            {
                return;
            }
            if (destnode.Attributes["ID"] == null)
            {
                try
                {
                    SettingFile.EditAttribute(destnode.OwnerDocument, destnode, "ID", Guid.NewGuid().ToString());
                }
                catch (Exception) { }
                _modified = true;
            }
        }

        /// <summary>
        /// With several SYMBOLRESULT children, only those whose STATUS TYPE is Difference are used;
        /// if more than one maps, the last one wins. An entry with an unreadable STATUS is skipped.
        /// A single child is used whatever its type, and a null mapping then clears Difference.
        /// </summary>
        private void MapDifference(XmlNode sourcenode)
        {
            if (sourcenode == null || _scanresultmapping == null)
            {
                return;
            }
            XmlNodeList symbolresultlist = sourcenode.SelectNodes("SYMBOLRESULT");
			if(symbolresultlist.Count > 1)
			{
				for(int i=0; i<symbolresultlist.Count; i++)
				{
					try
					{
						MeasureTypes type = (MeasureTypes)int.Parse(symbolresultlist[i]["STATUS"].Attributes["TYPE"].Value);
						if(type == MeasureTypes.Difference)
						{
                            ValidateDifference(symbolresultlist[i]);
                            ResultNode difference = MapResult(symbolresultlist[i]);
                            if (difference != null)
                            {
                                _scanresultmapping.Difference = difference;
                            }
						}
					}
					catch(Exception){}
				}
			}
            else if(symbolresultlist.Count == 1)
			{
                ValidateDifference(symbolresultlist[0]);
                _scanresultmapping.Difference = MapResult(symbolresultlist[0]);
				
			}
        }

        /// <summary>
        /// Merges a source SYMBOLRESULT into a destination one only when their STATUS TYPE values
        /// are equal. The destination's own non-result children (such as STATUS) are replaced by
        /// deep copies of the source's. Each source child result is then either merged recursively
        /// into a matching destination child or appended. An exception at any point stops the merge
        /// where it is, leaving it partly applied.
        /// </summary>
        private void MergeXmlSymbolResult(XmlNode xmldestparent, XmlNode xmlsourceparent)
        {
            if (xmldestparent == null || xmlsourceparent == null)
            {
                return;
            }
            try
            {
                MeasureTypes sourcetype = (MeasureTypes)int.Parse(xmlsourceparent["STATUS"].Attributes["TYPE"].Value);
                if ((int)sourcetype != int.Parse(xmldestparent["STATUS"].Attributes["TYPE"].Value))
                {
                    return;
                }
                // First removes every non-SYMBOLRESULT child of the destination, then appends
                // copies of the source's, so those parts come entirely from the source.
                XmlNodeList destxmlnodes = xmldestparent.SelectNodes("*");
			    for(int i=0; i<destxmlnodes.Count; i++)
			    {
				    if(destxmlnodes[i].Name != "SYMBOLRESULT")
				    {
					    xmldestparent.RemoveChild(destxmlnodes[i]);
				    }
			    }
                XmlNodeList sourcexmlnodes = xmlsourceparent.SelectNodes("*");
                for (int i = 0; i < sourcexmlnodes.Count; i++)
                {
                    if (sourcexmlnodes[i].Name != "SYMBOLRESULT")
                    {
                        XmlNode importednode = xmldestparent.OwnerDocument.ImportNode(sourcexmlnodes[i], true);
                        if(importednode != null)
                        {
                            xmldestparent.AppendChild(importednode);
                        }
                    }
                }

                XmlNodeList sourceresultfeaturenodes = xmlsourceparent.SelectNodes("SYMBOLRESULT");
                XmlNodeList destresultfeaturenodes = xmldestparent.SelectNodes("SYMBOLRESULT");
                for (int i = 0; i < sourceresultfeaturenodes.Count; i++)
                {
                    bool mergedfeature = false;
                    for (int j = 0; j < destresultfeaturenodes.Count; j++)
                    {
                        // Children match only on equal TYPE plus a key chosen by the parent's
                        // type. A Multiaverage parent pairs Single children by NO, and a Multi2D
                        // parent pairs Single2D children by NO. A Stacked15416 parent pairs Single
                        // or Multiaverage children by ROWIDX. For any other combination, the
                        // source child is appended as new.
                        MeasureTypes sourceresultfeaturetype = (MeasureTypes)int.Parse(sourceresultfeaturenodes[i]["STATUS"].Attributes["TYPE"].Value);
                        if ((int)sourceresultfeaturetype == int.Parse(destresultfeaturenodes[j]["STATUS"].Attributes["TYPE"].Value) &&
                            ((sourceresultfeaturetype == MeasureTypes.Single && sourcetype == MeasureTypes.Multiaverage && int.Parse(sourceresultfeaturenodes[i]["STATUS"].Attributes["NO"].Value) == int.Parse(destresultfeaturenodes[j]["STATUS"].Attributes["NO"].Value))
                            || (sourceresultfeaturetype == MeasureTypes.Single && sourcetype == MeasureTypes.Stacked15416 && int.Parse(sourceresultfeaturenodes[i]["STATUS"].Attributes["ROWIDX"].Value) == int.Parse(destresultfeaturenodes[j]["STATUS"].Attributes["ROWIDX"].Value))
                            || (sourceresultfeaturetype == MeasureTypes.Multiaverage && sourcetype == MeasureTypes.Stacked15416 && int.Parse(sourceresultfeaturenodes[i]["STATUS"].Attributes["ROWIDX"].Value) == int.Parse(destresultfeaturenodes[j]["STATUS"].Attributes["ROWIDX"].Value))
                            || (sourceresultfeaturetype == MeasureTypes.Single2D && sourcetype == MeasureTypes.Multi2D && int.Parse(sourceresultfeaturenodes[i]["STATUS"].Attributes["NO"].Value) == int.Parse(destresultfeaturenodes[j]["STATUS"].Attributes["NO"].Value))
                            ))
                        {
                            // The inner loop does not stop at the first match, so every
                            // destination child that matches receives this source child.
                            MergeXmlSymbolResult(destresultfeaturenodes[j], sourceresultfeaturenodes[i]);
                            mergedfeature = true;
                        }
                    }
                    if (!mergedfeature)
                    {
                        XmlNode importednode = xmldestparent.OwnerDocument.ImportNode(sourceresultfeaturenodes[i], true);
                        if (importednode != null)
                        {
                            xmldestparent.AppendChild(importednode);
                        }
                    }
                }
            }
            catch(Exception){}
        }

        /// <summary>
        /// For each SYMBOLRESULT child, a ResultNode with the same ID is remapped in place and then
        /// recursed into. Otherwise a new ResultNode is created, inserted in order and linked to
        /// its parent. A child whose ID or mapping fails is skipped by the catch.
        /// </summary>
        private void MapNestedSymbolresults(ResultNode parentscanresult, XmlNode xmlparentsymbolresult)
        {
            XmlNodeList xmlsymbolresultlist = xmlparentsymbolresult.SelectNodes("SYMBOLRESULT");
            for (int i = 0; i < xmlsymbolresultlist.Count; i++)
            {
                try
                {
                    Guid resultid = new Guid(xmlsymbolresultlist[i].Attributes["ID"].Value);
                    bool exist = false;
                    for(int d=0; d<parentscanresult.ChildResults.Count; d++)
                    {
                        if (parentscanresult.ChildResults[d].ResultID == resultid)
                        {
                            parentscanresult.ChildResults[d].MapResult(xmlsymbolresultlist[i]);
                            MapNestedSymbolresults(parentscanresult.ChildResults[d], xmlsymbolresultlist[i]);
                            exist = true;
                            break;
                        }
                    }
                    if(!exist)
                    {
                        ResultNode child = MapResult(xmlsymbolresultlist[i]);
                        if (child != null)
                        {
                            int inserpos = 0;
                            // The new child goes before the first existing child with a larger
                            // ScanNumber (Multiaverage, Multi2D) or a larger RowIndex
                            // (CrossRowStacked, Stacked15416). Example: existing ScanNumbers 1 and
                            // 3 with a new 2 breaks at index 1, giving 1, 2, 3. For other parent
                            // types the loop never breaks, so the child is appended.
                            for (inserpos = 0; inserpos < parentscanresult.ChildResults.Count; inserpos++)
                            {
                                if ((parentscanresult.MeasureType == MeasureTypes.Multiaverage && parentscanresult.ChildResults[inserpos].ScanNumber > child.ScanNumber)
                                    || ((parentscanresult.MeasureType == MeasureTypes.CrossRowStacked || parentscanresult.MeasureType == MeasureTypes.Stacked15416) && parentscanresult.ChildResults[inserpos].RowIndex > child.RowIndex)
                                    || (parentscanresult.MeasureType == MeasureTypes.Multi2D && parentscanresult.ChildResults[inserpos].ScanNumber > child.ScanNumber)
                                    )
                                {
                                    break;
                                }
                            }
                            parentscanresult.ChildResults.Insert(inserpos, child);
                            child.ParentNode = parentscanresult;
                            MapNestedSymbolresults(child, xmlsymbolresultlist[i]);
                        }
                    }
                }
                catch(Exception){}
            }
        }

        /// <summary>
        /// Picks the result class from STATUS TYPE: the listed 1D kinds become ScanResult, and the
        /// 2D, cross-row and composite kinds become Scan2DResult. Any failure ends in null. This
        /// includes a missing STATUS, a type not listed (result stays null, so the IsOutofMemory
        /// access throws) and the out-of-memory case, whose localized message is thrown and caught
        /// right here.
        /// </summary>
        private static ResultNode MapResult(XmlNode xmlsymbolresult)
        {
            if (xmlsymbolresult != null)
            {
                try
                {
                    ResultNode result = null;
                    MeasureTypes type = (MeasureTypes)int.Parse(xmlsymbolresult["STATUS"].Attributes["TYPE"].Value);
                    switch (type)
                    {
                        case MeasureTypes.Single:
                        case MeasureTypes.Multiaverage:
                        case MeasureTypes.StaticModule:
                        case MeasureTypes.Difference:
                        case MeasureTypes.DifferenceEvaluation:
                        case MeasureTypes.ADB:
                        case MeasureTypes.Stacked15416:
                        {
                            result = new ScanResult(xmlsymbolresult);
                            break;
                        }
                        case MeasureTypes.Single2D:
                        case MeasureTypes.Multi2D:
                        case MeasureTypes.CrossRowStacked:
                        case MeasureTypes.Composite:
                        {
                            result = new Scan2DResult(xmlsymbolresult);
                            break;
                        }
                    }
                    if (result.IsOutofMemory)
                    {
                        string ms = "There is not enough memory to process this action.\n Please close some documents in Transwin32 Document Explorer to free memory.";
                        ms = Localizator.TranslateWithMessageID("Transwin32.Error.NoMemoryCloseDocuments", ms, "");
                        throw new Exception(ms);
                    }

                    return result;
                }
                catch(Exception ep)
                {
                    ep.ToString();
                }
            }

            return null;
        }

        /// <summary>
        /// Deep-copies sourcenode into destparent's document and appends it as the last child,
        /// marking the document modified. When both arguments are the same node, that node is
        /// returned unchanged with no append and no modified flag. A null argument gives null.
        /// </summary>
        private XmlNode ImportXml(XmlNode destparent, XmlNode sourcenode)
        {
            if (destparent == null || sourcenode == null)
            {
                return null;
            }
            XmlNode importednode = null;
			if(destparent == sourcenode)
			{
				importednode = sourcenode;
			}
			else
			{
				importednode = destparent.OwnerDocument.ImportNode(sourcenode, true);
                if (importednode != null)
                {
                    destparent.AppendChild(importednode);
                    _modified = true;
                }
			}
            return importednode;
        }

        /// <summary>
        /// Writes only when _modified is set; an unmodified document reports true. With an empty
        /// _filename, nothing is written and false is returned.
        /// </summary>
        public bool Save(bool silent)
        {
            bool saved = false;
            if (_modified)
            {
                try
                {
                    if (!string.IsNullOrEmpty(_filename))
                    {
                        
                        bool allowtosaveFile = false;
                        try
                        {
                            // Only an exception from this call matters: it aborts the save with a
                            // localized error and returns false.
                            VrfDataServerDllClient.isFileExists(_filename);
                        }
                        catch (Exception ep)
                        {
                            string message = BasicFunctions.GetMorpheuErrorMsg(ep.Message);
                            string Msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SaveMeasurementError", "Error occurs by saving the measurement!", message);
                            DocumentManager.ShowErrorMessage(null, Msg, MessageTypes.Error, true);
                            return false;
                        }
                        bool issameMeasurementFile = false;
                        // StaticModule results are always treated as the same measurement, so
                        // their file is overwritten. Other types ask IsTheSameMeasureDocument
                        // whether the file holds this measurement.
                        if (_scanresultmapping.MeasureType == MeasureTypes.StaticModule)
                        {
                            issameMeasurementFile = true;
                        }
                        else
                        {
                            issameMeasurementFile = IsTheSameMeasureDocument(_filename, _scanresultmapping);
                        }
                        // In silent mode, a file that belongs to another measurement is not
                        // overwritten. The server client is asked for the next free indexed name,
                        // and a positive index switches _filename to it. In strict mode, a status
                        // record with the reason, both names and the measurement GUID is written
                        // first.
                        if (silent)
                        {
                            if (!issameMeasurementFile)
                            {
                                string newFilename = _filename;
                                int idx = VrfDataServerDllClient.getNextFileIndexIfFileExist(ref newFilename);
                                if (idx < 0)
                                {
                                    DocumentManager.ShowErrorMessage(null, newFilename, MessageTypes.Error, true);
                                    allowtosaveFile = false;
                                }
                                else if (idx > 0)
                                {
                                    if (VrfDataServerDllClient.IsStrictMode)
                                    {
                                        try
                                        {
                                            List<string> status = new List<string>();
                                            status.Add("Reason;File exists. File overwrite is not allowed.");
                                            status.Add("Original file name;" + VrfDataServerDllClient.getDisplayPathName(_filename));
                                            status.Add("New file name;" + VrfDataServerDllClient.getDisplayPathName(newFilename));
                                            status.Add("Measurement GUID;" + GetMeasurementResultID());
                                            VrfDataServerDllClient.VcomDSClntWrapper_WriteStatusToFile(ActionIDs.Auto_Chang_FileName, status);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    
                                    _filename = newFilename;
                                    allowtosaveFile = true;
                                }
                            }
                            else
                            {
                                allowtosaveFile = true;
                            }
                        }
                        else
                        {
                            // Interactive saves refuse to overwrite another measurement's file and
                            // return false after telling the user which file it is.
                            if (!issameMeasurementFile)
                            {
                                string Msg = "{0} exists. File overwrite is not allowed. Please select one other file name.";
                                Msg = Localizator.TranslateWithMessageID("DocumentManager.ErrorMsg.NotOverWriteFile", Msg, "");
                                try
                                {
                                    // Formatting is inside a try, so a translated text whose
                                    // placeholders do not fit one argument is still shown
                                    // unformatted.
                                    Msg = string.Format(Msg, VrfDataServerDllClient.getDisplayPathName(_filename));
                                }
                                catch { }
                                DocumentManager.ShowErrorMessage(null, Msg, MessageTypes.Error, true);
                                return false;
                            }
                            allowtosaveFile = true;
                        }

                        if (allowtosaveFile)
                        {

                            // The write runs with the current _filename, which may just have been
                            // changed to the indexed name above.
                            saved = saveXmlDocumentToFileWithComment(_filename, VrfDataServerDllClient.IsStrictMode);
                            // Cleared only when the write succeeded, so a failed write keeps the
                            // document counted as modified.
                            if (saved)
                            {
                                Modified = false;
                            }
                            // The title and any open simple views' comments are refreshed after
                            // each write attempt, successful or not.
                            GenerateTitle();
                            if (_single2DSimpleView != null)
                            {
                                _single2DSimpleView.ReloadComment();
                            }
                            if (_single1DSimpleView != null)
                            {
                                _single1DSimpleView.ReloadComment();
                            }
                        }
                        else
                        {
                            saved = true;
                        }
                    }
                }
                catch (Exception ep)
                {
                    // Any other exception logs the file name and the exception, shows a localized
                    // error with the display path and message, and makes the save report false.
                    string SaveMeasurementError = BasicFunctions.GetExeptionMsg(ep.Message);
                    Debugging.DebugTranswin32("Save file error. File name: " + _filename);
                    Debugging.DebugTranswin32("Save file error. Exception ep: " + ep.ToString());
                    string ErrorMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SaveMeasurementError", "Measurement can not be saved! Perhaps You have no write access to the directory.", "\n" + VrfDataServerDllClient.getDisplayPathName(_filename) + "\n" + SaveMeasurementError);
                    DocumentManager.ShowErrorMessage(null, ErrorMessage, MessageTypes.Error, true);
                    saved = false;
                }

            }
            else
            {
                saved = true;
            }
            return saved;
        }


		#endregion
    }
}
