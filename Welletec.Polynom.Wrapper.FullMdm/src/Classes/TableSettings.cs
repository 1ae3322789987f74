using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using ITableColumnDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITableColumnDefinition;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

/// <summary>
/// API face over an ITableSettingsBase; every read and change is passed on to the wrapped settings,
/// and results are wrapped through the registry factory.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal abstract class TableSettings : ApiObject, ITableSettings
{
    #region INNER_LOGIC
    #region Ctors
    public TableSettings(ITableSettingsBase wrapperTableSettings, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
        : base(subscriptionsManager, objectIdMapper, registry)
    {
        // Must be assigned before the subscription below, which is given this object.
        WrapperTableSettings = wrapperTableSettings;

        // Subscribes with table priority so that changes to the underlying settings reach this
        // object.
        MainPropertySubscriber.SubscribeTo(WrapperTableSettings, SubscriptionInfo.PriorityTable);

        // Enum.TryParse matches by member name, so if ObjectType has no "TableSettings" member,
        // Identifier is left unassigned and no exception is raised.
        if (Enum.TryParse("TableSettings", out ObjectType type)) Identifier = new ApiObjectIdentifier(type, WrapperTableSettings.ObjectId);
    }
    #endregion

    #region API
    #region Accesses
    /// <summary>
    /// Write access reports whatever the wrapped settings report.
    /// </summary>
    public override bool WrapperWriteAccess => WrapperTableSettings.WriteAccess;
    #endregion

    #region Table column definitions
    /// <summary> Создает и регистрирует в моделе схемы новое определение колонки таблицы. </summary>
    /// <param name="propertyQualifier"> Квалификатор реквизита. Не может быть <see langword="null"/>. </param>
    /// <returns> Созданный объект определения колонки. </returns>
    public ITableColumnDefinition CreateTableColumnDefinition(IPropertyQualifier propertyQualifier)
    {
        // The column is added to the underlying settings first; the factory only wraps the object
        // that was created there.
        Wrapper.Properties.Extensions.Model.Ownership.Table.ITableColumnDefinition wrapperTableColumnDefinition = WrapperTableSettings.AddTableColumnDefinition(propertyQualifier.WrapperPropertyQualifier);
        return Registry.Factory.CreateTableColumnDefinition(wrapperTableColumnDefinition);
    }

    /// <summary> Удаляет объект определения колонки из модели схемы. </summary>
    /// <param name="tableColumnDefinition"> Объект определения колонки. Не может быть <see langword="null"/>. </param>
    public void DeleteTableColumnDefinition(ITableColumnDefinition tableColumnDefinition)
    {
        // Takes the wrapped column from the API object, so the definition must come from this API
        // layer.
        WrapperTableSettings.RemoveTableColumnDefinition(tableColumnDefinition.WrapperTableColumnDefinition);
    }

    /// <summary> Удаляет объект определения колонки из модели схемы. </summary>
    /// <param name="propertyQualifier"> Квалификатор реквизита определения колонки. Не может быть <see langword="null"/>. </param>
    public void DeleteTableColumnDefinition(IPropertyQualifier propertyQualifier)
    {
        // Matching compares each column's qualifier to the wrapped qualifier with ==, and the
        // first match in collection order wins.
        Wrapper.Properties.Extensions.Model.Ownership.Table.ITableColumnDefinition? wrapperTableColumnDefinition = WrapperTableSettings.TableColumnDefinitions.FirstOrDefault(definition => definition.PropertyQualifier == propertyQualifier.WrapperPropertyQualifier);
        // When no column definition matches the qualifier, this throws ArgumentNullException named
        // "tableColumnDefinition" instead of returning quietly.
        if (wrapperTableColumnDefinition is null) throw new ArgumentNullException("tableColumnDefinition");
        WrapperTableSettings.RemoveTableColumnDefinition(wrapperTableColumnDefinition);
    }

    /// <summary> Определяет, возможно ли удалить объект определения колонки из модели схемы. </summary>
    /// <param name="tableColumnDefinition"> Объект определения колонки. Не может быть <see langword="null"/>. </param>
    /// <returns> <see langword="true"/> если можно удалить объект определения колонки, в противном случае <see langword="false"/>. </returns>
    public bool CanDeleteTableColumnDefinition(ITableColumnDefinition tableColumnDefinition)
    {
        return WrapperTableSettings.CanRemoveTableColumnDefinition(tableColumnDefinition.WrapperTableColumnDefinition);
    }

    /// <summary> Определяет, возможно ли удалить объект определения колонки из модели схемы. </summary>
    /// <param name="propertyQualifier"> Квалификатор реквизита определения колонки. Не может быть <see langword="null"/>. </param>
    /// <returns> <see langword="true"/> если можно удалить объект определения колонки, в противном случае <see langword="false"/>. </returns>
    public bool CanDeleteTableColumnDefinition(IPropertyQualifier propertyQualifier)
    {
        Wrapper.Properties.Extensions.Model.Ownership.Table.ITableColumnDefinition? wrapperTableColumnDefinition = WrapperTableSettings.TableColumnDefinitions.FirstOrDefault(definition => definition.PropertyQualifier == propertyQualifier.WrapperPropertyQualifier);
        // When no column matches the qualifier this returns false, while the delete overload
        // throws in the same case.
        if (wrapperTableColumnDefinition is null) return false;
        return WrapperTableSettings.CanRemoveTableColumnDefinition(wrapperTableColumnDefinition);
    }
    #endregion

    #region Table column definition order
    /// <summary> Получает порядковую позицию объекта определения колонки. </summary>
    /// <param name="tableColumnDefinition"> Объект определения колонки. Не может быть <see langword="null"/>. </param>
    /// <returns> Позиция объекта определения колонки. </returns>
    public int GetColumnPosition(ITableColumnDefinition tableColumnDefinition)
    {
        return WrapperTableSettings.GetTableColumnDefinitionPosition(tableColumnDefinition.WrapperTableColumnDefinition);
    }

    /// <summary> Устанавливает порядковую позицию объекта определения колонки. </summary>
    /// <param name="tableColumnDefinition"> Объект определения колонки. Не может быть <see langword="null"/>. </param>
    /// <param name="newPosition"> Новая позиция определения колонки. </param>
    public void SetColumnPosition(ITableColumnDefinition tableColumnDefinition, int newPosition)
    {
        // Position bounds are checked, if at all, by MoveTableColumnDefinition; this method passes
        // the value through unchanged.
        WrapperTableSettings.MoveTableColumnDefinition(tableColumnDefinition.WrapperTableColumnDefinition, newPosition);
    }

    /// <summary> Получает порядковую позицию объекта определения колонки. </summary>
    /// <param name="propertyQualifier"> Квалификатор реквизита. Не может быть <see langword="null"/>. </param>
    /// <returns> Позиция объекта определения колонки. </returns>
    public int GetColumnPosition(IPropertyQualifier propertyQualifier)
    {
        // Same first-match lookup as the delete overloads; the result goes straight to the wrapper
        // with no check of its own.
        Wrapper.Properties.Extensions.Model.Ownership.Table.ITableColumnDefinition wrapperTableColumnDefinition = WrapperTableSettings.TableColumnDefinitions.FirstOrDefault(definition => definition.PropertyQualifier == propertyQualifier.WrapperPropertyQualifier)!;
        return WrapperTableSettings.GetTableColumnDefinitionPosition(wrapperTableColumnDefinition);
    }

    /// <summary> Устанавливает порядковую позицию объекта определения колонки. </summary>
    /// <param name="propertyQualifier"> Квалификатор реквизита. Не может быть <see langword="null"/>. </param>
    /// <param name="newPosition"> Новая позиция определения колонки. </param>
    public void SetColumnPosition(IPropertyQualifier propertyQualifier, int newPosition)
    {
        Wrapper.Properties.Extensions.Model.Ownership.Table.ITableColumnDefinition wrapperTableColumnDefinition = WrapperTableSettings.TableColumnDefinitions.FirstOrDefault(definition => definition.PropertyQualifier == propertyQualifier.WrapperPropertyQualifier)!;
        WrapperTableSettings.MoveTableColumnDefinition(wrapperTableColumnDefinition, newPosition);
    }
    #endregion
    #endregion

    #region Collections
    /// <summary> Определения колонок списка. </summary>
    public IModelCollection<ITableColumnDefinition> TableColumnDefinitions =>
        Registry.Factory.EnsureCollectionMember<Wrapper.Properties.Extensions.Model.Ownership.Table.ITableColumnDefinition, ITableColumnDefinition>(
            ref _tableColumnDefinitionsMember,
            WrapperTableSettings.TableColumnDefinitions,
            this,
            "TableColumnDefinitions")
        .Collection;
    #endregion

    #region Members
    /// <summary>
    /// Starts as null! and is filled through the ref argument when TableColumnDefinitions is first
    /// read, so it must not be read directly before that.
    /// </summary>
    private SoftReference<ICollectionWrappingMember<ITableColumnDefinition>> _tableColumnDefinitionsMember = null!;
    #endregion

    #region Wrapper
    public ITableSettingsBase WrapperTableSettings { get; }
    #endregion
    #endregion

    #region IApiObject
    /// <summary>
    /// Always true, so liveness here never depends on the state of the wrapped settings.
    /// </summary>
    public override bool WrapperIsAlive() => true;
    #endregion
}
