/*
 * Declares a row of an owners table: an API object tied to a property owner and holding a
 * collection of table cells.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    public partial interface ITableRow : IApiObject
    {
        /// <summary>
        /// Marked RoleDefault, unlike the plain Role used by the table property row interfaces.
        /// </summary>
        [MetaMemberType(MemberTypes.RoleDefault)]
        IPropertyOwner Owner { get; }

        IModelCollection<ITableCell> Cells { get; }


        new Properties.Extensions.Model.Ownership.OwnersTable.ITableRow WrapperTableRow { get; }
    }
}
