/*
 * Loads the forms' bitmaps by name from the assembly's embedded resources, through one resource
 * manager that is created on first use.
 */
namespace DriveCheck.Properties {
    
    /// <summary>
    /// The pictures of the forms, read from Resources.resx.
    /// </summary>
    internal static class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Created on the first access; every later read reuses the same manager.
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("DriveCheck.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Each property asks the manager again on every read. A name missing from the resources
        /// gives null rather than an exception.
        /// </summary>
        internal static global::System.Drawing.Bitmap success => (global::System.Drawing.Bitmap)ResourceManager.GetObject("success");
        
        internal static global::System.Drawing.Bitmap photo_tip => (global::System.Drawing.Bitmap)ResourceManager.GetObject("photo_tip");
        
        /// <summary>
        /// photo_tip and photo_tip_en are separate names, so the caller picks the language version
        /// itself.
        /// </summary>
        internal static global::System.Drawing.Bitmap photo_tip_en => (global::System.Drawing.Bitmap)ResourceManager.GetObject("photo_tip_en");
        
        internal static global::System.Drawing.Bitmap Untitled => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Untitled");
        
        internal static global::System.Drawing.Bitmap Defragmentation_Application => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Defragmentation_Application");
        
        internal static global::System.Drawing.Bitmap green => (global::System.Drawing.Bitmap)ResourceManager.GetObject("green");
    }
}
