// Stand-in for the catalogue engine: a completed step of a ticket's business process, as stored. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses
{
    public interface IBusinessProcessDisplayItemStored : IModelObject
    {
        DateTime DateOfCompletion { get; }

        IUserTask UserTask { get; }
    }
}
