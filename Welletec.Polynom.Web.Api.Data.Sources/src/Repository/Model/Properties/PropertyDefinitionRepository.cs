/*
 * Reads and edits property definitions held in the shared Session object store, and returns them
 * converted to the web model through ToPropertyDefinition. Callers pass plain integer ids with an
 * IdentifiableObjectType, or identifier objects. CreateApiIdentifier or ToApiIdentifier turn these
 * into store identifiers for Session.Objects.Get. A lookup that returns null is turned into a
 * DataNotFoundException. Changes are made inside Transaction or TransactionAsync on the same
 * Session. Every public method except UpdateColumnAsync wraps its work in the base Run helper
 * together with the caller's cancellation token.
 */
using System.Linq.Expressions;


namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Properties;

using Api = Welletec.Polynom.Api;

/// <summary>
/// Works against the store through the base class's Session. Each method returns mapped model
/// objects rather than the store's own Api objects.
/// </summary>
public class PropertyDefinitionRepository : Repository<INamedObject>, IPropertyDefinitionRepository
{
  /// <summary>
  /// Only UpdateColumnAsync uses this, passing it to AblePropertyHelper when it resolves a column's
  /// value data.
  /// </summary>
  private readonly IFileManagerService _fileManagerService;
  public ILogger<PropertyDefinitionRepository> Logger { get; }


  /// <summary>
  /// The session goes to the base Repository, which exposes it as Session for every lookup and
  /// transaction in this class.
  /// </summary>
  public PropertyDefinitionRepository(ILogger<PropertyDefinitionRepository> logger, ISession session, IFileManagerService fileManagerService)
    : base(session)
  {
    Logger = logger;
    _fileManagerService = fileManagerService;
  }


  #region Methods

  /// <summary>
  /// Guid.Parse throws for a uid that is null or not in GUID format, so bad input fails before any
  /// store lookup. A well-formed GUID that matches no definition ends in the plain
  /// DataNotFoundException below.
  /// </summary>
  public async Task<IPropertyDefinition> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
  {
    return await Run(() =>
    {
      var uidAsGuid = Guid.Parse(uid);
      var item = Session.Objects.Get<Api.IPropertyDefinition>(uidAsGuid);

      if (item == null)
      {
        throw new DataNotFoundException();
      }

      return item.ToPropertyDefinition();
    }, cancellationToken);
  }


  /// <summary>
  /// Resolves the definition through the store's GetByCode lookup. A missing code throws the plain
  /// DataNotFoundException, not the definition-specific factory that the identifier-based methods
  /// use.
  /// </summary>
  public async Task<IPropertyDefinition> GetByCodeAsync(string code, CancellationToken cancellationToken = default)
  {
    return await Run(() =>
    {
      var item = Session.Objects.GetByCode<Api.IPropertyDefinition>(code);

      if (item == null)
      {
        throw new DataNotFoundException();
      }

      return item.ToPropertyDefinition();
    }, cancellationToken);
  }


  /// <summary>
  /// Builds the group identifier from the integer id, typed as PropertyDefinitionGroup. The result
  /// holds the group's PropertyDefinitions in the order the group enumerates them. A group with no
  /// definitions gives an empty list, while a missing group throws instead.
  /// </summary>
  public async Task<List<IPropertyDefinition>> GetByGroupAsync(int propertyDefinitionGroupId, CancellationToken cancellationToken)
  {
    return await Run(() =>
    {
      var propertyDefinitionGroup = Session.Objects.Get<IPropDefGroup>(CreateApiIdentifier(propertyDefinitionGroupId, IdentifiableObjectType.PropertyDefinitionGroup));

      if (propertyDefinitionGroup == null)
      {
        throw DataNotFoundException.PropertyDefinitionGroup();
      }

      var list = new List<IPropertyDefinition>();

      foreach (var propertyDefinition in propertyDefinitionGroup.PropertyDefinitions)
      {
        var listItem = propertyDefinition.ToPropertyDefinition();
        list.Add(listItem);
      }

      return list;
    }, cancellationToken);
  }


  /// <summary>
  /// Looks up the target group first, then picks the group's factory method that matches typeId.
  /// Each branch runs its factory call in its own transaction. measureEntityId is read only in the
  /// DoubleProperty branch and is ignored for every other type.
  /// </summary>
  public async Task<IPropertyDefinition> CreateAsync(int groupId,
                                                     IdentifiableObjectType typeId,
                                                     string name,
                                                     string description,
                                                     string code,
                                                     int? measureEntityId,
                                                     CancellationToken cancellationToken)
  {
    return await Run(() =>
    {
      var propertyDefinitionGroup = Session.Objects.Get<IPropDefGroup>(CreateApiIdentifier(groupId, IdentifiableObjectType.PropertyDefinitionGroup));

      if (propertyDefinitionGroup == null)
      {
        throw DataNotFoundException.PropertyDefinitionGroup();
      }

      // Every handled case assigns this before the switch ends, and the default case throws, so
      // the final mapping always has a created definition.
      Api.IPropertyDefinition result;

      switch (typeId)
      {
        case IdentifiableObjectType.StringProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateStringPropertyDefinition(name: name, code: code, description: description);
          });
          break;

        case IdentifiableObjectType.IntegerProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateIntegerPropertyDefinition(name: name, code: code, description: description);
          });
          break;

        case IdentifiableObjectType.RtfProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateRtfPropertyDefinition(name: name, code: code, description: description);
          });
          break;

        case IdentifiableObjectType.BooleanProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateBooleanPropertyDefinition(name: name, code: code, description: description);
          });
          break;

        case IdentifiableObjectType.DateTimeProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateDateTimePropertyDefinition(name: name, code: code, description: description);
          });
          break;

        case IdentifiableObjectType.ImageProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateImagePropertyDefinition(name: name, code: code, description: description);
          });
          break;

        case IdentifiableObjectType.BinaryProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateBinaryPropertyDefinition(name: name, code: code, description: description);
          });
          break;

        case IdentifiableObjectType.ColorProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateColorPropertyDefinition(name: name, code: code, description: description);
          });
          break;

        case IdentifiableObjectType.GuidProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateGuidPropertyDefinition(name: name, code: code, description: description);
          });
          break;

        case IdentifiableObjectType.OpticProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateOpticPropertyDefinition(name: name, code: code, description: description);
          });
          break;

        case IdentifiableObjectType.EnumProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateEnumPropertyDefinition(name: name, code: code, description: description);
          });
          break;

        case IdentifiableObjectType.SetProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateSetPropertyDefinition(name: name, code: code, description: description);
          });
          break;

        case IdentifiableObjectType.EnumStringProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateEnumStringPropertyDefinition(name: name, code: code, description: description);
          });
          break;

        case IdentifiableObjectType.EnumIntProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateEnumIntPropertyDefinition(name: name, code: code, description: description);
          });
          break;

        case IdentifiableObjectType.EnumDoubleProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateEnumDoublePropertyDefinition(name: name, code: code, description: description);
          });
          break;

        case IdentifiableObjectType.EnumBoolProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateEnumBoolPropertyDefinition(name: name, code: code, description: description);
          });
          break;

        case IdentifiableObjectType.DoubleProperty:
          // When measureEntityId is null, the identifier is built from 0 through "?? default". The
          // measure is looked up outside the transaction, and whatever Get returns is handed to
          // the factory as it is.
          var measureEntity = Session.Objects.Get<Api.IMeasureEntity>(CreateApiIdentifier(measureEntityId ?? default, IdentifiableObjectType.Measure));
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateDoublePropertyDefinition(name: name, code: code, measureEntity: measureEntity, description: description);
          });
          break;

        case IdentifiableObjectType.TableProperty:
          result = Transaction(Session, () =>
          {
            return propertyDefinitionGroup.CreateTablePropertyDefinition(name: name, code: code, description: description);
          });
          break;

        // A typeId that is not one of the listed property kinds, such as PropertyDefinitionGroup,
        // is rejected before any transaction or change happens.
        default:
          throw BadRequestException.IncorrectPropertyDefinitionType();
      }

      return result.ToPropertyDefinition();
    }, cancellationToken);
  }


  /// <summary>
  /// The definition is found by objectId together with typeId, so typeId must describe the object
  /// as it is stored now. The optional type parameter is the one that asks for a type change.
  /// </summary>
  public async Task<IPropertyDefinition> UpdateAsync(int objectId,
                                                     IdentifiableObjectType typeId,
                                                     PropertyType? type,
                                                     string name,
                                                     string description,
                                                     string code,
                                                     int? measureEntityId,
                                                     CancellationToken cancellationToken)
  {
    return await Run(() =>
    {
      var propertyDefinition = Session.Objects.Get<Api.IPropertyDefinition>(CreateApiIdentifier(objectId, typeId));

      if (propertyDefinition == null)
      {
        throw DataNotFoundException.PropertyDefinition();
      }

      // All the edits share one transaction. A rejected type change throws from inside it after
      // name, description and code were already assigned, so what happens to those depends on how
      // Transaction handles the exception.
      Transaction(Session, () =>
      {
        // Null or empty strings mean "leave unchanged". For this reason this method can never set
        // a description, name or code to an empty value.
        if (!string.IsNullOrEmpty(description))
        {
          propertyDefinition.Description.Value = description;
        }

        if (!string.IsNullOrEmpty(name))
        {
          propertyDefinition.Name = name;
        }

        if (!string.IsNullOrEmpty(code))
        {
          propertyDefinition.Code = code;
        }

        // PropertyType and the definition's Type are different enum types, so they are compared by
        // their numeric values. If both hold, say, 3, no type change is attempted.
        if (type.HasValue && (int)type.Value != (int)propertyDefinition.Type)
        {
          if (propertyDefinition.CanChangeType(type.Value))
          {
            // ChangeType returns a replacement object, and the variable is reassigned to it. The
            // measure step below and the returned result then see the converted definition. For
            // example, changing to a double type lets measureEntityId apply in the same call.
            propertyDefinition = propertyDefinition.ChangeType(type.Value);
          }
          else
          {
            throw new BadRequestException(ErrorStrings.PropertyDefinitionTypeChangeError);
          }
        }

        // The measure is applied only when the definition, after any type change, is a double
        // definition. For other kinds a supplied measureEntityId is ignored without an error.
        if (measureEntityId.HasValue && propertyDefinition is IDoublePropertyDefinition doublePropertyDefinition)
        {
          var measureEntity = Session.Objects.Get<Api.IMeasureEntity>(CreateApiIdentifier(measureEntityId.Value, IdentifiableObjectType.Measure));
          doublePropertyDefinition.MeasureEntity = measureEntity;
        }
      }, cancellationToken);

      return propertyDefinition.ToPropertyDefinition();
    }, cancellationToken);
  }


  /// <summary>
  /// The lookup and the not-found check happen before the transaction opens, so only the Delete
  /// call itself runs inside it.
  /// </summary>
  public async Task DeleteAsync(IIdentifiableObject propertyDefinitionId, CancellationToken cancellationToken)
  {
    await Run(() =>
    {
      var propertyDefinition = Session.Objects.Get<Api.IPropertyDefinition>(CreateApiIdentifier(propertyDefinitionId));
      if (propertyDefinition == null)
      {
        throw DataNotFoundException.PropertyDefinition();
      }

      Transaction(Session, () =>
      {
        propertyDefinition.Delete();
      }, cancellationToken);
    }, cancellationToken);
  }


  /// <summary>
  /// The switch takes the first interface the definition matches, so the order of cases decides
  /// which AddItem runs. Plain enum and set definitions use only stringValue and drop description.
  /// The typed enums use integerValue, doubleValue or boolValue together with description.
  /// </summary>
  public async Task AddItemAsync(IIdentifiableObject identifier, string stringValue, int? integerValue, double? doubleValue, bool? boolValue, string description, CancellationToken cancellationToken)
  {
    await Run(() =>
    {
      var propertyDefinition = Session.Objects.Get<Api.IPropertyDefinition>(CreateApiIdentifier(identifier));

      if (propertyDefinition == null)
      {
        throw DataNotFoundException.PropertyDefinition();
      }

      switch (propertyDefinition)
      {
        case IEnumPropertyDefinition enumPropertyDefinition:
          Transaction(Session, () => enumPropertyDefinition.AddItem(stringValue));
          break;

        case ISetPropertyDefinition setPropertyDefinition:
          Transaction(Session, () => setPropertyDefinition.AddItem(stringValue));
          break;

        case IEnumStringPropertyDefinition enumStringPropertyDefinition:
          Transaction(Session, () => enumStringPropertyDefinition.AddItem(stringValue, description));
          break;

        case IEnumIntPropertyDefinition enumIntPropertyDefinition:
          // The ! operator only silences nullable warnings. A null integerValue is passed to
          // AddItem unchanged, and the same holds for the double and bool cases below.
          Transaction(Session, () => enumIntPropertyDefinition.AddItem(integerValue!, description));
          break;

        case IEnumDoublePropertyDefinition enumDoublePropertyDefinition:
          Transaction(Session, () => enumDoublePropertyDefinition.AddItem(doubleValue!, description));
          break;

        case IEnumBoolPropertyDefinition enumBoolPropertyDefinition:
          Transaction(Session, () => enumBoolPropertyDefinition.AddItem(boolValue!, description));
          break;

        default:
          throw BadRequestException.IncorrectPropertyDefinitionType();
      }
    }, cancellationToken);
  }


  /// <summary>
  /// Picks the RemoveItem overload with the same case order as AddItemAsync. Each overload reports
  /// with a bool whether the item was removed.
  /// </summary>
  public async Task RemoveItemAsync(IIdentifiableObject identifier, string stringValue, int? integerValue, double? doubleValue, bool? boolValue, CancellationToken cancellationToken)
  {
    await Run(() =>
    {
      var propertyDefinition = Session.Objects.Get<Api.IPropertyDefinition>(CreateApiIdentifier(identifier));

      if (propertyDefinition == null)
      {
        throw DataNotFoundException.PropertyDefinition();
      }

      bool result;

      switch (propertyDefinition)
      {
        case IEnumPropertyDefinition enumPropertyDefinition:
          result = Transaction(Session, () => enumPropertyDefinition.RemoveItem(stringValue));
          break;

        case ISetPropertyDefinition setPropertyDefinition:
          result = Transaction(Session, () => setPropertyDefinition.RemoveItem(stringValue));
          break;

        case IEnumStringPropertyDefinition enumStringPropertyDefinition:
          result = Transaction(Session, () => enumStringPropertyDefinition.RemoveItem(stringValue));
          break;

        case IEnumIntPropertyDefinition enumIntPropertyDefinition:
          result = Transaction(Session, () => enumIntPropertyDefinition.RemoveItem(integerValue!));
          break;

        case IEnumDoublePropertyDefinition enumDoublePropertyDefinition:
          result = Transaction(Session, () => enumDoublePropertyDefinition.RemoveItem(doubleValue!));
          break;

        case IEnumBoolPropertyDefinition enumBoolPropertyDefinition:
          result = Transaction(Session, () => enumBoolPropertyDefinition.RemoveItem(boolValue!));
          break;

        default:
          throw BadRequestException.IncorrectPropertyDefinitionType();
      }

      // A false result from RemoveItem becomes a BadRequestException. This check runs only after
      // that removal's transaction has finished.
      if (!result)
      {
        throw new BadRequestException(ErrorStrings.EnumItemCannotBeDeleted);
      }
    }, cancellationToken);
  }


  /// <summary>
  /// The table is fetched as an ITablePropertyDefinition. The column's definition becomes a new
  /// property source of the table. Both missing lookups throw the same PropertyDefinition error, so
  /// a caller cannot tell which identifier failed.
  /// </summary>
  public async Task AddColumnAsync(IIdentifiableObject identifier, IIdentifiableObject columnIdentifier, CancellationToken cancellationToken)
  {
    await Run(() =>
    {
      var tablePropertyDefinition = Session.Objects.Get<Api.ITablePropertyDefinition>(CreateApiIdentifier(identifier));
      if (tablePropertyDefinition == null)
      {
        throw DataNotFoundException.PropertyDefinition();
      }

      var columnPropertyDefinition = Session.Objects.Get<Api.IPropertyDefinition>(CreateApiIdentifier(columnIdentifier));
      if (columnPropertyDefinition == null)
      {
        throw DataNotFoundException.PropertyDefinition();
      }

      Transaction(Session, () => tablePropertyDefinition.CreatePropertySource(columnPropertyDefinition));
    }, cancellationToken);
  }


  public async Task RemoveColumnAsync(IIdentifiableObject identifier, IIdentifiableObject columnIdentifier, CancellationToken cancellationToken)
  {
    await Run(() =>
    {
      var tablePropertyDefinition = Session.Objects.Get<Api.ITablePropertyDefinition>(CreateApiIdentifier(identifier));
      if (tablePropertyDefinition == null)
      {
        throw DataNotFoundException.PropertyDefinition();
      }

      var columnPropertyDefinition = Session.Objects.Get<Api.IPropertyDefinition>(CreateApiIdentifier(columnIdentifier));
      if (columnPropertyDefinition == null)
      {
        throw DataNotFoundException.PropertyDefinition();
      }

      // The property source is located by the column definition's Code, not by its identifier. The
      // code therefore links a column to its table.
      var propertySource = tablePropertyDefinition.GetPropertySource(columnPropertyDefinition.Code);
      Transaction(Session, () => tablePropertyDefinition.DeletePropertySource(propertySource));
    }, cancellationToken);
  }


  /// <summary>
  /// Unlike the other methods, this one is not wrapped in Run. The lookups and the column
  /// resolution happen before the transaction. TransactionAsync is used because resolving value
  /// data inside it is awaited.
  /// </summary>
  public async Task UpdateColumnAsync(IUpdateColumnRequest request, CancellationToken cancellationToken)
  {
    var propertyDefinition = Session.Objects.Get<Api.ITablePropertyDefinition>(request.Identifier.ToApiIdentifier());
    if (propertyDefinition == null)
    {
      throw DataNotFoundException.PropertyDefinition();
    }

    var columnPropertyDefinition = Session.Objects.Get<Api.IPropertyDefinition>(request.ColumnIdentifier.ToApiIdentifier());
    if (columnPropertyDefinition == null)
    {
      throw DataNotFoundException.PropertyDefinition();
    }

    var propertySource = propertyDefinition.GetPropertySource(columnPropertyDefinition.Code);
    // The column object is fetched once here, and every optional field below is written onto this
    // same instance within one transaction.
    var column = propertyDefinition.GetTablePropertyDefinitionColumn(propertySource);

    await TransactionAsync(Session, async () =>
    {
      // Setting a display name also marks it as manually set. This happens before SetDisplayName
      // is called.
      if (request.NameInTable.HasValue)
      {
        column.IsNameManuallySet = true;
        column.SetDisplayName(request.NameInTable.Value);
      }

      // Value data is resolved from the request values, the column definition and the column
      // identifier's ObjectId. When the helper returns null, the column keeps its current value.
      if (request.Values.HasValue)
      {
        var value = await AblePropertyHelper.GetPropertyValueDataAsync(Session,
                                                                       _fileManagerService,
                                                                       request.Values.Value,
                                                                       columnPropertyDefinition,
                                                                       request.ColumnIdentifier.ObjectId);
        if (value != null)
        {
          column.AssignPropertyValue(value);
        }
      }

      // Each remaining flag is optional. Only those present in the request are written, and absent
      // ones keep their stored setting.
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
    }, cancellationToken);
  }


  /// <summary>
  /// Accepts either a property definition or a group as the object to move. Any other kind of store
  /// object leaves the result false. The checks run inside a transaction, and the answer is carried
  /// out of the closure through the captured variable.
  /// </summary>
  public async Task<bool> CanMoveToGroupAsync(IIdentifiableObject objectIdentifier, int groupId, CancellationToken cancellationToken)
  {
    return await Run(() =>
    {
      var result = false;
      Transaction(Session, () =>
      {
        var newGroup = Session.Objects.Get<IPropDefGroup>(CreateApiIdentifier(groupId, IdentifiableObjectType.PropertyDefinitionGroup));

        if (newGroup == null)
        {
          throw DataNotFoundException.PropertyDefinitionGroup();
        }

        // The untyped Get is used here because the identifier may point at either a definition or
        // a group.
        var apiObject = Session.Objects.Get(objectIdentifier.ToApiIdentifier());

        if (apiObject == null)
        {
          throw DataNotFoundException.ApiObject();
        }

        if (apiObject is Api.IPropertyDefinition propertyDefinition)
        {
          result = propertyDefinition.CanMoveTo(newGroup);
        }
        else if (apiObject is IPropDefGroup group)
        {
          result = group.CanMoveTo(newGroup);
        }
      }, cancellationToken);

      return result;
    }, cancellationToken);
  }


  /// <summary>
  /// Uses the same dispatch as CanMoveToGroupAsync, but CanMoveTo is not called here, so a
  /// disallowed move is left for MoveTo to handle. An object that is neither a definition nor a
  /// group passes without any change.
  /// </summary>
  public async Task MoveToGroupAsync(IIdentifiableObject objectIdentifier, int groupId, CancellationToken cancellationToken)
  {
    await Run(() =>
    {
      Transaction(Session, () =>
      {
        var newGroup = Session.Objects.Get<IPropDefGroup>(CreateApiIdentifier(groupId, IdentifiableObjectType.PropertyDefinitionGroup));
        if (newGroup == null)
        {
          throw DataNotFoundException.PropertyDefinitionGroup();
        }

        var apiObject = Session.Objects.Get(objectIdentifier.ToApiIdentifier());

        if (apiObject == null)
        {
          throw DataNotFoundException.ApiObject();
        }

        if (apiObject is Api.IPropertyDefinition propertyDefinition)
        {
          propertyDefinition.MoveTo(newGroup);
        }
        else if (apiObject is IPropDefGroup group)
        {
          group.MoveTo(newGroup);
        }
      }, cancellationToken);
    }, cancellationToken);
  }


  /// <summary>
  /// Reports where a definition is in use: the contracts that reference it, mapped through
  /// ToContract, and whether it has stored values.
  /// </summary>
  public async Task<IPropertyDefinitionUsage> GetPropertyDefinitionUsageAsync(int objectId,
                                                                              IdentifiableObjectType typeId,
                                                                              CancellationToken cancellationToken)
  {
    return await Run(() =>
    {
      var propertyDefinition = Session.Objects.Get<Api.IPropertyDefinition>(CreateApiIdentifier(objectId, typeId));
      if (propertyDefinition == null)
      {
        throw DataNotFoundException.PropertyDefinition();
      }

      var apiContracts = propertyDefinition.ContractsWhereThisPropertyDefinitionIsUsed;
      var result = new PropertyDefinitionUsage
      {
        Contracts = apiContracts.Select(x => x.ToContract()).ToList(),
        HasValues = propertyDefinition.HasValues,
      };
      return result;
    }, cancellationToken);
  }


  /// <summary>
  /// Passes the absolute code string straight to the store's Get overload, not to GetByCode. A
  /// missing match throws the plain DataNotFoundException.
  /// </summary>
  public async Task<IPropertyDefinition> GetByAbsoluteCodeAsync(IGetByAbsoluteCodeRequest request, CancellationToken cancellationToken)
  {
    return await Run(() =>
    {
      var item = Session.Objects.Get<Api.IPropertyDefinition>(request.AbsoluteCode);

      if (item == null)
      {
        throw new DataNotFoundException();
      }

      return item.ToPropertyDefinition();
    }, cancellationToken);
  }


  #endregion
}
