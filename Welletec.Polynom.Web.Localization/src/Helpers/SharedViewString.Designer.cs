using System.Globalization;
using System.Resources;

namespace Welletec.Polynom.Web.Localization.Helpers;

/// <summary>
/// Validation messages and field names. Each property reads the string of the same name from
/// SharedViewString.resx for <see cref="Culture"/>, or the current UI culture when it is not set.
/// </summary>
public static class SharedViewString
{
    private static ResourceManager _resourceManager;

    public static ResourceManager ResourceManager =>
        _resourceManager ??= new ResourceManager("Welletec.Polynom.Web.Localization.Helpers.SharedViewString", typeof(SharedViewString).Assembly);

    public static CultureInfo Culture { get; set; }

    private static string Get(string name) => ResourceManager.GetString(name, Culture);

    public static string Validator_ComplexConditionEmpty => Get(nameof(Validator_ComplexConditionEmpty));
    public static string Validator_FieldEmpty => Get(nameof(Validator_FieldEmpty));
    public static string Validator_FieldName_Concept => Get(nameof(Validator_FieldName_Concept));
    public static string Validator_FieldName_ConceptObjectId => Get(nameof(Validator_FieldName_ConceptObjectId));
    public static string Validator_FieldName_ConceptObjectTypeId => Get(nameof(Validator_FieldName_ConceptObjectTypeId));
    public static string Validator_FieldName_ConceptPropertySource => Get(nameof(Validator_FieldName_ConceptPropertySource));
    public static string Validator_FieldName_ConceptPropertySourceObjectId => Get(nameof(Validator_FieldName_ConceptPropertySourceObjectId));
    public static string Validator_FieldName_ConceptPropertySourceObjectTypeId => Get(nameof(Validator_FieldName_ConceptPropertySourceObjectTypeId));
    public static string Validator_FieldName_Name => Get(nameof(Validator_FieldName_Name));
    public static string Validator_FieldName_Owner => Get(nameof(Validator_FieldName_Owner));
    public static string Validator_FieldName_OwnerObjectId => Get(nameof(Validator_FieldName_OwnerObjectId));
    public static string Validator_FieldName_OwnerObjectTypeId => Get(nameof(Validator_FieldName_OwnerObjectTypeId));
    public static string Validator_FieldName_PropertyDefinition => Get(nameof(Validator_FieldName_PropertyDefinition));
    public static string Validator_FieldName_PropertyDefinitionObjectId => Get(nameof(Validator_FieldName_PropertyDefinitionObjectId));
    public static string Validator_FieldName_PropertyDefinitionObjectTypeId => Get(nameof(Validator_FieldName_PropertyDefinitionObjectTypeId));
    public static string Validator_FieldObjectIdEmpty => Get(nameof(Validator_FieldObjectIdEmpty));
    public static string Validator_FieldObjectTypeIdEmpty => Get(nameof(Validator_FieldObjectTypeIdEmpty));
    public static string resx => Get(nameof(resx));
}
