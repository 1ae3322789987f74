// Stand-in for the catalogue engine: IOwnersTableRowSource, the owners table row source contract of the property model (Ownership.OwnersTable.RowSource). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.RowSource
{
    public interface IOwnersTableRowSource
    {
        IModelCollection<IPropertyOwner> Items { get; }
    }
}
