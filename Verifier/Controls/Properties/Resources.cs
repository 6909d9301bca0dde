namespace Verifier.Controls.Properties {
    // The images of Verifier.Controls that the group document and the document explorer
    // show. Resources.Designer.cs and Resources.Documents.cs hold the other members of this class and its ResourceManager.
    internal partial class Resources {
        internal static System.Drawing.Bitmap imageGroup {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("imageGroup", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap imageWarning {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("imageWarning", resourceCulture)));
            }
        }
    }
}
