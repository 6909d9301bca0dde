namespace Verifier.Device.Properties {
    
    // The resource of the device browse dialog; ResourceManager and the .resx stand in
    // Resources.Designer.cs beside this file (the other part of this class).
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap imageDeviceBrowse {
            get {
                object obj = ResourceManager.GetObject("imageDeviceBrowse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
