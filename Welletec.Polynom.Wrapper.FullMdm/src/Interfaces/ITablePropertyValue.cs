/*
 * Declares a table property value. It is also table value data and can be compared and equated
 * with other values. It holds row and column collections and points to its owner and qualifier.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    public partial interface ITablePropertyValue : IPropertyValue, System.IComparable<IPropertyValueData>, System.IEquatable<IPropertyValue>, ITablePropertyValueData, IFormulaAppointer
    {
        IModelCollection<ITablePropertyRow> Rows { get; }

        IModelCollection<ITablePropertyValueColumn> Columns { get; }

        [MetaMemberType(Attributes.MemberTypes.Role)]
        IPropertyOwner Owner { get; }

        [MetaMemberType(Attributes.MemberTypes.Role)]
        IPropertyQualifier Qualifier { get; }

        /// <summary>
        /// Redeclared with new to hide an inherited Id of the same name, typed here as Guid.
        /// </summary>
        new System.Guid Id { get; }

        new Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyValue WrapperTablePropertyValue { get; }

        /// <summary>
        /// Returns an ITablePropertyRow and is marked Unsafe, like the definition's
        /// EnsurePropertyValue.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        ITablePropertyRow AddRow();
    }
}
