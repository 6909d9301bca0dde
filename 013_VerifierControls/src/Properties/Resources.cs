namespace Verifier.Controls.Properties {
    // The images of Verifier.Controls that the group document (013) and the document explorer
    // (025) show. 004 and 016 hold the other members of this class and its ResourceManager; these
    // two read the same resources (Resources.resx beside this file) through their own manager.
    internal partial class Resources {
        private static global::System.Resources.ResourceManager shellResourceMan;

        private static global::System.Resources.ResourceManager ShellResourceManager {
            get {
                if (object.ReferenceEquals(shellResourceMan, null)) {
                    shellResourceMan = new global::System.Resources.ResourceManager("Verifier.Controls.Properties.Resources", typeof(Resources).Assembly);
                }
                return shellResourceMan;
            }
        }

        internal static System.Drawing.Bitmap imageGroup {
            get {
                return ((System.Drawing.Bitmap)(ShellResourceManager.GetObject("imageGroup")));
            }
        }

        internal static System.Drawing.Bitmap imageWarning {
            get {
                return ((System.Drawing.Bitmap)(ShellResourceManager.GetObject("imageWarning")));
            }
        }
    }
}
