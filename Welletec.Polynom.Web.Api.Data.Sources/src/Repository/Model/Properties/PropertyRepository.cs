/*
 * Assigns plain values, link targets and formulas to properties of property owners held in the
 * session, with checks before each write. Each public method resolves the owner, the property
 * definition and an optional concept from their identifiers. It then finds the owner's property
 * for that definition and changes it. ProccessReadonlyProperties rejects writes to automatically
 * set, restricted, read-only or inherited properties; the value paths run it only when asked,
 * while the link and formula paths always run it. CheckIfEvaluated and SetFormula both set the
 * same UsePropertyValue flag on a property's evaluation info: value writes set it to true, formula
 * writes set it to false.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Formulas;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Properties;

public class PropertyRepository : Repository<IIdentifiableObject>, IPropertyRepository
{
    /// <summary>
    /// Passed to AblePropertyHelper so that value data can be built from the request, for example
    /// file-backed values.
    /// </summary>
    private readonly IFileManagerService _fileManagerService;

    public ILogger<PropertyRepository> Logger { get; }

    public PropertyRepository(ILogger<PropertyRepository> logger, ISession session, IFileManagerService fileManagerService) : base(session)
    {
        Logger = logger;
        _fileManagerService = fileManagerService;
    }

    public async Task AssignPropertyValue(
        IAblePropertyValues values,
        IIdentifiableObject propertyOwnerId,
        IIdentifiableObject propertyDefinitionId,
        IIdentifiableObject propertyValue,
        IIdentifiableObject currentConceptId,
        bool checkReadonly
    )
    {
        // The concept is resolved only when an identifier is given; a null concept later skips the
        // contract-specific checks in ProccessReadonlyProperties.
        var propertyOwner = Session.Objects.Get<IPropertyOwner>(CreateApiIdentifier(propertyOwnerId));
        var propertyDefinition = Session.Objects.Get<IPropertyDefinition>(CreateApiIdentifier(propertyDefinitionId));
        IConcept? currentConcept = null;
        if (currentConceptId is not null)
        {
            currentConcept = Session.Objects.Get<IConcept>(CreateApiIdentifier(currentConceptId));
        }

        // Runs before the property lookup, so a rejected write throws a BadRequestException before
        // any value data is read or built.
        if (checkReadonly)
        {
            ProccessReadonlyProperties(propertyOwner, propertyDefinition, currentConcept);
        }

        // Matches the owner's properties against the resolved definition with ==, while
        // ProccessReadonlyProperties matches by definition Code instead.
        var property = propertyOwner.Properties.FirstOrDefault(p => p.Definition == propertyDefinition);

        if (property == null)
        {
            throw DataNotFoundException.Property();
        }

        // Linked properties are left unchanged and no error is raised; their target is set through
        // AssignLinkedPropertyValue instead.
        if (property.IsLinked)
        {
            return;
        }

        // Checked before the new value is assigned, so it reflects the formulas already appointed
        // on the property or its table cells.
        var isEvaluated = CheckIfEvaluated(property);
        // A null propertyValue passes a null object id to the helper.
        var ablePropertyValueData = await AblePropertyHelper.GetPropertyValueDataAsync(Session, _fileManagerService, values, propertyDefinition, propertyValue?.ObjectId);

        // Set to true after a value write; SetFormula sets the same flag to false when it appoints
        // a formula.
        if (isEvaluated)
        {
            property.EvaluationPropertyInfo!.UsePropertyValue = true;
        }

        // The owner performs the write, scoped to the concept when one was resolved.
        propertyOwner.AssignPropertyValue(propertyDefinition, currentConcept, ablePropertyValueData);
    }

    /// <summary>
    /// Repeats the steps of the overload above but takes an IAblePropertyValuesRequest and nullable
    /// owner and concept identifiers; any change to one overload should be made to both.
    /// </summary>
    public async Task AssignPropertyValue(
        IAblePropertyValuesRequest values,
        IIdentifiableObject? propertyOwnerId,
        IIdentifiableObject propertyDefinitionId,
        IIdentifiableObject propertyValue,
        IIdentifiableObject? currentConceptId,
        bool checkReadonly)
    {
        var propertyOwner = Session.Objects.Get<IPropertyOwner>(CreateApiIdentifier(propertyOwnerId));
        var propertyDefinition = Session.Objects.Get<IPropertyDefinition>(CreateApiIdentifier(propertyDefinitionId));
        IConcept? currentConcept = null;
        if (currentConceptId is not null)
        {
            currentConcept = Session.Objects.Get<IConcept>(CreateApiIdentifier(currentConceptId));
        }

        if (checkReadonly)
        {
            ProccessReadonlyProperties(propertyOwner, propertyDefinition, currentConcept);
        }

        var property = propertyOwner.Properties.FirstOrDefault(p => p.Definition == propertyDefinition);

        if (property == null)
        {
            throw DataNotFoundException.Property();
        }

        if (property.IsLinked)
        {
            return;
        }
        var isEvaluated = CheckIfEvaluated(property);
        var ablePropertyValueData = await AblePropertyHelper.GetPropertyValueDataAsync(Session, _fileManagerService, values, propertyDefinition, propertyValue?.ObjectId);

        if (isEvaluated)
        {
            property.EvaluationPropertyInfo!.UsePropertyValue = true;
        }
        
        propertyOwner.AssignPropertyValue(propertyDefinition, currentConcept, ablePropertyValueData);
    }

    /// <summary>
    /// Sets the item that a linked property points to, after the read-only checks, which always run
    /// here; for a property that is not linked, nothing is written once the checks pass.
    /// </summary>
    public void AssignLinkedPropertyValue(IIdentifiableObject linkedProperty, IIdentifiableObject propertyOwnerId, IIdentifiableObject propertyDefinitionId,
        IIdentifiableObject currentConceptId)
    {
        var propertyOwner = Session.Objects.Get<IPropertyOwner>(CreateApiIdentifier(propertyOwnerId.ObjectId, propertyOwnerId.TypeId));
        var propertyDefinition =
            Session.Objects.Get<IPropertyDefinition>(
                CreateApiIdentifier(propertyDefinitionId?.ObjectId ?? default, propertyDefinitionId?.TypeId ?? default));
        var currentConcept =
            Session.Objects.Get<IConcept>(CreateApiIdentifier(currentConceptId?.ObjectId ?? default,
                currentConceptId?.TypeId ?? default));
        var property = propertyOwner.Properties.FirstOrDefault(p => p.Definition == propertyDefinition);

        if (property == null)
        {
            throw DataNotFoundException.Property();
        }

        // Unlike the value overloads, this check cannot be skipped, and it runs after the property
        // has been found on the owner.
        ProccessReadonlyProperties(propertyOwner, propertyDefinition, currentConcept);

        if (property.IsLinked)
        {
            // A null linkedProperty is replaced with a new IdentifiableObject before the lookup,
            // and a null element result throws an element-not-found error.
            var linkable = Session.Objects.Get<IElement>(CreateApiIdentifier(linkedProperty ?? new IdentifiableObject()));

            if (linkable is null)
            {
                throw DataNotFoundException.Element();
            }

            property.LinkedPropertyInfo.LinkableItem = linkable;
        }
    }

    /// <summary>
    /// Resolves its identifiers the same way as AssignLinkedPropertyValue, always runs the
    /// read-only checks, and then hands the property to SetFormula.
    /// </summary>
    public void AssignFormulaPropertyValue(IPropertyFormulaInfo propertyFormulaInfo, IIdentifiableObject propertyOwnerId, IIdentifiableObject propertyDefinitionId,
        IIdentifiableObject currentConceptId)
    {
        var propertyOwner = Session.Objects.Get<IPropertyOwner>(CreateApiIdentifier(propertyOwnerId.ObjectId, propertyOwnerId.TypeId));
        var propertyDefinition =
            Session.Objects.Get<IPropertyDefinition>(
                CreateApiIdentifier(propertyDefinitionId?.ObjectId ?? default, propertyDefinitionId?.TypeId ?? default));
        var currentConcept =
            Session.Objects.Get<IConcept>(CreateApiIdentifier(currentConceptId?.ObjectId ?? default,
                currentConceptId?.TypeId ?? default));
        var property = propertyOwner.Properties.FirstOrDefault(p => p.Definition == propertyDefinition);

        if (property == null)
        {
            throw DataNotFoundException.Property();
        }

        ProccessReadonlyProperties(propertyOwner, propertyDefinition, currentConcept);

        SetFormula(propertyFormulaInfo, property);
    }

    /// <summary>
    /// Throws a BadRequestException for the first rule the write breaks and returns normally when
    /// all rules pass. The first four checks compare AbsoluteCode with the known definitions for
    /// last modified, creation date, created by and updated by, since those values are set
    /// automatically.
    /// </summary>
    private void ProccessReadonlyProperties(IPropertyOwner propertyOwner, IPropertyDefinition propertyDefinition, IContract? contract)
    {
        var lastModifiedKnownCode = Session.Objects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.AblePropertyLastModified)
            .AbsoluteCode;

        if (propertyDefinition.AbsoluteCode == lastModifiedKnownCode)
        {
            throw new BadRequestException(ErrorStrings.LastModifiedAutomaticallySet);
        }

        var dateCreatedCode = Session.Objects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.ContractCreationDate)
            .AbsoluteCode;

        if (propertyDefinition.AbsoluteCode == dateCreatedCode)
        {
            throw new BadRequestException(ErrorStrings.DateCreationAutomaticallySet);
        }

        var createdByCode = Session.Objects
            .GetKnownPropertyDefinition(KnownPropertyDefinitionKind.CreatedByPropertyDefinition).AbsoluteCode;

        if (propertyDefinition.AbsoluteCode == createdByCode)
        {
            throw new BadRequestException(ErrorStrings.CreatedByAutomaticallySet);
        }

        var updatedByCode = Session.Objects
            .GetKnownPropertyDefinition(KnownPropertyDefinitionKind.AblePropertyUpdatedByPropertyDefinition)
            .AbsoluteCode;

        if (propertyDefinition.AbsoluteCode == updatedByCode)
        {
            throw new BadRequestException(ErrorStrings.UpdatedByAutomaticallySet);
        }

        // Looks the property up again without access properties and matches it by Code; if it is
        // not found, the write fails with not found even though the caller already located it.
        var property = propertyOwner.GetProperties(PropertyCollectionOptions.WithoutAccessProperties)
            .FirstOrDefault(x => x.Definition.Code == propertyDefinition.Code);

        if (property is null)
        {
            throw DataNotFoundException.Property();
        }

        if (property is not null && !property.WriteAccess)
        {
            throw new BadRequestException(ErrorStrings.UpdateIsRestricted);
        }

        // Applicability definitions, recognised by the code substring, can be changed only by
        // users with the UpdateModelLock permission.
        var updateModelLock = Session.Objects.GetKnownPermission(KnownPermissionKind.UpdateModelLock).CurrentUserHasPermission;

        if (propertyDefinition.AbsoluteCode.Contains("pd:@Applicability") && !updateModelLock)
        {
            throw new BadRequestException(ErrorStrings.ApplicabilityChangeRestricted);
        }

        if (property?.ContractPropertySource?.IsReadOnly == true)
        {
            throw new BadRequestException(ErrorStrings.PropertyReadonly);
        }

        // With a concept present, only properties whose source is a concept property source are
        // checked further; any other source passes.
        if (contract is not null)
        {
            var contractRealization = contract.GetContractRealization(propertyOwner);
            
            if (property?.ContractPropertySource is not IConceptPropertySource conceptPropertySource)
            {
                return;
            }

            // An inherited value may be written only when the concept's realization for this owner
            // does not report OwnPropertyValues as false; a null realization passes.
            if (conceptPropertySource.IsInherited && contractRealization?.OwnPropertyValues is false)
            {
                throw new BadRequestException(ErrorStrings.PropertyValuesInherited);
            }
        }
    }

    /// <summary>
    /// Applies up to three independent parts of the formula info in this order: the property's own
    /// formula, a table column formula and a table cell formula. It then always calls Evaluate,
    /// even when all three parts are null.
    /// </summary>
    private void SetFormula(IPropertyFormulaInfo propertyFormulaInfo, IProperty property)
    {
        if (propertyFormulaInfo?.FormulaInfo is not null)
        {
            var formula = Session.Objects.Get<IFormula>(CreateApiIdentifier(propertyFormulaInfo.FormulaInfo))!;

            // The property's own formula is set only when the property has evaluation info;
            // otherwise the resolved formula is dropped silently.
            if (property.EvaluationPropertyInfo is not null)
            {
                property.EvaluationPropertyInfo.Formula = formula;
                property.EvaluationPropertyInfo.UsePropertyValue = false;
            }
        }

        if (propertyFormulaInfo?.TablePropertyColumnFormula is not null)
        {
            var formula = Session.Objects.Get<IFormula>(CreateApiIdentifier(propertyFormulaInfo.TablePropertyColumnFormula.Formula ?? new IdentifiableObject()))!;
            var tablePropertyDefinitionColumnObject =
                Session.Objects.Get<ITablePropertyDefinitionColumn>(
                    CreateApiIdentifier(propertyFormulaInfo.TablePropertyColumnFormula.PropertyDefinition ?? new IdentifiableObject()));
            // The property value is cast to a table value, so a column formula needs a table
            // property, and exactly one column must match the requested column definition.
            var tablePropertyValueColumn = ((ITablePropertyValue)property.Value).Columns.SingleOrDefault(x => x.TablePropertyDefinitionColumn == tablePropertyDefinitionColumnObject);
            if (tablePropertyValueColumn is null)
            {
                throw DataNotFoundException.Property();
            }

            tablePropertyValueColumn.Formula = formula;
        }

        if (propertyFormulaInfo?.TablePropertyRowFormula is not null)
        {
            var formula = Session.Objects.Get<IFormula>(CreateApiIdentifier(propertyFormulaInfo.TablePropertyRowFormula?.Formula ?? new IdentifiableObject()))!;
            var tablePropertyValue = (ITablePropertyValue)property.Value;
            // Indices are zero-based positions in the current column and row order, and a missing
            // index falls back to 0; for example, RowNumber 2 with ColumnNumber 1 selects the
            // third row's property for the second column. An index past the end throws from the
            // array access.
            var tablePropertyColumn = tablePropertyValue.Columns.ToArray()[propertyFormulaInfo.TablePropertyRowFormula?.ColumnNumber ?? 0];
            var tablePropertyColumnDefinition = ((ISinglePropertyValueOwner)tablePropertyColumn.TablePropertyDefinitionColumn).GetPropertyDefinition();
            // Within the chosen row, the cell property is the one whose definition equals the
            // column's own property definition.
            var propertyFromTableRow = tablePropertyValue.Rows.ToArray()[propertyFormulaInfo.TablePropertyRowFormula?.RowNumber ?? 0].GetProperties(PropertyCollectionOptions.WithoutAccessPropertiesAndWithoutContractSourceOfInherited)
                .FirstOrDefault(p => p.Definition.Equals(tablePropertyColumnDefinition));
            if (propertyFromTableRow is null)
            {
                throw DataNotFoundException.Property();
            }

            propertyFromTableRow.EvaluationPropertyInfo.Formula = formula;
            propertyFromTableRow.EvaluationPropertyInfo.UsePropertyValue = false;
        }

        // Evaluation runs after all formula parts are assigned, so the results reflect the new
        // formulas.
        property.Evaluate();
    }

    /// <summary>
    /// Reports true when the property has its own appointed formula, or when it is a table property
    /// and any column's cell group appoints a formula whose target qualifier is that column's
    /// nested source wrapper.
    /// </summary>
    private bool CheckIfEvaluated(IProperty property)
    {
        var isPropertyItselfEvaluated = property.EvaluationPropertyInfo?.AppointedFormula is not null;
        var isContainedItemInTableHasSetFormula = false;
        if (property.Definition is ITablePropertyDefinition)
        {
            var tableValue = (ITablePropertyValue)property.Value;
            foreach (var column in tableValue.Columns)
            {
                // Without a contract source there are no nested wrappers, so table columns are not
                // examined and only the property's own formula counts.
                if (property.ContractPropertySource is null)
                {
                    continue;
                }
                // The wrapper is chosen by column definition, so a formula counts only when it
                // targets the wrapper for the same column.
                var wrapper = property.ContractPropertySource.NestedContractPropertySourceWrappers.FirstOrDefault(wrapper => wrapper.NestedItem == column.TablePropertyDefinitionColumn);

                if (column.OwnerValue.Owner is not IBaseGroupMember tableCell)
                {
                    continue;
                }

                if (tableCell.OwnerBaseGroup is not IFormulaAppointer formulaAppointer)
                {
                    continue;
                }

                var formulasCount = formulaAppointer.AllAppointedFormulas.Count;
                // The result is combined with |= across all columns, so one matching column is
                // enough and later columns cannot reset it.
                isContainedItemInTableHasSetFormula |= formulaAppointer.AllAppointedFormulas.Any(formula
                    => formula.FormulaTargetQualifier == wrapper);
            }
        }

        return isPropertyItselfEvaluated || isContainedItemInTableHasSetFormula;
    }
}
