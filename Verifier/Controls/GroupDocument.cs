/*
 * Represents a named group that sits under a department, a device or another group. Its identity
 * is GroupPath: the owner's path or a default path, a backslash, then the group name.
 * CreateDocument is the entry point. It checks its arguments and reuses an open group with the
 * same device document and path. Otherwise it builds a new one, links it to an owner and asks the
 * data server client to create the matching directory. It then attaches a GroupView and adds the
 * document to the manager; the view shows the title and GroupPathLabel set here.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Ixberel.IO.Localization;

namespace Verifier.Controls
{
    /// <summary>
    /// Group returns this instance, so a group document acts as its own group, and Symbol supplies
    /// the group image.
    /// </summary>
    public class GroupDocument : DocumentBase, IDocument, IDocumentGroup
    {

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        [Browsable(false)]
        public override System.Drawing.Bitmap Symbol
        {
            get
            {
                return Properties.Resources.imageGroup;
            }
        }

        [Browsable(false)]
        public override IDocumentGroup Group
        {
            get
            {
                return this;
            }
        }


        /// <summary>
        /// Stays empty until set by CreateDocument; GenerateTitle uses it to decide the title.
        /// </summary>
        private string _groupname;
        [Browsable(false)]
        public virtual string GroupName
        {
            get
            {
                return _groupname;
            }
            set
            {
                _groupname = value;
            }
        }




        /// <summary>
        /// Used as the key when CreateDocument looks for an open group; for example an owner path
        /// "A\\B" and name "C" give "A\\B\\C".
        /// </summary>
        private string _grouppath;
        [Browsable(false)]
        public virtual string GroupPath
        {
            get
            {
                return _grouppath;
            }
            set
            {
                _grouppath = value;
            }
        }

        /// <summary>
        /// Holds the display form of GroupPath that the data server client's getDisplayPathName
        /// returns, and GroupView shows it.
        /// </summary>
        private string _groupPathLabel;

        public virtual string GroupPathLabel
        {
            get
            {
                return _groupPathLabel;
            }
            set
            {
                _groupPathLabel = value;
            }
        }

        /// <summary>
        /// All three strings start empty rather than null, so the Length check in GenerateTitle and
        /// the CompareTo calls in CreateDocument work on a fresh instance.
        /// </summary>
        public GroupDocument() : base()
        {
            this.InitializeComponent();
            this._groupname         = "";
            this._grouppath         = "";
            this._groupPathLabel    = "";
        }
        /// <summary>
        /// Registers the document in the given container first, then sets up the same state as the
        /// parameterless constructor.
        /// </summary>
        public GroupDocument( System.ComponentModel.IContainer container ) : base()
        {
            container.Add( this );
            this.InitializeComponent();
            this._groupname         = "";
            this._grouppath         = "";
            this._groupPathLabel    = "";
        }

        /// <summary>
        /// With an empty name the title falls back to the fixed text "GroupDocument", and
        /// OnTitleModified is raised in both cases.
        /// </summary>
        public override void GenerateTitle()
        {
            if( this._groupname.Length > 0 )
            {
                this._title = this._groupname;
            }
            else
            {
                this._title = "GroupDocument";
            }
            this.OnTitleModified( new DocumentEventArgs( this ) );
        }

        /// <summary>
        /// Requires a non-null manager and a non-null owner that is a department, a group or a
        /// device, plus a non-empty group name; a null name throws at Length. Returns either the
        /// open group with the same path or a new one.
        /// </summary>
        public static GroupDocument CreateDocument( string groupname, string defaultpath, IDocumentManager documentmanager, IDocument ownerdocument )
        {
            //************ Paramter Control ****************
            if( documentmanager == null )
            {
                throw new System.NullReferenceException( "The documentmanager must not be null" );
            }
            if( !(documentmanager is IDocumentManager) )
            {
                throw new System.Exception( "The documentmanager must be inherited from IDocumentManager" );
            }
            if( ownerdocument == null )
            {
                throw new System.NullReferenceException( "An owner of a scandocument cannot be null" );
            }
            if( !(ownerdocument is IDocumentDepartment)
                && !(ownerdocument is IDocumentGroup)
                && !(ownerdocument is IDocumentDevice) )
            {
                throw new System.Exception( "An owner of a individual scandocument must be either inherited from IDocumentDepartment, IDocumentDevice or an other IDocumentGroup" );
            }
            if( groupname.Length == 0 )
            {
                throw new System.NullReferenceException( "The name of the group can not be empty" );
            }
            // A group owner's path is kept only if it contains defaultpath as a substring. For
            // example, with defaultpath "Root", "Root\\A" is kept but "Other\\A" becomes "Root".
            // Department and device owners always start from defaultpath.
            string currentpath = "";
            if ( ownerdocument is IDocumentGroup )
            {
                currentpath = (ownerdocument as IDocumentGroup).GroupPath;
                if( !currentpath.Contains( defaultpath ) )
                {
                    currentpath = defaultpath;
                }
            }
            else
            {
                currentpath = defaultpath;
            }
            //============ Document exists already? ==========
            for( int i = 0; i < documentmanager.Documents.Count; i++ )
            {
                if( documentmanager.Documents[i].DeviceDocument == ownerdocument.DeviceDocument
                    && documentmanager.Documents[i] is GroupDocument )
                {
                    GroupDocument idoc = documentmanager.Documents[i] as GroupDocument;
                    string newpath = currentpath + "\\" + groupname;
                    if( idoc.GroupPath.CompareTo( newpath ) == 0 )
                    {
                        //--- Bring the Document to front ---
                        if( ((IDocumentManager)documentmanager).ActiveDocument != idoc )
                        {
                            ((IDocumentManager)documentmanager).ActiveDocument = idoc;
                        }
                        return (GroupDocument)idoc;
                    }
                }
            }
            //======== Create new Document ====================
            GroupDocument newgdoc = new GroupDocument();
            if ( newgdoc == null )
            {
                throw new System.Exception("Cannot create the individual scandocument for an unknown reason" );
            }
            try
            {
                //=========== Find owner group document ===========
                bool foundowner = false;
                // The group whose path equals currentpath under the same device becomes the owner.
                // This means a path reset to defaultpath attaches to the group open at that path,
                // if there is one.
                for( int i = 0; i < documentmanager.Documents.Count; i++ )
                {
                    if( documentmanager.Documents[i].DeviceDocument == ownerdocument.DeviceDocument
                        && documentmanager.Documents[i] is GroupDocument )
                    {
                        GroupDocument idoc = documentmanager.Documents[i] as GroupDocument;
                        if( idoc.GroupPath.CompareTo( currentpath ) == 0 )
                        {
                            ownerdocument = documentmanager.Documents[i];
                            foundowner = true;
                            break;
                        }
                    }
                }
                // With no such group, the new group hangs directly under the device document
                // reached through the OwnerDocument chain, or under the department when no device
                // document is above the owner.
                if( !foundowner )
                {
                    while( true )
                    {
                        if( ownerdocument is IDocumentDevice || ownerdocument is IDocumentDepartment )
                        {
                            break;
                        }
                        ownerdocument = ownerdocument.OwnerDocument;
                    }
                }
                //===============================================================

                newgdoc.DocumentManager = documentmanager;
                newgdoc.GroupName = groupname;
                newgdoc.GroupPath = currentpath + "\\" + groupname;

                // The label is computed from the final GroupPath, so GroupPath must be set before
                // this call.
                string label = Ixberel.VrfDataServerClient.VrfDataServerDllClient.getDisplayPathName( newgdoc.GroupPath );
                newgdoc.GroupPathLabel = label;

                newgdoc.OwnerDocument = ownerdocument;
                // Called after GroupName is set, so the title becomes the group name.
                newgdoc.GenerateTitle();

                try
                {
                    string grouppath = newgdoc.GroupPath;

                    // The text names the group and the display form of the new directory.
                    // createTextActionText then wraps it with the Create_new_Directory id and
                    // fills returntext, and both go to createNewDirectory.
                    string actionText = "New Group: \"" + newgdoc.GroupName + "\".\n";
                    actionText       += "New Directory: \"" + Ixberel.VrfDataServerClient.VrfDataServerDllClient.getDisplayPathName( grouppath ) + "\"";
                    
                    string returntext = "";
                    actionText = Ixberel.VrfDataServerClient.Actions.createTextActionText(
                        Ixberel.VrfDataServerClient.ActionIDs.Create_new_Directory,
                        false,
                        actionText,
                        "",
                        ref returntext );

                    Ixberel.VrfDataServerClient.VrfDataServerDllClient.createNewDirectory( grouppath, actionText, returntext );
                } catch( System.Exception ex ) {
                    // A failure to create the directory is rethrown unless IsBrowsBackupMode is
                    // true, in which case the document is still created.
                    if( !Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsBrowsBackupMode ) // Breaks in Browse Mode because of missing verifier
                        throw ex;
                }
            } catch
            {
                throw;
            }
            try
            {
                // The view is attached only after the directory step; any failure here is replaced
                // by a generic exception.
                newgdoc.View = new GroupView();
            } catch
            {
                throw new System.Exception( "Cannot initialize the view of the groupdocument for an unknown reason" );
            }
            try
            {
                // A failure while adding to the manager surfaces as a generic exception instead of
                // the original one.
                documentmanager.Add( newgdoc, true );
                return newgdoc;
            } catch
            {
                throw new System.Exception( "Cannot add new document to documentmanager!" );
            }
        }
    }
}
