#pragma warning disable

namespace Welletec.Polynom.Web.Localization.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class ErrorStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Welletec.Polynom.Web.Localization.Resources.ErrorStrings", typeof(ErrorStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid GUID string.
        /// </summary>
        public static string InvalidGuidString {
            get {
                return ResourceManager.GetString("InvalidGuidString", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid identifier.
        /// </summary>
        public static string InvalidIdentifier {
            get {
                return ResourceManager.GetString("InvalidIdentifier", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid object type.
        /// </summary>
        public static string InvalidObjectType {
            get {
                return ResourceManager.GetString("InvalidObjectType", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password is empty.
        /// </summary>
        public static string PasswordIsEmpty {
            get {
                return ResourceManager.GetString("PasswordIsEmpty", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Property definition length exceed.
        /// </summary>
        public static string PropertyDefinitionLengthExceed {
            get {
                return ResourceManager.GetString("PropertyDefinitionLengthExceed", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storage id cannot be empty.
        /// </summary>
        public static string StorageIdCannotBeEmpty {
            get {
                return ResourceManager.GetString("StorageIdCannotBeEmpty", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User name is empty.
        /// </summary>
        public static string UserNameIsEmpty {
            get {
                return ResourceManager.GetString("UserNameIsEmpty", resourceCulture) ?? string.Empty;
            }
        }
    }
}
