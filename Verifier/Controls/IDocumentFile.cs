/*
 * Declares file persistence for a document: a file name, saved and modified state, loading from a
 * path or an XmlDocument, and saving.
 */
using System.Windows.Forms;
using System.Xml;
using Verifier.Device;

namespace Verifier.Controls
{
	/// <summary>
	/// Save policy values; IDocumentManager.CloseDocument and CloseAllChildDocuments take one as
	/// savemodify.
	/// </summary>
	public enum RequireSaveTypes
	{
		Ask,
		Silent,
		Ignore
	}
    public interface IDocumentFile
    {
        string FileName { get;set;}
        bool SavedInFile { get;}
        bool Modified { get;}

        bool Load(string filename);
        bool Load(XmlDocument xmldocument);

        bool Save(bool silent);
        bool SaveAs(string filename);
        bool SaveAutoFilename();
    }
}
