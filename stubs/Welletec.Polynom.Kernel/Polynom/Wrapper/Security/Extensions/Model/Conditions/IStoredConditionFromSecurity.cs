// Stand-in for the catalogue engine: a search condition a user stored. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.Conditions
{
    public interface IStoredConditionFromSecurity : IModelObject
    {
    }
}
