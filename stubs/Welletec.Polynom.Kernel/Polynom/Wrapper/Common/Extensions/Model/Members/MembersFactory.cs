// Stand-in for the catalogue engine: the maker of model members. Not the real engine.
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;

/// <summary>
/// Makes calculated members that compute their value on each read, so a change of what the value is computed from is
/// always seen.
/// </summary>
public class MembersFactory : IMembersFactory
{
    public ICalculatedMember<T> CreateCalculatedMember<T>(IModelObject owner, Func<T> derive, string name, Func<IList<IPublisher>> subscribe)
    {
        return new CalculatedMember<T>(derive);
    }

    private class CalculatedMember<T>(Func<T> derive) : ICalculatedMember<T>
    {
        public T Value => derive();
    }
}
