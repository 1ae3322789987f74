// Stand-in for the catalogue engine: the context a business process runs in. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses
{
    public interface IBusinessProcessContext : IModelObject
    {
    }
}
