/*
 * Refreshes a table's wrapper data and gives the table itself as the operation's result.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations;

public class UpdateTableAsyncOperation : AsyncOperation<ITable>
{
    private readonly ITable _table;

    public UpdateTableAsyncOperation(ITable table,
        ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper, IFullMdmRegistry registry) :
        base(ObjectType.UpdateTableAsyncOperation,
            subscriptionsManager, objectIdMapper, registry)
    {
        _table = table;
        // Result is set at construction, so it holds the table even if Execute is never called or
        // skips the refresh.
        Result = _table;
    }

    public override void Execute()
    {
        // An uninitialized wrapper table is left untouched, and Execute returns without refreshing
        // it.
        if (!_table.WrapperTable.Initialized)
        {
            return;
        }

        _table.WrapperTable.Refresh();
    }
}
