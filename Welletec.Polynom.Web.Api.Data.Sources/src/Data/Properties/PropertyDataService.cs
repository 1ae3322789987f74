/*
 * Writes values, links and formulas onto properties in the session's object model. Each public
 * method resolves the owner, the property definition and an optional concept from identifiers
 * through Session.Objects, finds the matching property on the owner and then changes it. Value
 * assignment leaves linked properties untouched; when the property takes part in formula
 * evaluation, it first switches the property to use the assigned value. Formula assignment puts a
 * formula on the property itself, on a table column or on a single table cell, and then
 * re-evaluates the property.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using System.Linq.Expressions;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using IProperty = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IProperty;
using IBaseGroupMember = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBaseGroupMember;
using IConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using IFormula = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormula;
using ILinkable = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkable;
using IPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition;
using ITablePropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinition;
using ITablePropertyDefinitionColumn = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinitionColumn;
using ITablePropertyValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyValue;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Properties;

[InjectableService(typeof(IPropertyDataService))]
public class PropertyDataService : DataService<IIdentifiableObject>, IPropertyDataService
{
    /// <summary>
    /// Only passed through to AblePropertyHelper.GetPropertyValueDataAsync when building the value
    /// data to assign.
    /// </summary>
    private readonly IFileManagerService _fileManagerService;
    public ILogger<PropertyDataService> Logger { get; }

    public PropertyDataService(ILogger<PropertyDataService> logger, ISession session, IFileManagerService fileManagerService) : base(session)
    {
        Logger = logger;
        _fileManagerService = fileManagerService;
    }

    /// <summary>
    /// Assigns a value from an IAblePropertyValues source; the overload below runs the same steps
    /// and differs only in the type of values handed to the helper, so a change to one usually
    /// belongs in both.
    /// </summary>
    public async Task AssignPropertyValue(IAblePropertyValues values, IIdentifiableObject? propertyOwnerId, IIdentifiableObject? propertyDefinitionId,
        IIdentifiableObject? propertyValue, IIdentifiableObject? currentConceptId, bool checkReadonly)
    {
        var apiPropertyOwner = Session.Objects.Get<IPropertyOwner>(propertyOwnerId.ToApiIdentifier());
        var    propertyDefinition = Session.Objects.Get<IPropertyDefinition>(propertyDefinitionId.ToApiIdentifier());
        IConcept? apiCurrentConcept = null;
        if (currentConceptId != null)
        {
            apiCurrentConcept = Session.Objects.Get<IConcept>(currentConceptId.ToApiIdentifier());
        }

        // Readonly processing runs before the property lookup and receives the concept, which
        // stays null when no concept identifier is given.
        if (checkReadonly)
        {
            AblePropertyHelper.ProcessReadonlyProperties(Session, apiPropertyOwner, propertyDefinition, apiCurrentConcept);
        }

        // Matches on definition only, ignoring the concept, and takes the first match; an owner
        // without a property for this definition throws a property-not-found exception.
        var apiProperty = apiPropertyOwner.Properties.FirstOrDefault(p => p.Definition == propertyDefinition) ?? throw DataNotFoundException.Property();


        // A linked property returns here with no change and no error; its link is changed only
        // through AssignLinkedPropertyValue.
        if (apiProperty.IsLinked)
        {
            return;
        }

        // The evaluation state is read before the new value data is built and assigned.
        var isEvaluated = CheckIfEvaluated(apiProperty);

        var propertyValueData = await AblePropertyHelper.GetPropertyValueDataAsync(Session, _fileManagerService, values, propertyDefinition, propertyValue?.ObjectId);

        // Mirrors SetFormula, which sets this flag to false when a formula is set; here it is set
        // to true so the property is marked to use the assigned value.
        if (isEvaluated)
        {
            apiProperty.EvaluationPropertyInfo!.UsePropertyValue = true;
        }

        apiPropertyOwner.AssignPropertyValue(propertyDefinition, apiCurrentConcept, propertyValueData);

    }
    /// <summary>
    /// Same sequence as the overload above, with the value source given as an
    /// IAblePropertyValuesRequest.
    /// </summary>
    public async Task AssignPropertyValue(IAblePropertyValuesRequest values, IIdentifiableObject? propertyOwnerId, IIdentifiableObject? propertyDefinitionId,
       IIdentifiableObject? propertyValue, IIdentifiableObject? currentConceptId, bool checkReadonly)
    {
        var apiPropertyOwner = Session.Objects.Get<IPropertyOwner>(propertyOwnerId.ToApiIdentifier());
        var    propertyDefinition = Session.Objects.Get<IPropertyDefinition>(propertyDefinitionId.ToApiIdentifier());
        IConcept? apiCurrentConcept = null;
        if (currentConceptId != null)
        {
            apiCurrentConcept = Session.Objects.Get<IConcept>(currentConceptId.ToApiIdentifier());
        }

        if (checkReadonly)
        {
            AblePropertyHelper.ProcessReadonlyProperties(Session, apiPropertyOwner, propertyDefinition, apiCurrentConcept);
        }


        var apiProperty = apiPropertyOwner.Properties.FirstOrDefault(p => p.Definition == propertyDefinition) ?? throw DataNotFoundException.Property();

        if (apiProperty.IsLinked)
        {
            return;
        }

        var isEvaluated = CheckIfEvaluated(apiProperty);

        var propertyValueData = await AblePropertyHelper.GetPropertyValueDataAsync(Session, _fileManagerService, values, propertyDefinition, propertyValue?.ObjectId);

        if (isEvaluated)
        {
            apiProperty.EvaluationPropertyInfo!.UsePropertyValue = true;
        }

        apiPropertyOwner.AssignPropertyValue(propertyDefinition, apiCurrentConcept, propertyValueData);

    }
    /// <summary>
    /// Sets or clears the linkable item of a linked property; the property must match both the
    /// definition and the concept as its contract.
    /// </summary>
    public void AssignLinkedPropertyValue(IIdentifiableObject? linkedProperty, IIdentifiableObject? propertyOwnerId,
        IIdentifiableObject? propertyDefinitionId, IIdentifiableObject? currentConceptId)
    {
        // The owner identifier is dereferenced directly, so it must not be null; the definition
        // and concept identifiers fall back to object id 0 and the Unknown type when null.
        var apiPropertyOwner =
            Session.Objects.Get<IPropertyOwner>(PolynomApiExtensions.CreateApiIdentifier(propertyOwnerId!.ObjectId,
                propertyOwnerId.TypeId));

        var apiPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(
            PolynomApiExtensions.CreateApiIdentifier(propertyDefinitionId?.ObjectId ?? 0,
                propertyDefinitionId?.TypeId ?? IdentifiableObjectType.Unknown));

        var apiConcept = Session.Objects.Get<IConcept>(
            PolynomApiExtensions.CreateApiIdentifier(currentConceptId?.ObjectId ?? 0,
                currentConceptId?.TypeId ?? IdentifiableObjectType.Unknown));
        var apiProperty = apiPropertyOwner.Properties.FirstOrDefault(p =>
            p.Definition == apiPropertyDefinition &&
            p.Contract == apiConcept);

        // No direct match: a group member is searched again among the properties of its owning
        // base group, and only linked ones qualify there; any other owner type throws.
        if (apiProperty == null)
        {
            if (apiPropertyOwner is not IBaseGroupMember baseGroupMember)
            {
                throw DataNotFoundException.PropertyOwner();
            }

            apiProperty = apiPropertyOwner.GetProperties(baseGroupMember.OwnerBaseGroup!)
                .FirstOrDefault(x => x.Definition == apiPropertyDefinition && x.Contract == apiConcept &&
                                     x.IsLinked) ??
                          throw DataNotFoundException.Property();
        }

        // Here readonly processing runs on every call, after the property has been found.
        AblePropertyHelper.ProcessReadonlyProperties(Session, apiPropertyOwner, apiPropertyDefinition, apiConcept);

        // A non-linked property found on the owner directly is left unchanged apart from the
        // readonly processing above.
        if (apiProperty.IsLinked)
        {
            // A null linked-property identifier clears the link instead of failing.
            if (linkedProperty == null)
            {
                apiProperty.LinkedPropertyInfo!.LinkableItem = null;
                return;
            }

            // Throws a linkable-not-found exception if the lookup yields null.
            var apiLinkable = Session.Objects.Get<ILinkable>(linkedProperty.ToApiIdentifier()) ??
                              throw DataNotFoundException.Linkable();
            apiProperty.LinkedPropertyInfo!.LinkableItem = apiLinkable;
        }
    }

    /// <summary>
    /// Resolves the property by definition only (the concept is used just for readonly processing)
    /// and hands it to SetFormula.
    /// </summary>
    public void AssignFormulaPropertyValue(IPropertyFormulaInfo propertyFormulaInfo, IIdentifiableObject? propertyOwnerId,
        IIdentifiableObject? propertyDefinitionId, IIdentifiableObject? currentConceptId)
    {
        var apiPropertyOwner =
            Session.Objects.Get<IPropertyOwner>(PolynomApiExtensions.CreateApiIdentifier(propertyOwnerId!.ObjectId,
                propertyOwnerId.TypeId));

        var apiPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(
            PolynomApiExtensions.CreateApiIdentifier(propertyDefinitionId?.ObjectId ?? 0,
                propertyDefinitionId?.TypeId ?? IdentifiableObjectType.Unknown));

        var apiConcept = Session.Objects.Get<IConcept>(
            PolynomApiExtensions.CreateApiIdentifier(currentConceptId?.ObjectId ?? 0,
                currentConceptId?.TypeId ?? IdentifiableObjectType.Unknown));

        var apiProperty = apiPropertyOwner.Properties.FirstOrDefault(p => p.Definition == apiPropertyDefinition) ??
                          throw DataNotFoundException.Property();

        AblePropertyHelper.ProcessReadonlyProperties(Session, apiPropertyOwner, apiPropertyDefinition, apiConcept);

        SetFormula(propertyFormulaInfo, apiProperty);
    }

    /// <summary>
    /// Applies up to three independent formula settings (property, table column, table cell) in
    /// that order, and then re-evaluates the property whether or not any of them applied.
    /// </summary>
    private void SetFormula(IPropertyFormulaInfo propertyFormulaInfo, IProperty apiProperty)
    {
        if (propertyFormulaInfo?.FormulaInfo != null)
        {
            var apiFormula = Session.Objects.Get<IFormula>(propertyFormulaInfo.FormulaInfo.ToApiIdentifier());
            // Without evaluation info on the property, the property-level formula is dropped
            // silently.
            if (apiProperty.EvaluationPropertyInfo != null)
            {
                apiProperty.EvaluationPropertyInfo.Formula = apiFormula;
                apiProperty.EvaluationPropertyInfo.UsePropertyValue = false;
            }
        }

        if (propertyFormulaInfo?.TablePropertyColumnFormula != null)
        {
            // A column formula needs both a formula and a column definition; the property's value
            // must be a table value, otherwise the cast throws.
            if (propertyFormulaInfo.TablePropertyColumnFormula.Formula is { } formulaInfo && 
                propertyFormulaInfo.TablePropertyColumnFormula.PropertyDefinition is { } propInfo)
            {
                var apiFormula = Session.Objects.Get<IFormula>(formulaInfo.ToApiIdentifier());
                var apiPropDef = propInfo.ToApiIdentifier();
                var tablePropertyDefinitionColumnObject =
                    Session.Objects.Get<ITablePropertyDefinitionColumn>(apiPropDef);
                // The value column is matched by its definition column; no match throws, and more
                // than one match makes SingleOrDefault throw.
                var tablePropertyValueColumnObject = ((ITablePropertyValue)apiProperty.Value).Columns.SingleOrDefault(x =>
                    x.TablePropertyDefinitionColumn == tablePropertyDefinitionColumnObject) ?? throw DataNotFoundException.Property();
                tablePropertyValueColumnObject.Formula = apiFormula;
            }
        }
        // A cell formula picks the column and row by position, with a missing ColumnNumber or
        // RowNumber meaning 0; an index past the end throws IndexOutOfRangeException.
        if (propertyFormulaInfo?.TablePropertyRowFormula != null)
        {
            if (propertyFormulaInfo.TablePropertyRowFormula.Formula is { } formulaInfo)
            {
                var apiFormula = Session.Objects.Get<IFormula>(formulaInfo.ToApiIdentifier());
                var tablePropertyValue = (ITablePropertyValue)apiProperty.Value;
                var tablePropertyValueColumnObject = tablePropertyValue.Columns.ToArray()[
                    propertyFormulaInfo.TablePropertyRowFormula?.ColumnNumber ?? 0
                ];
                // The cell is found through the column's property definition: with ColumnNumber 2
                // and RowNumber 1, the third column's definition selects a property among those of
                // the second row.
                var tablePropertyColumnDefinition = tablePropertyValueColumnObject.TablePropertyDefinitionColumn.GetPropertyDefinition();
                // The row's properties include contract properties and concrete ones where an
                // abstract one is requested, so the column's property can be found either way.
                var properties = tablePropertyValue.Rows.ToArray()[propertyFormulaInfo.TablePropertyRowFormula?.RowNumber ?? 0].GetProperties(PropertyCollectionOptions.IncludeContract |
                                                                                   PropertyCollectionOptions.IncludeConcreteIfAbstractRequested);
                var propertyToSet = properties.FirstOrDefault(p => p.Definition == tablePropertyColumnDefinition) ?? throw DataNotFoundException.Property();
                // The cell property's evaluation info is assumed to be present, and the cell is
                // switched from its stored value to the formula.
                propertyToSet.EvaluationPropertyInfo!.Formula = apiFormula;
                propertyToSet.EvaluationPropertyInfo.UsePropertyValue = false;
            }
        }

        // Runs even when propertyFormulaInfo is null or none of the three branches applied.
        apiProperty.Evaluate();
    }

    /// <summary>
    /// Returns true when the property has its own appointed formula, or when it is a table property
    /// and one of its columns is the target of a formula appointed on the owning base group.
    /// </summary>
    private bool CheckIfEvaluated(IProperty apiProperty)
    {
        var evaluatedViaFormula = apiProperty.EvaluationPropertyInfo?.AppointedFormula != null;
        var usedInGroupFormula = false;

        if (apiProperty.Definition is ITablePropertyDefinition)
        {
            // The property's value is cast to a table value, based on its definition being a table
            // definition.
            foreach (var column in ((ITablePropertyValue)apiProperty.Value).Columns)
            {
                // Columns are only checked for group formulas when the property has a contract
                // property source to look up the column's wrapper in.
                if (apiProperty.ContractPropertySource != null)
                {
                    // Finds the nested wrapper for this column's definition; a group formula
                    // counts as using the column when its target qualifier is that wrapper.
                    var wrapper = apiProperty.ContractPropertySource.NestedContractPropertySourceWrappers
                        .FirstOrDefault(wrapper => wrapper.NestedItem == column.TablePropertyDefinitionColumn);

                    if (column.OwnerValue.Owner is IBaseGroupMember member && member.OwnerBaseGroup is IFormulaAppointer appointer)
                    {
                        var count = appointer.AllAppointedFormulas.Count;
                        // Results from all columns are combined with a logical or, so a single
                        // matching column makes the property count as evaluated; the loop does not
                        // stop early.
                        usedInGroupFormula |= appointer.AllAppointedFormulas.Any(apiFormula => apiFormula.FormulaTargetQualifier == wrapper);
                    }
                }
            }
        }

        return evaluatedViaFormula || usedInGroupFormula;
    }
}
