using System;
using Ixberel.IO.Localization;
using Verifier.Controls;

namespace Verifier
{
    /// <summary>
    /// The root of the document tree: device, group and measurement documents hang below it. Its
    /// title names the operator who is signed in.
    /// </summary>
    public class DepartmentDocument : DocumentBase, IDocument, IDocumentDepartment
    {
        private string _username;

        public DepartmentDocument() : base()
        {
            _username = "";
        }

        public string GetUserName()
        {
            return _username;
        }

        public void UpdateTitle(string username)
        {
            _username = username ?? "";
            this.GenerateTitle();
        }

        /// <summary>
        /// "Operator: name", as the user dialogs label the signed-in user.
        /// </summary>
        public override void GenerateTitle()
        {
            this._title = Localizator.Translate("DepartmentDocument.User", "Operator") + ": " + _username;
            base.GenerateTitle();
        }
    }
}
