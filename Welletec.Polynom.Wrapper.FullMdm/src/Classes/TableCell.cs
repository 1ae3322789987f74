/*
 * Wraps a single table cell and exposes the cell's property value and its column as API objects
 * made by the registry factory. Unlike Table, the constructor does not subscribe to the wrapped
 * object. Double values are built with the cell's measure unit so that unit information is kept.
 * Every other value goes through the generic factory.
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
using IPropertyValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValue;
using IDoublePropertyValue = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyValue;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class TableCell : ApiObject, Interfaces.ITableCell
    {
        /// <summary>
        /// Identifier is set only when "TableCell" parses as an ObjectType value. No property
        /// subscription is made for this wrapper.
        /// </summary>
        public TableCell(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableCell wrapperTableCell, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperTableCell = wrapperTableCell;


            if (Enum.TryParse("TableCell", out ObjectType objType))
            {
                Identifier = new ApiObjectIdentifier(objType, ((IIdentificable)WrapperTableCell).ObjectId);
            }
        }

        public override bool WrapperWriteAccess => ((IStoreable)WrapperTableCell).WriteAccess;

        [MetaMemberType(MemberTypes.RoleDefault)]
        public IPropertyValue PropertyValue
        {
            get
            {
                // Double values need the cell's MeasureUnit, so they take the dedicated factory
                // path rather than the generic Create.
                if (WrapperTableCell.PropertyValue is IDoublePropertyValue)
                {
                    return Registry.Factory.CreateDoublePropertyValue((IDoublePropertyValue)WrapperTableCell.PropertyValue, WrapperTableCell.MeasureUnit);
                }
                // The result is cast with "as", so a factory object that does not implement
                // IPropertyValue comes back as null rather than throwing.
                return Registry.Factory.Create(WrapperTableCell.PropertyValue) as IPropertyValue;
            }
        }

        [MetaMemberType(MemberTypes.RoleDefault)]
        public Interfaces.ITableColumn Column
        {
            // The column is wrapped anew through the factory on each read, and the result is null
            // if the created object is not an ITableColumn.
            get { return Registry.Factory.Create(WrapperTableCell.Column) as Interfaces.ITableColumn; }
        }

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableCell WrapperTableCell { get; }
    }
}
