/*
 * Declares a column of a table value that also carries column data: formula, measure unit, width
 * and the null-override flag. It links to the value that owns it and to a definition column.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    public partial interface ITablePropertyValueColumn : IApiObject, ITablePropertyValueColumnData
    {
        [MetaMemberType(Attributes.MemberTypes.Role)]
        ITablePropertyValue OwnerValue { get; }
        
        [MetaMemberType(Attributes.MemberTypes.Role)]
        ITablePropertyDefinitionColumn TablePropertyDefinitionColumn { get; }

        new Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyValueColumn WrapperTablePropertyValueColumn { get; }
    }
}
