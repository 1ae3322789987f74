/*
 * Declares the ways a value is assigned to a property owner under a given property definition and
 * concept: from a formula, from a linked property, or from explicit values.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The property data service of one user's API context.
/// </summary>
public interface IPropertyDataService : IDataService
{
    /// <summary>
    /// The formula and linked variants are synchronous and return void, while the value variants
    /// return a Task.
    /// </summary>
    void AssignFormulaPropertyValue(IPropertyFormulaInfo propertyFormulaInfo, IIdentifiableObject propertyOwnerId, IIdentifiableObject propertyDefinitionId, IIdentifiableObject currentConceptId);

    void AssignLinkedPropertyValue(IIdentifiableObject linkedProperty, IIdentifiableObject propertyOwnerId, IIdentifiableObject propertyDefinitionId, IIdentifiableObject currentConceptId);

    Task AssignPropertyValue(IAblePropertyValues values, IIdentifiableObject propertyOwnerId, IIdentifiableObject propertyDefinitionId, IIdentifiableObject propertyValue, IIdentifiableObject currentConceptId, bool checkReadonly);

    /// <summary>
    /// Same as the overload above but with IAblePropertyValuesRequest in place of
    /// IAblePropertyValues.
    /// </summary>
    Task AssignPropertyValue(IAblePropertyValuesRequest values, IIdentifiableObject propertyOwnerId, IIdentifiableObject propertyDefinitionId, IIdentifiableObject propertyValue, IIdentifiableObject currentConceptId, bool checkReadonly);
}
