// Stand-in for the catalogue engine: a command that moves a business process on. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.Commands
{
    public interface IBusinessProcessCommand : IModelObject
    {
        void Execute(string comment);

        int IconCode { get; }

        bool IsUserCommentNeeded { get; }

        string Name { get; }
    }
}
