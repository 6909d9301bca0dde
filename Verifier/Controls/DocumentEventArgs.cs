using System;

namespace Verifier.Controls
{
    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);
    public delegate void DocumentChangeEventHandler(object sender, DocumentChangeEventArgs e);

    /// <summary>
    /// The document an event is about; ActionString tells what happened to it, e.g. "Comment".
    /// </summary>
    public class DocumentEventArgs : EventArgs
    {
        private IDocument _document;
        private string _actionstring;

        public IDocument Document
        {
            get { return _document; }
        }

        public string ActionString
        {
            get { return _actionstring; }
        }

        public DocumentEventArgs(IDocument document) : this(document, "")
        {
        }

        public DocumentEventArgs(IDocument document, string actionstring)
        {
            _document = document;
            _actionstring = actionstring;
        }
    }

    /// <summary>
    /// Raised when the active document changes; ActualDocument is the newly active one.
    /// </summary>
    public class DocumentChangeEventArgs : EventArgs
    {
        private IDocument _actualdocument;

        public IDocument ActualDocument
        {
            get { return _actualdocument; }
        }

        public DocumentChangeEventArgs(IDocument actualdocument)
        {
            _actualdocument = actualdocument;
        }
    }
}
