// Stand-in for the catalogue engine: IOwnersTableColumnSource, the owners table column source contract of the property model (Ownership.OwnersTable.ColumnSource). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ColumnSource
{
    public interface IOwnersTableColumnSource
    {
        /// <summary> The property qualifiers the table has a column for. </summary>
        IEnumerable<IContractPropertySource> PropertyQualifiers { get; }
    }
}
