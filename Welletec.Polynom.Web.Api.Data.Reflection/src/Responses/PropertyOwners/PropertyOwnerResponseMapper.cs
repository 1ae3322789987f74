/*
 * Builds PropertyOwnerResponse models and then adds to them. One path maps a single
 * IPropertyOwner, optionally with a concept, into the response's PropertyOwner reference. Another
 * turns a list of concepts into contract references that are linked to their super-concepts. The
 * remaining extension methods change a response whose AllContracts is already filled: they grant
 * write access from group security and the current user's roles, add a default name value, set the
 * default applicability value, and attach appointed formulas. Each of these finds its targets in
 * AllContracts by absolute code or object id, so the contracts must be loaded before any of them
 * is called.
 */
using System.Linq;
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Exceptions;
using IAppointedFormula = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedFormula;
using IConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Responses.PropertyOwners;

/// <summary> Мапер моделей ответов PropertyOwnerResponse. </summary>
public static class PropertyOwnerResponseMapper
{
    /// <summary>
    /// These are the text values that AddDefaultNameValue puts into the name property of a new
    /// object, one for each supported group type.
    /// </summary>
    private const string NewElement = "Новый объект";
    private const string NewDocument = "Новый документ";
    private const string NewViewpoint = "Новое представление";

    /// <summary>
    /// Each pair gives a contract's absolute code and the code of that contract's Name property
    /// definition. AddDefaultNameValue finds the contract first and then looks for the property
    /// only inside that contract's Properties.
    /// </summary>
    private const string DocumentAbsoluteCode = "c:@NameAndDescription::c:@Document";
    private const string DocumentNameAbsoluteCode = "c:@NameAndDescription::c:@Document::pd:@Name";

    private const string ViewpointAbsoluteCode = "c:@NameAndDescription::c:@Viewpoint";
    private const string ViewpointNameAbsoluteCode = "c:@NameAndDescription::c:@Viewpoint::pd:@Name";

    private const string ClassificationItemAbsoluteCode = "c:@NameAndDescription::c:@ClassificationItem";
    private const string ClassificationItemNameAbsoluteCode = "c:@NameAndDescription::c:@ClassificationItem::pd:@Name";

    /// <summary>
    /// AddAllowedApplicability finds the applicability property through this pair of codes and
    /// writes Allow as the text of its enum value.
    /// </summary>
    private const string ApplicabilityContractAbsoluteCode = "c:@Applicability";
    private const string ApplicabilityPropertyAbsoluteCode = "c:@Applicability::pd:@Applicability";
    private const string Allow = "Разрешен к применению";

    /// <summary>
    /// Замапить модель PropertyOwnerResponse.
    /// </summary>
    /// <param name="dest">
    /// Данные, куда будет идти мапинг.
    /// </param>
    /// <param name="source">
    /// Данные, откуда будет идти мапинг.
    /// </param>
    public static void Map(this IPropertyOwnerResponse dest, IPropertyOwner? source)
    {
        // A null source leaves dest unchanged, so PropertyOwner keeps whatever value it already
        // had.
        if (source == null)
            return;

        dest.PropertyOwner = source.ToPropertyOwnerRef(dest);
    }

    /// <summary>
    /// This private overload serves the concept-taking ToPropertyOwnerResponse. If either argument
    /// is null, the response is returned with PropertyOwner unset.
    /// </summary>
    private static void Map(this IPropertyOwnerResponse dest, IPropertyOwner? source, IConcept? concept)
    {
        if (source == null || concept == null)
            return;

        dest.PropertyOwner = source.ToPropertyOwnerRef(dest, concept);
    }

    /// <summary>
    /// Сделать мапинг из IPropertyOwner в PropertyOwnerResponse.
    /// </summary>
    public static IPropertyOwnerResponse ToPropertyOwnerResponse(this IPropertyOwner source)
    {
        var model = new PropertyOwnerResponse();
        model.Map(source);
        return model;
    }

    /// <summary>
    /// Сделать мапинг из IPropertyOwner в PropertyOwnerResponse c установленным PropertyOwner.
    /// </summary>
    public static IPropertyOwnerResponse ToPropertyOwnerResponse(this IPropertyOwner source, IConcept concept)
    {
        var model = new PropertyOwnerResponse();
        model.Map(source, concept);
        return model;
    }

    /// <summary>
    /// Сделать мапинг из списка IConcept в PropertyOwnerResponse.
    /// </summary>
    public static IPropertyOwnerResponse ToPropertyOwnerResponse(this List<IConcept> concepts)
    {
        var result = new PropertyOwnerResponse();

        // One contract reference is created per concept, in list order, and added to AllContracts.
        foreach (var concept in concepts)
        {
            var contractRef = concept.ToContractRef(result);
            // A super-concept is attached only when it is in the same list, so a reference never
            // points to a contract outside the response. For example, with the list [A, B] where
            // B's super-concept is A, B's reference gets A, while A's own super-concept is not in
            // the list and stays unset.
            if (concepts.Contains(concept.SuperConcept)) contractRef.SuperConcept = concept.SuperConcept.ToNamedObject();
            result.AllContracts.Add(contractRef);
        }

        return result;
    }

    /// <summary>
    /// Sets the write flag on the contract, on each of its properties and on each property's
    /// source. This method only ever sets true, never false.
    /// </summary>
    private static void SetWriteAccessTrue(IContractRef concept)
    {
        concept.WriteAccess = true;
        foreach (var property in concept.Properties)
        {
            property.WriteAccess = true;
            property.PropertySource.WriteAccess = true;
        }
    }

    /// <summary> Проставить всем свойствам признак того, что по ним есть права на запись для текущего пользователя. </summary>
    public static void MapWriteAccess(this IPropertyOwnerResponse response, ISession session, IGroupWithSecurity apiGroup)
    {
        // Each contract is loaded back as an IConcept by its id and type so it can be matched
        // against the group's security entries.
        foreach (var concept in response.AllContracts)
        {
            var apiConcept = session.Objects.Get<IConcept>(ApiObjectIdentifier.Create(concept.ObjectId, (int)concept.TypeId));
            var securityConcept = apiGroup.Security.SecurityConcepts.FirstOrDefault(x => x.Concept == apiConcept);
            // A concept with no security entry in the group has no restriction, so the whole
            // contract becomes writable.
            if (securityConcept == null)
            {
                SetWriteAccessTrue(concept);
                continue;
            }

            // The first role of the current user that has a ReadWrite right grants write access.
            // If no role has that right, the flags stay as they were.
            foreach (var apiRole in session.SecurityManager.CurrentUser.Roles)
            {
                var securityRecord = securityConcept.Rights.FirstOrDefault(x => x.Subject == apiRole);
                // This pattern also skips the case where no security record exists for the role.
                if (securityRecord is not {ReadWrite: true}) continue;
                SetWriteAccessTrue(concept);
                break;
            }
        }
    }

    /// <summary>
    /// Добавить значение по умолчанию для заполнения объекта в группе
    /// </summary>
    public static IPropertyOwnerResponse AddDefaultNameValue(this IPropertyOwnerResponse response, IdentifiableObjectType groupType)
    {
        string value;
        string contractAbsoluteCode, propDefAbsoluteCode;

        // An unsupported group type throws before the response is changed.
        switch (groupType)

        {
            case IdentifiableObjectType.ClassifierItem:
            {
                value = NewElement;
                contractAbsoluteCode = ClassificationItemAbsoluteCode;
                propDefAbsoluteCode = ClassificationItemNameAbsoluteCode;
                break;
            }

            case IdentifiableObjectType.Document:
            {
                value = NewDocument;
                contractAbsoluteCode = DocumentAbsoluteCode;
                propDefAbsoluteCode = DocumentNameAbsoluteCode;
                break;
            }
            case IdentifiableObjectType.Viewpoint:
            {
                value = NewViewpoint;
                contractAbsoluteCode = ViewpointAbsoluteCode;
                propDefAbsoluteCode = ViewpointNameAbsoluteCode;
                break;
            }
            default:
                throw DataNotFoundException.InvalidType();
        }

        // Both lookups throw rather than return, so the response must already contain the matching
        // contract and its Name property definition.
        var contractRef = response.AllContracts.FirstOrDefault(x => x.AbsoluteCode == contractAbsoluteCode);
        if (contractRef == null)
            throw DataNotFoundException.Concept();

        var propertyDefinition = contractRef.Properties.FirstOrDefault(x => x.AbsoluteCode == propDefAbsoluteCode);
        if (propertyDefinition == null)
            throw DataNotFoundException.PropertyDefinition();

        // ObjectId starts at 1 and keeps that value when the response has no string property list
        // at all.
        var stringPropertyValue = new StringPropertyValue
        {
            Value = value,
            ObjectId = 1,
            TypeId = IdentifiableObjectType.PropertyValue,
            Definition = propertyDefinition,
            Type = Web.Api.Client.Enums.PropertyType.String,
            IsNull = false,
            WriteAccess = true
        };

        if (response.Values.StringProperties.Value != null)
        {
            var lastPropertyValue = response.Values.StringProperties.Value.LastOrDefault();
            // The new id is the last value's id plus one. The loop below then moves past ids that
            // are already in use, because the list may not be in order. For example, with ids 3, 5
            // and 4, the last id is 4, so 5 is tried; 5 is taken, so the result is 6.
            stringPropertyValue.ObjectId = lastPropertyValue != null ? lastPropertyValue.ObjectId + 1 : 1; // определяем +1 id для нового свойства

            while (response.Values.StringProperties.Value.FirstOrDefault(x => x.ObjectId == stringPropertyValue.ObjectId) != null) // проверка уникальности id.
                stringPropertyValue.ObjectId++;
        }

        // The value is added to the response and also set as the definition's default, which links
        // the property to its prefilled name.
        response.Values.Add(stringPropertyValue);
        propertyDefinition.DefaultPropertyValue = stringPropertyValue;

        return response;
    }

    /// <summary> Добавить значение по умолчанию для заполнения признака применимости для класса </summary>
    public static void AddAllowedApplicability(this IPropertyOwnerResponse response)
    {
        var contractRef = response.AllContracts.FirstOrDefault(x => x.AbsoluteCode == ApplicabilityContractAbsoluteCode);
        if (contractRef == null)
            throw DataNotFoundException.Concept();

        var applicabilityPropertyDefinition = contractRef.Properties.FirstOrDefault(x => x.AbsoluteCode == ApplicabilityPropertyAbsoluteCode);
        if (applicabilityPropertyDefinition == null)
            throw DataNotFoundException.PropertyDefinition();

        // The enum value is found through the ObjectId of the definition's DefaultPropertyValue.
        // This method relies on that default already being present in EnumProperties, and it
        // changes only the value's text.
        var enumPropertyValue =
            response.Values.EnumProperties.Value.FirstOrDefault(x => x.ObjectId == applicabilityPropertyDefinition.DefaultPropertyValue.ObjectId);
        enumPropertyValue.Value = Allow;
    }

    /// <summary> Проставить свойствам назначенные им формулы вычисления </summary>
    public static void AddEvaluationInfo(this IPropertyOwnerResponse response, IModelCollection<IAppointedFormula> appointedFormulas)
    {
        // For each formula, the code scans the contracts in order and assigns the formula to the
        // first property whose ObjectId equals the formula's target. Because of the break, a
        // property id that appears in several contracts gets the formula only in the first of
        // them.
        foreach (var apiAppointedFormula in appointedFormulas)
            foreach (var contractRef in response.AllContracts)
            {
                var propertyDefinition = contractRef.Properties.FirstOrDefault(x => x.ObjectId == apiAppointedFormula.FormulaTargetQualifier.ObjectId);
                if (propertyDefinition is null)
                    continue;

                propertyDefinition.AppointedFormula = apiAppointedFormula.Formula.ToNamedObject();
                break;
            }
    }
}
