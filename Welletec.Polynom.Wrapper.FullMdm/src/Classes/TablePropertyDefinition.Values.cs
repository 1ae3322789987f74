/*
 * Assigns table values to an owner under a contract by passing table value data to the base
 * definition's AssignPropertyValue. Building that data, building column data and the API
 * conversions are all marked UseServerRealization, and their bodies here throw
 * NotImplementedException.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Assigning table values; the table data itself is made on the server.
    /// </summary>
    internal partial class TablePropertyDefinition
    {
        public ITablePropertyValue AssignTablePropertyValue(IPropertyValueOwner owner, IContract contract, ITablePropertyValueData data)
        {
            // A null result passes through the cast as null. A result that is not an
            // ITablePropertyValue throws InvalidCastException.
            return (ITablePropertyValue)AssignPropertyValue(owner, contract, data);
        }

        /// <summary>
        /// This overload takes column data and row ids along with the value array. The overload
        /// below takes the value array alone.
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public ITablePropertyValueData CreateTablePropertyValueData(Welletec.Polynom.Common.Values.IAbstractValue[][] value, ITablePropertyValueColumnData[] columns, int[] rowIds)
        {
            throw new NotImplementedException();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public ITablePropertyValueData CreateTablePropertyValueData(Welletec.Polynom.Common.Values.IAbstractValue[][] value)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Builds the per-column data that goes into the columns argument above: a formula, a
        /// measure unit, a width and a flag for a formula overridden by null.
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public ITablePropertyValueColumnData CreateTablePropertyValueColumnData(IFormula formula, IMeasureUnit measureUnit, int width, bool isFormulaOverriddenByNull)
        {
            throw new NotImplementedException();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public override ApiPropValueData ToApiPropValueData(IPropertyValueData propertyValue)
        {
            throw new NotImplementedException();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public override ApiPropValueData ToApiPropValueDataSerialize(IPropertyValueData propertyValue)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Completes the three conversion overrides. All of them carry the same server realization
        /// mark.
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public override IPropertyValueData ToApiPropValueDataDeserializeInternal(object propertyValue)
        {
            throw new NotImplementedException();
        }
    }
}
