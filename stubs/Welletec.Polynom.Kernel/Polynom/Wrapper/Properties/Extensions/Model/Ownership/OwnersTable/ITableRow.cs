// Stand-in for the catalogue engine: ITableRow, the table row contract of the property model (Ownership.OwnersTable). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public interface ITableRow : IModelObject
    {
        IPropertyOwner Owner { get; }

        IBaseCollectionWrappingMember<ITableCell> Cells { get; }
    }
}
