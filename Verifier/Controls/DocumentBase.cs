/*
 * Base component for documents that form a tree. Each document holds its owner, the documents it
 * owns, its manager and its view, plus a random Guid made at construction. Setting OwnerDocument
 * keeps the owner's Documents list in step. Department, Group and DeviceDocument find their answer
 * by asking up the owner chain. Derived documents override the virtual members that return null or
 * Unknown here, and raise the five events through the protected On* helpers. For example,
 * GenerateTitle raises TitleModified once the derived code has set _title.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using Ixberel.IO.Configuration;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Common part of all documents: title, owner, manager and view, and the events raised as they
    /// change. Derived documents override what they add.
    /// </summary>
    public class DocumentBase : Component, IDocument
    {
        protected string _title;
        protected IDocument _ownerdocument;
        protected IDocumentManager _documentmanager;
        protected IView _view;
        /// <summary>
        /// Created in the constructor, so it is never null. Children are added and removed by their
        /// own OwnerDocument setter, not by this document.
        /// </summary>
        protected List<IDocument> _documents;
        /// <summary>
        /// A new random value for each instance, fixed for the document's lifetime.
        /// </summary>
        private Guid _uniqueid;
        private bool _modified;

        public event DocumentEventHandler TitleModified;
        public event DocumentEventHandler ViewModified;
        public event DocumentEventHandler StateModified;
        public event DocumentEventHandler CommentModified;
        public event DocumentEventHandler ConfigurationChanged;

        public DocumentBase()
        {
            _title = "";
            _documents = new List<IDocument>();
            _uniqueid = Guid.NewGuid();
        }

        [Browsable(false)]
        public virtual string Title
        {
            get { return _title; }
        }

        [Browsable(false)]
        public Guid UniqueID
        {
            get { return _uniqueid; }
        }

        /// <summary>
        /// Setting the owner moves this document into the owner's Documents.
        /// </summary>
        [Browsable(false)]
        public virtual IDocument OwnerDocument
        {
            get { return _ownerdocument; }
            // The document leaves the old owner's list before it joins the new one. Setting null
            // just detaches it. Setting the same owner again removes it and adds it back, which
            // moves it to the end of that owner's Documents.
            set
            {
                if (_ownerdocument != null)
                {
                    _ownerdocument.Documents.Remove(this);
                }
                _ownerdocument = value;
                if (_ownerdocument != null && !_ownerdocument.Documents.Contains(this))
                {
                    _ownerdocument.Documents.Add(this);
                }
            }
        }

        /// <summary>
        /// The documents this document owns.
        /// </summary>
        [Browsable(false)]
        public List<IDocument> Documents
        {
            get { return _documents; }
        }

        /// <summary>
        /// The root of the tree this document is in.
        /// </summary>
        [Browsable(false)]
        public virtual IDocumentDepartment Department
        {
            get
            {
                if (this is IDocumentDepartment)
                {
                    return this as IDocumentDepartment;
                }
                // The search is recursive up the owners. It stops at the first document that
                // implements IDocumentDepartment, and gives null if the chain ends without one.
                return _ownerdocument != null ? _ownerdocument.Department : null;
            }
        }

        [Browsable(false)]
        public virtual IDocumentManager DocumentManager
        {
            get { return _documentmanager; }
            set { _documentmanager = value; }
        }

        /// <summary>
        /// Setting a view makes this document its owner; listeners are told by OnViewModified.
        /// </summary>
        [Browsable(false)]
        public virtual IView View
        {
            get { return _view; }
            set
            {
                // No event is raised here. Only the new view is pointed at this document.
                _view = value;
                if (_view != null)
                {
                    _view.OwnerDocument = this;
                }
            }
        }

        [Browsable(false)]
        public virtual Bitmap Symbol
        {
            get { return null; }
        }

        [Browsable(false)]
        public virtual Bitmap StateSymbol
        {
            get { return null; }
        }

        /// <summary>
        /// The nearest group folder up the owner chain, or null.
        /// </summary>
        [Browsable(false)]
        public virtual IDocumentGroup Group
        {
            // The base never reports itself as a group. It only delegates upward, so the result is
            // null unless some owner up the chain overrides this.
            get { return _ownerdocument != null ? _ownerdocument.Group : null; }
        }

        /// <summary>
        /// The device document this document belongs to: itself, or the nearest up the owner chain.
        /// </summary>
        [Browsable(false)]
        public virtual IDocumentDevice DeviceDocument
        {
            get
            {
                if (this is IDocumentDevice)
                {
                    return this as IDocumentDevice;
                }
                return _ownerdocument != null ? _ownerdocument.DeviceDocument : null;
            }
        }

        [Browsable(false)]
        public virtual Verifier.Document.AdministrativeData Administrative
        {
            get { return null; }
        }

        [Browsable(false)]
        public virtual CommentData Comment
        {
            get { return null; }
        }

        [Browsable(false)]
        public virtual ViewTypes CanViewTypes
        {
            get { return ViewTypes.Unknown; }
        }

        [Browsable(false)]
        public virtual bool Modified
        {
            get { return _modified; }
            // A plain flag. Setting it raises no event.
            set { _modified = value; }
        }

        /// <summary>
        /// Derived documents set _title first; the base tells listeners.
        /// </summary>
        public virtual void GenerateTitle()
        {
            OnTitleModified(new DocumentEventArgs(this));
        }

        public virtual void ChangeView(ViewTypes viewtype)
        {
        }

        public virtual void UpdateView()
        {
            // Without a view this does nothing.
            if (_view != null)
            {
                _view.Reload();
            }
        }

        /// <summary>
        /// Returns the DOCUMENT node below parentnode that derived documents write into.
        /// </summary>
        public virtual XmlNode WriteXml(XmlNode parentnode)
        {
            // With a null parent nothing is written, and callers get null instead of a node.
            if (parentnode == null)
            {
                return null;
            }
            return SettingFile.InsertNode(parentnode.OwnerDocument, parentnode, "DOCUMENT");
        }

        protected internal void OnTitleModified(DocumentEventArgs e)
        {
            // Each On* helper checks for subscribers first, so raising an event nobody listens to
            // does nothing.
            if (TitleModified != null)
            {
                TitleModified(this, e);
            }
        }

        protected internal void OnViewModified(DocumentEventArgs e)
        {
            if (ViewModified != null)
            {
                ViewModified(this, e);
            }
        }

        protected internal void OnStateModified(DocumentEventArgs e)
        {
            if (StateModified != null)
            {
                StateModified(this, e);
            }
        }

        protected internal void OnCommentModified(DocumentEventArgs e)
        {
            if (CommentModified != null)
            {
                CommentModified(this, e);
            }
        }

        protected internal void OnConfigurationChanged(DocumentEventArgs e)
        {
            if (ConfigurationChanged != null)
            {
                ConfigurationChanged(this, e);
            }
        }
    }
}
