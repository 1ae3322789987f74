/*
 * Declares one row of a table property value. The row is itself a property owner that points back
 * to the overall owner and to the owning table value, has a settable position, and can delete
 * itself.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Attributes.GenerationOptionsAttribute(Attributes.GenerationOptions.ShouldBeGenerated)]
    public partial interface ITablePropertyRow : IPropertyOwner
    {
        [Attributes.MetaMemberType(Attributes.MemberTypes.Role)]
        IPropertyOwner Owner { get; }

        [Attributes.MetaMemberType(Attributes.MemberTypes.Role)]
        ITablePropertyValue OwningValue { get; }

        /// <summary>
        /// Position has a setter, so a row's place can be changed through this property.
        /// </summary>
        [Attributes.MetaMemberType(Attributes.MemberTypes.Role)]
        int Position { get; set; }

        /// <summary>
        /// Removes the row from its table value.
        /// </summary>
        void Delete();

        new Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyRow WrapperTablePropertyRow { get; }
    }
}
