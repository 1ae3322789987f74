#pragma warning disable

namespace Welletec.Polynom.Web.Localization.Helpers {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class SharedViewString {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Welletec.Polynom.Web.Localization.Helpers.SharedViewString", typeof(SharedViewString).Assembly);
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
        ///   Looks up a localized string similar to Complex condition empty.
        /// </summary>
        public static string Validator_ComplexConditionEmpty {
            get {
                return ResourceManager.GetString("Validator_ComplexConditionEmpty", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field {0} is empty.
        /// </summary>
        public static string Validator_FieldEmpty {
            get {
                return ResourceManager.GetString("Validator_FieldEmpty", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Concept.
        /// </summary>
        public static string Validator_FieldName_Concept {
            get {
                return ResourceManager.GetString("Validator_FieldName_Concept", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Concept object id.
        /// </summary>
        public static string Validator_FieldName_ConceptObjectId {
            get {
                return ResourceManager.GetString("Validator_FieldName_ConceptObjectId", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Concept object type id.
        /// </summary>
        public static string Validator_FieldName_ConceptObjectTypeId {
            get {
                return ResourceManager.GetString("Validator_FieldName_ConceptObjectTypeId", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Concept property source.
        /// </summary>
        public static string Validator_FieldName_ConceptPropertySource {
            get {
                return ResourceManager.GetString("Validator_FieldName_ConceptPropertySource", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Concept property source object id.
        /// </summary>
        public static string Validator_FieldName_ConceptPropertySourceObjectId {
            get {
                return ResourceManager.GetString("Validator_FieldName_ConceptPropertySourceObjectId", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Concept property source object type id.
        /// </summary>
        public static string Validator_FieldName_ConceptPropertySourceObjectTypeId {
            get {
                return ResourceManager.GetString("Validator_FieldName_ConceptPropertySourceObjectTypeId", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Validator_FieldName_Name {
            get {
                return ResourceManager.GetString("Validator_FieldName_Name", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Owner.
        /// </summary>
        public static string Validator_FieldName_Owner {
            get {
                return ResourceManager.GetString("Validator_FieldName_Owner", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Owner object id.
        /// </summary>
        public static string Validator_FieldName_OwnerObjectId {
            get {
                return ResourceManager.GetString("Validator_FieldName_OwnerObjectId", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Owner object type id.
        /// </summary>
        public static string Validator_FieldName_OwnerObjectTypeId {
            get {
                return ResourceManager.GetString("Validator_FieldName_OwnerObjectTypeId", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Property definition.
        /// </summary>
        public static string Validator_FieldName_PropertyDefinition {
            get {
                return ResourceManager.GetString("Validator_FieldName_PropertyDefinition", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Property definition object id.
        /// </summary>
        public static string Validator_FieldName_PropertyDefinitionObjectId {
            get {
                return ResourceManager.GetString("Validator_FieldName_PropertyDefinitionObjectId", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Property definition object type id.
        /// </summary>
        public static string Validator_FieldName_PropertyDefinitionObjectTypeId {
            get {
                return ResourceManager.GetString("Validator_FieldName_PropertyDefinitionObjectTypeId", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field {0}: object id is empty.
        /// </summary>
        public static string Validator_FieldObjectIdEmpty {
            get {
                return ResourceManager.GetString("Validator_FieldObjectIdEmpty", resourceCulture) ?? string.Empty;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field {0}: object type id is empty.
        /// </summary>
        public static string Validator_FieldObjectTypeIdEmpty {
            get {
                return ResourceManager.GetString("Validator_FieldObjectTypeIdEmpty", resourceCulture) ?? string.Empty;
            }
        }
    }
}
