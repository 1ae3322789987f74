// Stand-in for the catalogue engine: a step of a ticket's business process as it is shown. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses
{
    public interface IBusinessProcessDisplayItem : IModelObject, IDeleteable
    {
        IModelCollection<IUser> AvailableAccountableUsers { get; }

        bool CanDelete { get; }

        bool CanSetCurrentAccountableUser { get; }

        IUser CurrentAccountableUser { get; set; }

        DateTime DateOfCompletion { get; }

        bool IsCompleted { get; }

        string NatureOfWork { get; }

        string TaskName { get; }
    }
}
