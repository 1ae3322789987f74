/*
 * Wraps a table object from the properties layer as an API object. The constructor stores the
 * wrapped table, subscribes to it at the highest priority and builds the identifier. Rows, columns
 * and default-column qualifiers come back as model collections made through the registry.
 * Filtering goes through the wrapped table, and each filter call is followed by a RowsCount change
 * notification. UpdateRows changes no data: it only emits a RowsAdded event for listeners.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using System;
using System.Collections.Generic;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class Table : ApiObject, Interfaces.ITable
    {
        private ICollectionWrappingMember<Interfaces.IPropertyQualifier> _defaultColumnsPropertyQualifiersMember;

        /// <summary>
        /// Identifier is assigned only when "Table" parses as an ObjectType value. If it does not
        /// parse, the base class value is left in place.
        /// </summary>
        public Table(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITable wrapperTable, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperTable = wrapperTable;

            MainPropertySubscriber.SubscribeTo(WrapperTable, new SubscriptionInfo(SubscriptionPriority.Highest));

            if (Enum.TryParse("Table", out ObjectType objType))
            {
                Identifier = new ApiObjectIdentifier(objType, ((IIdentificable)WrapperTable).ObjectId);
            }
        }

        public override bool WrapperWriteAccess => ((IStoreable)WrapperTable).WriteAccess;

        public void ApplySorting()
        {
            WrapperTable.ApplySort();
        }

        /// <summary>
        /// A new wrapping member is requested from the registry on every read, because there is no
        /// field to keep it. DefaultColumnsPropertyQualifiers, by contrast, caches its member.
        /// </summary>
        public IModelCollection<Interfaces.ITableColumn> Columns => Registry.CreateCollectionWrappingMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableColumn, Interfaces.ITableColumn>(WrapperTable.Columns, this, nameof(Columns)).Collection;

        /// <summary>
        /// Clears the filter value of each column in TableColumns.Columns, then reapplies the
        /// filters so the visible rows are computed with no filter at all.
        /// </summary>
        public void ResetFilters()
        {
            foreach (var c in WrapperTable.TableColumns.Columns)
            {
                c.FilterCellValue = null;
            }
            WrapperTable.ApplyFilters();
            // RowsCount is read straight from the wrapped table, so listeners learn that it
            // changed only through this explicit notification.
            OnPropertyChanged($"{nameof(RowsCount)}");
        }

        public IAsyncOperation UpdateAsync()
        {
            // Only creates and returns the operation from the registry. The update itself is
            // carried out by that operation, with this table passed in.
            return Registry.AsyncOperationRegistry.CreateUpdateTableAsyncOperation(this);
        }

        [MetaMemberType(MemberTypes.Role)]
        public IPropertyOwnerScope ConstraintScope
        {
            get { return Registry.Factory.Create(WrapperTable.ConstraintScope) as IPropertyOwnerScope; }
            // Assigning null passes null through to the wrapped table, because of the
            // null-conditional access.
            set { WrapperTable.ConstraintScope = value?.WrapperPropertyOwnerScope; }
        }

        /// <summary>
        /// Built from VisibleRows, so the collection reflects the filters that are currently
        /// applied.
        /// </summary>
        public IModelCollection<Interfaces.ITableRow> Rows => Registry.CreateCollectionWrappingMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableRow, Interfaces.ITableRow>(WrapperTable.VisibleRows, this, nameof(Rows)).Collection;

        [MetaMemberType(MemberTypes.Attribute)]
        public int RowsCount => WrapperTable.RowsCount;

        /// <summary>
        /// The member is created on first read and then reused on every later read.
        /// </summary>
        public IModelCollection<Interfaces.IPropertyQualifier> DefaultColumnsPropertyQualifiers => (_defaultColumnsPropertyQualifiersMember ?? (_defaultColumnsPropertyQualifiersMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier, Interfaces.IPropertyQualifier>(WrapperTable.DefaultColumnsPropertyQualifiers, this, nameof(DefaultColumnsPropertyQualifiers)))).Collection;

        // СВОЙСТВА ПРОТОТИПА
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITable WrapperTable { get; }

        // ОБОЛОЧКА ДЛЯ МЕТОДОВ ПРОТОТИПА
        #region Методы

        public void ApplyFilters()
        {
            WrapperTable.ApplyFilters();
            OnPropertyChanged($"{nameof(RowsCount)}");
        }

        /// <summary>
        /// The wrapped table is not touched here. The given list is attached to the event as it is,
        /// and may be null or empty.
        /// </summary>
        public void UpdateRows(IList<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableRow> addedRows)
        {
            EmitEvent(new TableEvent(TableEventReason.RowsAdded, this)
            {
                AddedRows = addedRows,
            });
        }

        #endregion
    }
}
