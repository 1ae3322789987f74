/*
 * Adapts an ownership-table column from the properties model into a FullMdm API object, so callers
 * use FullMdm interfaces rather than the wrapper types. The constructor stores the wrapped column,
 * subscribes to it for change notifications and builds an identifier from its object id. Most
 * members read straight from the wrapped column and convert model objects through
 * Registry.Factory. The filter value is converted in both directions, and double values carry the
 * column's measure unit. Each processed event also raises a change notice for MeasureUnit.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class TableColumn : ApiObject, ITableColumn
    {
        public TableColumn(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableColumn wrapperTableColumn,
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperTableColumn = wrapperTableColumn;
            // The subscription must follow the assignment so that it targets the stored column,
            // whose events later reach OnEventProcessingOverride.
            MainPropertySubscriber.SubscribeTo(WrapperTableColumn);
            // The enum member's name is parsed back into ObjectType; if parsing fails, Identifier
            // keeps whatever the base constructor left.
            if (Enum.TryParse(nameof(FullMdm.Enums.ObjectType.TableColumn), out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, ((IIdentificable)WrapperTableColumn).ObjectId);
            }
        }

        public override bool WrapperWriteAccess => WrapperTableColumn.WriteAccess;

        public string Filter { get; set; }

        public IPropertyValue FilterValue
        {
            get
            {
                // A double value is matched first so the column's MeasureUnit goes with it; any
                // other value, or a null one when no filter cell exists, goes to the generic
                // factory and is cast with 'as'.
                switch (WrapperTableColumn.FilterCellValue?.PropertyValue)
                {
                    case Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyValue dblPropertyValue:
                        return Registry.Factory.CreateDoublePropertyValue(dblPropertyValue, WrapperTableColumn.MeasureUnit);
                    default:
                        return Registry.Factory.Create(WrapperTableColumn.FilterCellValue?.PropertyValue) as IPropertyValue;
                }
            }
            set
            {
                // A unit is passed only when the value wraps a property value and is an
                // IDoublePropertyValue; in every other case it is null. A null value still writes
                // a new TableCellValue, holding a null property value under the column's
                // Definition.
                var measureUnit = value?.WrapperPropertyValue is null ? null
                    : (value as IDoublePropertyValue)?.MeasureUnit;
                WrapperTableColumn.FilterCellValue = new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.TableCellValue(
                    value?.WrapperPropertyValue,
                    WrapperTableColumn.Definition,
                    measureUnit?.WrapperMeasureUnit,
                    Registry.PropertiesModelRegistry);
            }
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public OrderType OrderType
        {
            get => WrapperTableColumn.OrderType.ToOrderType();
            set => WrapperTableColumn.OrderType = value.FromOrderType();
        }

        [MetaMemberType(MemberTypes.RoleDefault)]
        public IContract Contract => Registry.Factory.Create(WrapperTableColumn.Contract) as IContract;

        [MetaMemberType(MemberTypes.RoleDefault)]
        public IPropertyDefinition Definition => Registry.Factory.Create(WrapperTableColumn.Definition) as IPropertyDefinition;

        [MetaMemberType(MemberTypes.Attribute)]
        public string DisplayName => WrapperTableColumn.DisplayName;

        [MetaMemberType(MemberTypes.RoleDefault)]
        public ITable Table => Registry.Factory.Create(WrapperTableColumn.Table) as ITable;

        /// <summary>
        /// The wrapping member is requested from the registry on every read, with this object and
        /// the member name as its owner.
        /// </summary>
        public IModelCollection<ITableCellValue> UniqueCellValues =>
            Registry.CreateCollectionWrappingMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableCellValue, ITableCellValue>(
                WrapperTableColumn.UniqueCellValues, this, nameof(UniqueCellValues)).Collection;

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IsFiltered => WrapperTableColumn.IsFiltered;

        [MetaMemberType(MemberTypes.RoleDefault)]
        public IMeasureUnit MeasureUnit => Registry.Factory.Create(WrapperTableColumn.MeasureUnit) as IMeasureUnit;

        [MetaMemberType(MemberTypes.RoleDefault)]
        public IPropertyQualifier PropertyQualifier =>
            Registry.Factory.Create(WrapperTableColumn.PropertyQualifier) as IPropertyQualifier;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableColumn WrapperTableColumn { get; }

        public void ClearFilter() => WrapperTableColumn.ClearFilter();

        /// <summary>
        /// MeasureUnit is rebuilt from the wrapped column on each read and never cached, so
        /// listeners are told it may have changed after every event.
        /// </summary>
        protected override void OnEventProcessingOverride(IPublisher publisher, Event @event)
        {
            base.OnEventProcessingOverride(publisher, @event);
            OnPropertyChanged(nameof(MeasureUnit));
        }
    }
}
