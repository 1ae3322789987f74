// Stand-in for the catalogue engine: a lane of a business process. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses
{
    public interface ILane : IModelObject
    {
        void AddAvailableUser(IUser user);

        IModelCollection<IUser> AvailableUsers { get; }

        IModelCollection<IBusinessProcessItem> BusinessProcessItems { get; }

        ILaneDefinition Definition { get; }

        IUser User { get; set; }
    }
}
