/*
 * Declares the contract for a table-typed property definition. It exposes the definition's columns
 * and the table-specific wrapper definition. It also has operations that assign, ensure or remove
 * a table value for an owner under a contract, and factories that build the data objects those
 * operations take. A caller can build column data, then table value data from a jagged value
 * array, and pass the result to AssignTablePropertyValue.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    public partial interface ITablePropertyDefinition : IPropertyDefinition, IContract
    {
        Common.Extensions.Model.IModelCollection<ITablePropertyDefinitionColumn> Columns { get; }

        /// <summary>
        /// The new modifier hides any inherited member of the same name, so code typed as this
        /// interface gets the table-specific wrapper type.
        /// </summary>
        new Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyDefinition WrapperTablePropertyDefinition { get; }

        ITablePropertyValue AssignTablePropertyValue(IPropertyValueOwner owner, IContract contract, ITablePropertyValueData data);

        /// <summary>
        /// Marked Unsafe through the metadata attribute, as RemovePropertyValue is. Here the
        /// parameters come as contract then owner, the reverse of AssignTablePropertyValue.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        ITablePropertyValue EnsurePropertyValue(IContract contract, IPropertyValueOwner owner);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        bool RemovePropertyValue(IContract contract, IPropertyValueOwner owner);

        ITablePropertyDefinitionColumn GetTablePropertyDefinitionColumn(IPropertySource propertySource);

        /// <summary>
        /// The overload below takes only the jagged value array and leaves out columns and row ids.
        /// </summary>
        ITablePropertyValueData CreateTablePropertyValueData(
            Welletec.Polynom.Common.Values.IAbstractValue[][] value
            , ITablePropertyValueColumnData[] columns
            , int[] rowIds);

        ITablePropertyValueData CreateTablePropertyValueData(
            Welletec.Polynom.Common.Values.IAbstractValue[][] value);

        ITablePropertyValueColumnData CreateTablePropertyValueColumnData(
            IFormula formula
            , IMeasureUnit measureUnit
            , int width
            , bool isFormulaOverriddenByNull);

    }
}
