/*
 * Reads, creates, edits, deletes and moves property definitions, and edits their enumeration items
 * and table columns, through the server session's object store. Each public method resolves
 * wrapper objects with Session.Objects, using identifiers built from an integer id plus an object
 * type, a Guid, a code or a request identifier. A lookup that returns null is turned into a
 * DataNotFoundException. Changes run inside the base class's Transaction or BackgroundTransaction
 * helpers, and results are mapped to client models with ToPropertyDefinition or
 * ToPropertyDefinitionWithItems. Nearly every method body is synchronous behind await
 * Task.CompletedTask; UpdateColumnAsync is the only one that truly awaits. The aliases below
 * separate the wrapper's IPropertyDefinition from the client model of the same name.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.ComponentConstructorTools;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search.Definition;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;
using System.Linq;
using IPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition;
using IPropertyDefinitionModel = Welletec.Polynom.Web.Api.Client.Interfaces.IPropertyDefinition;
using IContract = Welletec.Polynom.Web.Api.Client.Interfaces.IContract;
using PropertyType = Welletec.Polynom.Web.Api.Client.Enums.PropertyType;
using IMeasureEntity = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureEntity;
using IDoublePropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDoublePropertyDefinition;
using IEnumPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumPropertyDefinition;
using ISetPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISetPropertyDefinition;
using IEnumStringPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumStringPropertyDefinition;
using IEnumIntPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumIntPropertyDefinition;
using IEnumDoublePropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumDoublePropertyDefinition;
using IEnumBoolPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolPropertyDefinition;
using ITablePropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinition;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Properties;

/// <summary>
/// Реализация сервиса для работы с определениями свойств
/// </summary>
public class PropertyDefinitionDataService : BaseDataService<IPropertyDefinitionWithItems>, IPropertyDefinitionDataService
{
    /// <summary>
    /// Used only by UpdateColumnAsync, which passes it to AblePropertyHelper when it converts
    /// requested column values.
    /// </summary>
    private readonly IFileManagerService _fileManagerService;
    public ILogger<PropertyDefinitionDataService> Logger { get; }

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="logger">Cервис для записи в лог-файл</param>
    /// <param name="session">Серверная сессия</param>
    /// <param name="fileManagerService">Сервис для работы с файлами</param>
    public PropertyDefinitionDataService(ILogger<PropertyDefinitionDataService> logger, ISession session, IFileManagerService fileManagerService)
        : base(session)
    {
        Logger = logger;
        _fileManagerService = fileManagerService;
    }

    /// <inheritdoc />
    public override async Task<IPropertyDefinitionWithItems> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        // Lookup and mapping are delegated to the base helper, and this method only supplies the
        // conversion to the model with items; a missing object comes back as null rather than as
        // an exception.
        var result = await GetByIdentifierAsync<IPropertyDefinition>(request, source => source.ToPropertyDefinitionWithItems(), cancellationToken);

        // The null from the helper becomes the property-definition-specific not-found error, so
        // callers never receive a null result.
        return result ?? throw DataNotFoundException.PropertyDefinition();
    }

    /// <inheritdoc />
    public async Task<IPropertyDefinitionWithItems> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        // Keeps the async signature while the body stays synchronous; the cancellation token is
        // not consulted here.
        await Task.CompletedTask;

        // Guid.Parse throws a FormatException for text that is not a Guid, before the session is
        // touched, so a malformed uid fails differently from an unknown one.
        var id = Guid.Parse(uid);

        var apiPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(id);
        if (apiPropertyDefinition == null)
        {
            // Unlike GetByIdAsync, this branch and GetByCodeAsync raise the parameterless
            // DataNotFoundException rather than the PropertyDefinition factory.
            throw new DataNotFoundException();
        }

        return apiPropertyDefinition.ToPropertyDefinitionWithItems();
    }

    /// <inheritdoc />
    public async Task<IPropertyDefinitionWithItems> GetByCodeAsync(string code, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // The code is passed to the session as is; the lookup is by code, not by the absolute code
        // used in GetByAbsoluteCodeAsync.
        var apiPropertyDefinition = Session.Objects.GetByCode<IPropertyDefinition>(code);
        if (apiPropertyDefinition == null)
        {
            throw new DataNotFoundException();
        }

        return apiPropertyDefinition.ToPropertyDefinitionWithItems();
    }

    /// <inheritdoc />
    public async Task<List<IPropertyDefinitionModel>> GetByGroupAsync(int propertyDefinitionGroupId, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        // The integer group id is combined with the PropertyDefinitionGroup type to form the
        // session identifier, because a bare number does not name an object on its own.
        var apiPropertyDefinitionGroup = Session.Objects.Get<IPropDefGroup>(propertyDefinitionGroupId.CreateApiIdentifier(IdentifiableObjectType.PropertyDefinitionGroup));
        if (apiPropertyDefinitionGroup == null)
        {
            throw DataNotFoundException.PropertyDefinitionGroup();
        }

        var propertyDefinitions = new List<IPropertyDefinitionModel>();
        // The list keeps the group's own enumeration order, and an empty group yields an empty
        // list rather than an error; the plain ToPropertyDefinition mapping is used, so no items
        // are included.
        foreach (var apiPropertyDefinition in apiPropertyDefinitionGroup.PropertyDefinitions)
        {
            var propertyDefinition = apiPropertyDefinition.ToPropertyDefinition();
            propertyDefinitions.Add(propertyDefinition);
        }

        return propertyDefinitions;
    }

    /// <inheritdoc />
    public async Task<IPropertyDefinitionModel> CreateAsync(int groupId, IdentifiableObjectType typeId, string name, string description, string code, int? measureEntityId, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        // The group is resolved before the switch, so an unknown group is reported even when the
        // type is also invalid.
        var apiPropertyDefinitionGroup = Session.Objects.Get<IPropDefGroup>(groupId.CreateApiIdentifier(IdentifiableObjectType.PropertyDefinitionGroup));
        if (apiPropertyDefinitionGroup == null)
        {
            throw DataNotFoundException.PropertyDefinitionGroup();
        }

        IPropertyDefinition result;

        // Each supported type calls the matching group factory inside Transaction, whose return
        // value becomes result; name, code and description are passed through unchecked, and
        // measureEntityId is read only by the Double case.
        switch (typeId)
        {
            case IdentifiableObjectType.StringPropertyDefinition:
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateStringPropertyDefinition(name, code, description));
                break;
            case IdentifiableObjectType.IntPropertyDefinition:
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateIntegerPropertyDefinition(name, code, description));
                break;
            case IdentifiableObjectType.RtfPropertyDefinition:
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateRtfPropertyDefinition(name, code, description));
                break;
            case IdentifiableObjectType.BoolPropertyDefinition:
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateBooleanPropertyDefinition(name, code, description));
                break;
            case IdentifiableObjectType.DateTimePropertyDefinition:
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateDateTimePropertyDefinition(name, code, description));
                break;
            case IdentifiableObjectType.ImagePropertyDefinition:
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateImagePropertyDefinition(name, code, description));
                break;
            case IdentifiableObjectType.BinaryPropertyDefinition:
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateBinaryPropertyDefinition(name, code, description));
                break;
            case IdentifiableObjectType.ColorPropertyDefinition:
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateColorPropertyDefinition(name, code, description));
                break;
            case IdentifiableObjectType.GuidPropertyDefinition:
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateGuidPropertyDefinition(name, code, description));
                break;
            case IdentifiableObjectType.OpticPropertyDefinition:
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateOpticPropertyDefinition(name, code, description));
                break;
            case IdentifiableObjectType.EnumPropertyDefinition:
                // Enum and Set definitions are created with null as the fourth factory argument;
                // items are added afterwards through AddItemAsync.
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateEnumPropertyDefinition(name, code, description, null));
                break;
            case IdentifiableObjectType.SetPropertyDefinition:
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateSetPropertyDefinition(name, code, description, null));
                break;
            case IdentifiableObjectType.EnumStringPropertyDefinition:
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateEnumStringPropertyDefinition(name, code, description));
                break;
            case IdentifiableObjectType.EnumIntPropertyDefinition:
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateEnumIntPropertyDefinition(name, code, description));
                break;
            case IdentifiableObjectType.EnumDoublePropertyDefinition:
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateEnumDoublePropertyDefinition(name, code, description));
                break;
            case IdentifiableObjectType.EnumBoolPropertyDefinition:
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateEnumBoolPropertyDefinition(name, code, description));
                break;
            case IdentifiableObjectType.DoublePropertyDefinition:
                // The measure entity is looked up outside the transaction; when measureEntityId is
                // null, GetValueOrDefault yields 0 and the identifier is built from 0. Whatever
                // the lookup returns, null included, is passed to the factory unchecked.
                var apiMeasureEntity = Session.Objects.Get<IMeasureEntity>(measureEntityId.GetValueOrDefault().CreateApiIdentifier(IdentifiableObjectType.MeasureEntity));

                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateDoublePropertyDefinition(name, code, apiMeasureEntity, description));
                break;
            case IdentifiableObjectType.TablePropertyDefinition:
                result = Transaction(Session,
                    () => apiPropertyDefinitionGroup.CreateTablePropertyDefinition(name, code, description));
                break;
            default:
                // Any other type id, such as a group or a non-property type, is rejected before a
                // transaction is opened, so nothing is created.
                throw BadRequestException.IncorrectPropertyDefinitionType();
        }


        // The new definition is returned without items, which matches the enum and set factories
        // receiving null for them.
        return result.ToPropertyDefinition();
    }

    /// <inheritdoc />
    public async Task<IPropertyDefinitionModel> UpdateAsync(int objectId, IdentifiableObjectType typeId, PropertyType? type, string name, string description, string code, int? measureEntityId, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        // The identifier is built from the caller's typeId, so the id and type must describe the
        // same object or the lookup returns null.
        var propertyDefinition = Session.Objects.Get<IPropertyDefinition>(objectId.CreateApiIdentifier(typeId));
        if (propertyDefinition == null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }

        // Every edit below runs in one background transaction, and propertyDefinition is
        // reassigned inside the delegate, so the value returned afterwards reflects any type
        // change.
        BackgroundTransaction(Session, () =>
        {
            // Null or empty strings mean "leave unchanged" for description, name and code, so the
            // update cannot be used to clear any of these fields.
            if (!string.IsNullOrEmpty(description))
            {
                propertyDefinition.Description = description;
            }

            if (!string.IsNullOrEmpty(name))
            {
                propertyDefinition.Name = name;
            }

            if (!string.IsNullOrEmpty(code))
            {
                propertyDefinition.Code = code;
            }

            // The client and wrapper PropertyType enums are compared and converted by their
            // numeric values, so this step depends on both enums keeping matching numbers. A type
            // equal to the current one is skipped.
            if (type.HasValue && (int)type.Value != (int)propertyDefinition.Type)
            {
                if (propertyDefinition.CanChangeType((Welletec.Polynom.Wrapper.FullMdm.Enums.PropertyType)type.Value))
                {
                    // ChangeType returns the definition that replaces the old one, and it is
                    // stored back so that the measure entity step and the returned model work on
                    // the new object.
                    propertyDefinition = propertyDefinition.ChangeType((Welletec.Polynom.Wrapper.FullMdm.Enums.PropertyType)type.Value);
                }
                else
                {
                    // The exception is raised from inside the transaction delegate when the
                    // wrapper refuses the conversion.
                    throw new BadRequestException(ErrorStrings.PropertyDefinitionTypeChangeError);
                }
            }

            // The measure entity step runs after the type change, so a definition converted to
            // Double in the same request can receive a unit. For any other type a supplied
            // measureEntityId is ignored without an error.
            if (measureEntityId.HasValue)
            {
                if (propertyDefinition is IDoublePropertyDefinition apiDoublePropertyDefinition)
                {
                    // The looked-up measure entity is assigned as returned, without a null check.
                    var apiMeasureEntity = Session.Objects.Get<IMeasureEntity>(measureEntityId.Value.CreateApiIdentifier(IdentifiableObjectType.MeasureEntity));

                    apiDoublePropertyDefinition.MeasureEntity = apiMeasureEntity;
                }
            }
        }, cancellationToken);

        // The model is built from the possibly replaced definition, without items.
        return propertyDefinition.ToPropertyDefinition();
    }

    /// <inheritdoc />
    public async Task DeleteAsync(IIdentifiableObject propertyDefinitionId, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        // The identifier arrives already typed and is converted with ToApiIdentifier rather than
        // CreateApiIdentifier.
        var apiPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(propertyDefinitionId.ToApiIdentifier());
        if (apiPropertyDefinition == null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }

        // The deletion runs in a background transaction and nothing is returned, so callers learn
        // of success only by the absence of an exception.
        BackgroundTransaction(Session, () => apiPropertyDefinition.Delete(), cancellationToken);
    }

    /// <inheritdoc />
    public async Task AddItemAsync(IIdentifiableObject identifier, string stringValue, int? integerValue, double? doubleValue, bool? boolValue, string description, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        var apiPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(identifier.ToApiIdentifier());
        if (apiPropertyDefinition == null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }

        // The first matching pattern wins. Enum and Set definitions take only stringValue and
        // ignore description, while the four typed enum kinds take their own typed value plus
        // description. Value parameters that do not match the kind are ignored.
        if (apiPropertyDefinition is IEnumPropertyDefinition apiEnumPropertyDefinition)
        {
            Transaction(Session, () => apiEnumPropertyDefinition.AddItem(stringValue));
        }
        else if (apiPropertyDefinition is ISetPropertyDefinition apiSetPropertyDefinition)
        {
            Transaction(Session, () => apiSetPropertyDefinition.AddItem(stringValue));
        }
        else if (apiPropertyDefinition is IEnumStringPropertyDefinition apiEnumStringPropertyDefinition)
        {
            Transaction(Session, () => apiEnumStringPropertyDefinition.AddItem(stringValue, description));
        }
        else if (apiPropertyDefinition is IEnumIntPropertyDefinition apiEnumIntPropertyDefinition)
        {
            // The nullable value is passed through as is, so the wrapper decides what a null item
            // means.
            Transaction(Session, () => apiEnumIntPropertyDefinition.AddItem(integerValue, description));
        }
        else if (apiPropertyDefinition is IEnumDoublePropertyDefinition apiEnumDoublePropertyDefinition)
        {
            Transaction(Session, () => apiEnumDoublePropertyDefinition.AddItem(doubleValue, description));
        }
        else if (apiPropertyDefinition is IEnumBoolPropertyDefinition apiEnumBoolPropertyDefinition)
        {
            Transaction(Session, () => apiEnumBoolPropertyDefinition.AddItem(boolValue, description));
        }
        else
        {
            // Definitions that hold no items, such as string or table definitions, are rejected
            // without opening a transaction.
            throw BadRequestException.IncorrectPropertyDefinitionType();
        }


    }

    /// <inheritdoc />
    public async Task RemoveItemAsync(IIdentifiableObject identifier, string stringValue, int? integerValue, double? doubleValue, bool? boolValue, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        var apiPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(identifier.ToApiIdentifier());
        if (apiPropertyDefinition == null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }

        bool success;

        // The branches mirror AddItemAsync, but Transaction here returns the wrapper's bool
        // result, which tells whether the item was removed.
        if (apiPropertyDefinition is IEnumPropertyDefinition apiEnumPropertyDefinition)
        {
            // Removal matches the item by its value alone; description plays no part.
            success = Transaction(Session, () => apiEnumPropertyDefinition.RemoveItem(stringValue));
        }
        else if (apiPropertyDefinition is ISetPropertyDefinition apiSetPropertyDefinition)
        {
            success = Transaction(Session, () => apiSetPropertyDefinition.RemoveItem(stringValue));
        }
        else if (apiPropertyDefinition is IEnumStringPropertyDefinition apiEnumStringPropertyDefinition)
        {
            success = Transaction(Session, () => apiEnumStringPropertyDefinition.RemoveItem(stringValue));
        }
        else if (apiPropertyDefinition is IEnumIntPropertyDefinition apiEnumIntPropertyDefinition)
        {
            success = Transaction(Session, () => apiEnumIntPropertyDefinition.RemoveItem(integerValue));
        }
        else if (apiPropertyDefinition is IEnumDoublePropertyDefinition apiEnumDoublePropertyDefinition)
        {
            success = Transaction(Session, () => apiEnumDoublePropertyDefinition.RemoveItem(doubleValue));
        }
        else if (apiPropertyDefinition is IEnumBoolPropertyDefinition apiEnumBoolPropertyDefinition)
        {
            success = Transaction(Session, () => apiEnumBoolPropertyDefinition.RemoveItem(boolValue));
        }
        else
        {
            throw BadRequestException.IncorrectPropertyDefinitionType();
        }

        // A false result, for example when the wrapper declines to remove the item, becomes a bad
        // request rather than a silent no-op.
        if (!success)
        {
            throw new BadRequestException(ErrorStrings.EnumItemCannotBeDeleted);
        }
    }

    /// <inheritdoc />
    public async Task AddColumnAsync(IIdentifiableObject identifier, IIdentifiableObject columnIdentifier, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        // The typed lookup returns null both for an unknown id and, presumably, for an object that
        // is not a table definition, and both cases give the same not-found error.
        var apiTablePropertyDefinition = Session.Objects.Get<ITablePropertyDefinition>(identifier.ToApiIdentifier());
        if (apiTablePropertyDefinition == null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }

        // Any kind of property definition can be used as a column; its existence is checked before
        // the transaction opens.
        var apiColumnPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(columnIdentifier.ToApiIdentifier());
        if (apiColumnPropertyDefinition == null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }

        // The column is added by creating a property source on the table for the column's
        // definition.
        Transaction(Session, () => apiTablePropertyDefinition.CreatePropertySource(apiColumnPropertyDefinition));
    }

    /// <inheritdoc />
    public async Task RemoveColumnAsync(IIdentifiableObject identifier, IIdentifiableObject columnIdentifier, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        var apiTablePropertyDefinition = Session.Objects.Get<ITablePropertyDefinition>(identifier.ToApiIdentifier());
        if (apiTablePropertyDefinition == null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }

        var apiPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(columnIdentifier.ToApiIdentifier());
        if (apiPropertyDefinition == null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }


        // Columns are found by the column definition's Code, and this lookup happens before the
        // transaction, so the transaction only deletes the source.
        var columnPropertySource = apiTablePropertyDefinition.GetPropertySource(apiPropertyDefinition.Code);

        Transaction(Session, () => apiTablePropertyDefinition.DeletePropertySource(columnPropertySource));
    }

    /// <inheritdoc />
    public async Task UpdateColumnAsync(IUpdateColumnRequest request, CancellationToken cancellationToken)
    {
        // Unlike the other methods there is no await Task.CompletedTask here, because the
        // transaction below is truly awaited.
        var apiTablePropertyDefinition = Session.Objects.Get<ITablePropertyDefinition>(request.Identifier.ToApiIdentifier());
        if (apiTablePropertyDefinition == null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }

        var apiColumnPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(request.ColumnIdentifier.ToApiIdentifier());
        if (apiColumnPropertyDefinition == null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }

        // The column is found in two steps: the property source keyed by the column definition's
        // code, then the table column bound to that source.
        var columnPropertySource = apiTablePropertyDefinition.GetPropertySource(apiColumnPropertyDefinition.Code);
        var column = apiTablePropertyDefinition.GetTablePropertyDefinitionColumn(columnPropertySource);


        // Each request field is optional, and only fields whose HasValue is true are applied, so
        // an empty request opens a transaction but changes nothing. The cancellation token is not
        // passed to this transaction.
        await Transaction(Session, async () =>
        {
            if (request.NameInTable.HasValue)
            {
                // The flag is set before the display name, so the table records the name as
                // manually chosen rather than derived from the definition.
                column.IsNameManuallySet = true;
                column.SetDisplayName(request.NameInTable.Value);
            }

            if (request.Values.HasValue)
            {
                // Raw request values are converted into wrapper value data for the column's
                // definition, with the file manager service available for file-based values and
                // the column's object id passed alongside.
                var propertyValueData = await AblePropertyHelper.GetPropertyValueDataAsync(
                    Session,
                    _fileManagerService,
                    request.Values.Value,
                    apiColumnPropertyDefinition,
                    request.ColumnIdentifier.ObjectId);

                // A null conversion result leaves the column's current value unchanged instead of
                // clearing it.
                if (propertyValueData != null)
                {
                    column.AssignPropertyValue(propertyValueData);
                }
            }

            // The remaining flags are copied one by one, so each can be switched on or off
            // independently in the same request.
            if (request.IsDefaultIfEmpty.HasValue)
            {
                column.IsDefaultIfEmpty = request.IsDefaultIfEmpty.Value;
            }

            if (request.IsMandatory.HasValue)
            {
                column.IsMandatory = request.IsMandatory.Value;
            }

            if (request.IsUnique.HasValue)
            {
                column.IsUnique = request.IsUnique.Value;
            }

            if (request.IsUniqueInTable.HasValue)
            {
                column.IsUniqueInTable = request.IsUniqueInTable.Value;
            }

            if (request.IsDynamic.HasValue)
            {
                column.IsDynamic = request.IsDynamic.Value;
            }

            if (request.IsIndexable.HasValue)
            {
                column.IsIndexable = request.IsIndexable.Value;
            }

            if (request.IsHidden.HasValue)
            {
                column.IsHidden = request.IsHidden.Value;
            }

            if (request.IsReadOnly.HasValue)
            {
                column.IsReadOnly = request.IsReadOnly.Value;
            }
        });
    }

    /// <inheritdoc />
    public async Task<bool> CanMoveToGroupAsync(IIdentifiableObject objectIdentifier, int groupId, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        // Captured by the delegate below and read after it returns; it stays false when the object
        // is neither a definition nor a group.
        var result = false;

        // Both lookups happen inside the background transaction, so a missing group or object
        // raises its not-found error from within the delegate.
        BackgroundTransaction(Session, () =>
        {
            var apiPropertyDefinitionGroup = Session.Objects.Get<IPropDefGroup>(groupId.CreateApiIdentifier(IdentifiableObjectType.PropertyDefinitionGroup));
            if (apiPropertyDefinitionGroup == null)
            {
                throw DataNotFoundException.PropertyDefinitionGroup();
            }

            // The untyped Get is used because the moved object may be a property definition or a
            // group of definitions.
            var apiObject = Session.Objects.Get(objectIdentifier.ToApiIdentifier());
            if (apiObject == null)
            {
                throw DataNotFoundException.ApiObject();
            }

            // The check is left to the wrapper; a group asked about its own descendant, for
            // example, gets whatever CanMoveTo answers.
            if (apiObject is IPropertyDefinition apiPropertyDefinition)
            {
                result = apiPropertyDefinition.CanMoveTo(apiPropertyDefinitionGroup);
            }
            else if (apiObject is IPropDefGroup apiPropDefGroup)
            {
                result = apiPropDefGroup.CanMoveTo(apiPropertyDefinitionGroup);
            }
        }, cancellationToken);

        return result;
    }

    /// <inheritdoc />
    public async Task MoveToGroupAsync(IIdentifiableObject objectIdentifier, int groupId, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        // Mirrors CanMoveToGroupAsync but performs the move; it does not call CanMoveTo first, so
        // the wrapper's MoveTo decides what is allowed.
        BackgroundTransaction(Session, () =>
        {
            var apiPropertyDefinitionGroup = Session.Objects.Get<IPropDefGroup>(groupId.CreateApiIdentifier(IdentifiableObjectType.PropertyDefinitionGroup));
            if (apiPropertyDefinitionGroup == null)
            {
                throw DataNotFoundException.PropertyDefinitionGroup();
            }

            var apiObject = Session.Objects.Get(objectIdentifier.ToApiIdentifier());
            if (apiObject == null)
            {
                throw DataNotFoundException.ApiObject();
            }

            // An object that is neither a definition nor a group passes both checks and is left
            // where it is, with no error.
            if (apiObject is IPropertyDefinition apiPropertyDefinition)
            {
                apiPropertyDefinition.MoveTo(apiPropertyDefinitionGroup);
            }
            else if (apiObject is IPropDefGroup apiPropDefGroup)
            {
                apiPropDefGroup.MoveTo(apiPropertyDefinitionGroup);
            }

        }, cancellationToken);

    }

    /// <inheritdoc />
    public async Task<IPropertyDefinitionUsage> GetPropertyDefinitionUsageAsync(int objectId, IdentifiableObjectType typeId, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        var apiPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(objectId.CreateApiIdentifier(typeId));
        if (apiPropertyDefinition == null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }

        // Only the contracts that use this definition are listed; they are mapped to client
        // contracts below.
        var apiContracts = apiPropertyDefinition.ContractsWhereThisPropertyDefinitionIsUsed;

        // Combines the using contracts with the HasValues flag so a caller can judge whether the
        // definition is still in use before changing or deleting it.
        var result = new PropertyDefinitionUsage()
        {
            Contracts = apiContracts.Select(i => i.ToContract()).ToList<IContract>(),
            HasValues = apiPropertyDefinition.HasValues
        };

        return result;
    }

    /// <inheritdoc />
    public async Task<IPropertyDefinitionModel> GetByAbsoluteCodeAsync(IGetByAbsoluteCodeRequest request, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        // The absolute code string is passed straight to the session's Get overload, unlike
        // GetByCodeAsync, which uses GetByCode.
        var apiPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(request.AbsoluteCode);

        if (apiPropertyDefinition == null)
        {
            throw new DataNotFoundException();
        }

        // Returns the model without items, while GetByNameAsync returns items.
        return apiPropertyDefinition.ToPropertyDefinition();
    }

    /// <inheritdoc />
    public async Task<IPropertyDefinitionWithItems> GetByNameAsync(IGetByNameRequest request, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        // Declared nullable because both search forms below return null when nothing matches.
        IPropertyDefinition? apiPropertyDefinition = null;

        // A null name throws ArgumentNullException and an empty or whitespace name throws
        // ArgumentException, before any search is run.
        ArgumentException.ThrowIfNullOrWhiteSpace(request.Name);

        // Both searches return the first match in the session's enumeration order and compare by
        // ordinal, case-sensitive string rules. Strict mode needs equal text; otherwise "Len"
        // matches "Length" but not "length". Definitions without a name are skipped.
        if (request.UseStrictMatchSearch)
            apiPropertyDefinition = Session.Objects.AllPropertyDefinitions.FirstOrDefault(apiPD => apiPD.Name != null && apiPD.Name == request.Name);
        else
            apiPropertyDefinition = Session.Objects.AllPropertyDefinitions.FirstOrDefault(apiPD => apiPD.Name != null && apiPD.Name.Contains(request.Name));

        // When several definitions match, only the first is returned, and a search with no match
        // gives the property-definition not-found error.
        if (apiPropertyDefinition == null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }

        return apiPropertyDefinition.ToPropertyDefinitionWithItems();
    }
}
