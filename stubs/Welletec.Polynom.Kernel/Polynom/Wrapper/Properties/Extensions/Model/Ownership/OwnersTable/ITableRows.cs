// Stand-in for the catalogue engine: ITableRows, the rows of an owners table, one per owner. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public interface ITableRows
    {
        ITableRow this[IPropertyOwner owner] { get; }

        IModelCollection<ITableRow> VisibleRows { get; }
    }
}
