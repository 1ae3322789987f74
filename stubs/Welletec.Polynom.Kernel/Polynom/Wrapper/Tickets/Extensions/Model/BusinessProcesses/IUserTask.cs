// Stand-in for the catalogue engine: a user task of a business process. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses
{
    public interface IUserTask : IBusinessProcessItem
    {
        IModelCollection<IBusinessProcessDisplayItemStored> BusinessProcessDisplayStoredItems { get; }
    }
}
