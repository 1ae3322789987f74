// Stand-in for the catalogue engine: ITableColumns, the columns of an owners table. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public interface ITableColumns
    {
        IModelCollection<ITableColumn> Columns { get; }

        IModelCollection<IPropertyQualifier> PropertyQualifiers { get; }
    }
}
