using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using System.Linq;
using ITableColumnDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITableColumnDefinition;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal abstract class TableSettings
        : ApiObject, ITableSettings
    {
        /// <summary>
        /// Stays null until TableColumnDefinitions is first read.
        /// </summary>
        private ICollectionWrappingMember<ITableColumnDefinition> _tableColumnDefinitionsMember;

        public TableSettings(
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.ITableSettingsBase wrapperTableSettings,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperTableSettings = wrapperTableSettings;
            // The property is assigned first because the subscription reads it. The subscription
            // uses the lowest priority and weak mode.
            MainPropertySubscriber.SubscribeTo(WrapperTableSettings, new SubscriptionInfo(SubscriptionPriority.Lowest), SubscriptionMode.Weak);

            // The object type is looked up by name. If ObjectType has no member with this name,
            // Identifier is not set here.
            if (Enum.TryParse("TableSettings", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperTableSettings.ObjectId);
            }
        }

        public override bool WrapperWriteAccess
        {
            // Write access always mirrors the wrapped settings and is never cached.
            get { return WrapperTableSettings.WriteAccess; }
        }

        /// <summary>
        /// Добавляет определение колонки таблицы
        /// </summary>
        /// <param name="propertyQualifier">Идентификатор свойства</param>
        /// <returns>Определение колонки таблицы</returns>
        public ITableColumnDefinition CreateTableColumnDefinition(IPropertyQualifier propertyQualifier)
        {
            // The definition is added to the storage model first. The factory then wraps the
            // stored definition, so the returned object reflects what storage actually holds.
            var wrapperDefinition = WrapperTableSettings.AddTableColumnDefinition(propertyQualifier.WrapperPropertyQualifier);
            return Registry.Factory.CreateTableColumnDefinition(wrapperDefinition);
        }

        /// <summary>
        /// Удаляет определение колонки таблицы
        /// </summary>
        /// <param name="tableColumnDefinition">Определение колонки таблицы</param>
        public void DeleteTableColumnDefinition(ITableColumnDefinition tableColumnDefinition)
        {
            // Removal passes the inner wrapper definition straight through. Any check for whether
            // it may be removed is left to the storage model; CanDeleteTableColumnDefinition
            // exposes that check.
            WrapperTableSettings.RemoveTableColumnDefinition(tableColumnDefinition.WrapperTableColumnDefinition);
        }

        /// <summary>
        /// Удаляет определение колонки таблицы
        /// </summary>
        /// <param name="propertyQualifier">Идентификатор свойства</param>
        public void DeleteTableColumnDefinition(IPropertyQualifier propertyQualifier)
        {
            // Matching compares the wrapped qualifier with ==, and only the first match is taken.
            // If several definitions share a qualifier, only that first one is removed.
            var findedDefinition = WrapperTableSettings.TableColumnDefinitions.FirstOrDefault(
                definition => definition.PropertyQualifier == propertyQualifier.WrapperPropertyQualifier);
            // When no definition matches the qualifier, the call throws rather than returning
            // silently.
            if (findedDefinition == null)
            {
                throw new ArgumentNullException("tableColumnDefinition");
            }

            WrapperTableSettings.RemoveTableColumnDefinition(findedDefinition);
        }

        /// <summary>
        /// Возвращает, можно ли выполнить удаление переданного определения колонки таблицы
        /// </summary>
        /// <param name="tableColumnDefinition">Определение колонки таблицы</param>
        /// <returns>Возможность выполнения операции</returns>
        public bool CanDeleteTableColumnDefinition(ITableColumnDefinition tableColumnDefinition)
        {
            return WrapperTableSettings.CanRemoveTableColumnDefinition(tableColumnDefinition.WrapperTableColumnDefinition);
        }

        /// <summary>
        /// Возвращает, можно ли выполнить удаление переданного определения колонки таблицы
        /// </summary>
        /// <param name="propertyQualifier">Идентификатор свойства</param>
        /// <returns>Возможность выполнения операции</returns>
        public bool CanDeleteTableColumnDefinition(IPropertyQualifier propertyQualifier)
        {
            // Same lookup as in DeleteTableColumnDefinition, by first definition whose wrapped
            // qualifier is ==.
            var tableColumnDefinition = WrapperTableSettings.TableColumnDefinitions.FirstOrDefault(
                definition => definition.PropertyQualifier == propertyQualifier.WrapperPropertyQualifier);
            // An unknown qualifier reports false instead of throwing, so callers can probe before
            // deleting.
            if (tableColumnDefinition == null)
            {
                return false;
            }

            return WrapperTableSettings.CanRemoveTableColumnDefinition(tableColumnDefinition);
        }

        /// <summary>
        /// Возвращает позицию указанной колонки таблицы
        /// </summary>
        /// <param name="tableColumnDefinition">Определение колонки таблицы</param>
        /// <returns>Позиция указанной колонки таблицы</returns>
        public int GetColumnPosition(ITableColumnDefinition tableColumnDefinition)
        {
            return WrapperTableSettings.GetTableColumnDefinitionPosition(tableColumnDefinition.WrapperTableColumnDefinition);
        }

        /// <summary>
        /// Устанавливает новую позицию для указанной колонки таблицы
        /// </summary>
        /// <param name="tableColumnDefinition">Определение колонки таблицы</param>
        /// <param name="newPosition">Новая позиция указанной колонки таблицы</param>
        public void SetColumnPosition(ITableColumnDefinition tableColumnDefinition, int newPosition)
        {
            // The new position is passed to the storage model unchanged. Range and meaning are
            // defined there.
            WrapperTableSettings.MoveTableColumnDefinition(tableColumnDefinition.WrapperTableColumnDefinition, newPosition);
        }

        /// <summary>
        /// Возвращает позицию указанной колонки таблицы
        /// </summary>
        /// <param name="propertyQualifier">Идентификатор свойства</param>
        /// <returns>Позиция указанной колонки таблицы</returns>
        public int GetColumnPosition(IPropertyQualifier propertyQualifier)
        {
            var tableColumnDefinition = WrapperTableSettings.TableColumnDefinitions.FirstOrDefault(
                definition => definition.PropertyQualifier == propertyQualifier.WrapperPropertyQualifier);

            return WrapperTableSettings.GetTableColumnDefinitionPosition(tableColumnDefinition);
        }

        /// <summary>
        /// Устанавливает новую позицию для указанной колонки таблицы
        /// </summary>
        /// <param name="propertyQualifier">Идентификатор свойства</param>
        /// <param name="newPosition">Новая позиция указанной колонки таблицы</param>
        public void SetColumnPosition(IPropertyQualifier propertyQualifier, int newPosition)
        {
            var tableColumnDefinition = WrapperTableSettings.TableColumnDefinitions.FirstOrDefault(
                definition => definition.PropertyQualifier == propertyQualifier.WrapperPropertyQualifier);

            WrapperTableSettings.MoveTableColumnDefinition(tableColumnDefinition, newPosition);
        }

        /// <summary>
        /// Определения колонок
        /// </summary>
        public IModelCollection<ITableColumnDefinition> TableColumnDefinitions
        {
            // The collection member is created on first access and cached in the field. Later
            // reads reuse the same member, so the cached member stays bound to the original
            // wrapper collection.
            get => (_tableColumnDefinitionsMember ??= Registry.Factory.CreateCollectionMember(
                WrapperTableSettings.TableColumnDefinitions,
                this,
                nameof(TableColumnDefinitions)))
                    .Collection;
        }

        /// <summary>
        /// Враппер настроек таблицы
        /// </summary>
        public ITableSettingsBase WrapperTableSettings { get; }

        /// <summary>
        /// Возвращает, существует ли враппер
        /// </summary>
        /// <returns>Существует ли объект</returns>
        public override bool WrapperIsAlive()
        {
            return true;
        }
    }
}
