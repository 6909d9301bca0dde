using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// A document of the document tree: its title, owner, manager and view, and the events raised
    /// as these change.
    /// </summary>
    public interface IDocument
    {
        string Title { get; }
        Guid UniqueID { get; }
        IDocument OwnerDocument { get; set; }
        IDocumentManager DocumentManager { get; set; }
        IView View { get; set; }
        Bitmap Symbol { get; }
        Bitmap StateSymbol { get; }
        IDocumentGroup Group { get; }
        IDocumentDevice DeviceDocument { get; }
        IDocumentDepartment Department { get; }
        List<IDocument> Documents { get; }
        bool Modified { get; }
        Verifier.Document.AdministrativeData Administrative { get; }
        CommentData Comment { get; }
        ViewTypes CanViewTypes { get; }

        event DocumentEventHandler TitleModified;
        event DocumentEventHandler ViewModified;
        event DocumentEventHandler StateModified;
        event DocumentEventHandler CommentModified;
        event DocumentEventHandler ConfigurationChanged;

        void GenerateTitle();
        void ChangeView(ViewTypes viewtype);
        void UpdateView();
    }

    /// <summary>
    /// The root of the document tree; its title names the signed-in user.
    /// </summary>
    public interface IDocumentDepartment
    {
        string GetUserName();
        void UpdateTitle(string username);
    }

    /// <summary>
    /// Marks a document that shows one part of the result of its owner scan document.
    /// </summary>
    public interface IDocumentIndividual
    {
    }

    public enum ExportFormatTypes
    {
        BMP,
        PNG,
        CSV,
        CSV_DefaultFormat
    }
}
