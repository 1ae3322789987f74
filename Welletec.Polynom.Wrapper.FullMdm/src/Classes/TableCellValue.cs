/*
 * Wraps a table cell value, exposing its property definition and its property value through the
 * registry factory. The constructor sets only the wrapped object and the identifier, with no
 * property subscription. Double values are combined with the wrapped object's measure unit. Any
 * other value, and the definition, is made by the generic factory and cast with "as", so a
 * mismatched type reads as null.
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
    internal class TableCellValue : ApiObject, Interfaces.ITableCellValue
    {
        /// <summary>
        /// Identifier is assigned only when "TableCellValue" parses as an ObjectType value.
        /// Otherwise the base class value stays as it is.
        /// </summary>
        public TableCellValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableCellValue wrapperTableCellValue, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperTableCellValue = wrapperTableCellValue;


            if (Enum.TryParse("TableCellValue", out ObjectType objType))
            {
                Identifier = new ApiObjectIdentifier(objType, ((IIdentificable)WrapperTableCellValue).ObjectId);
            }
        }

        public override bool WrapperWriteAccess => ((IStoreable)WrapperTableCellValue).WriteAccess;

        public IPropertyDefinition PropertyDefinition
        {
            // The definition is wrapped through the factory on every read, and the result is null
            // if the created object does not implement IPropertyDefinition.
            get { return Registry.Factory.Create(WrapperTableCellValue.PropertyDefinition) as IPropertyDefinition; }
        }

        public IPropertyValue PropertyValue
        {
            get
            {
                // A double value is paired with MeasureUnit, so the returned API value can carry
                // its unit. TableCell uses the same branch.
                if (WrapperTableCellValue.PropertyValue is IDoublePropertyValue)
                {
                    return Registry.Factory.CreateDoublePropertyValue((IDoublePropertyValue)WrapperTableCellValue.PropertyValue, WrapperTableCellValue.MeasureUnit);
                }
                // Every other value type goes through the generic Create, and any result that is
                // not an IPropertyValue becomes null.
                return Registry.Factory.Create(WrapperTableCellValue.PropertyValue) as IPropertyValue;
            }
        }

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableCellValue WrapperTableCellValue { get; }
    }
}
