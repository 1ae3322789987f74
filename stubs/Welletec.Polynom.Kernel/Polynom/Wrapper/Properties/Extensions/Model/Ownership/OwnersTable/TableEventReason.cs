// Stand-in for the catalogue engine: TableEventReason, why an owners table raised an event. Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public enum TableEventReason
    {
        RowsAdded
    }
}
