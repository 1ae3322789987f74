// Stand-in for the catalogue engine: the maker of model members. Not the real engine.
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;

public interface IMembersFactory
{
    /// <summary>
    /// A member of <paramref name="owner"/> named <paramref name="name"/> whose value <paramref name="derive"/>
    /// computes, computed again when a publisher that <paramref name="subscribe"/> gives reports a change.
    /// </summary>
    ICalculatedMember<T> CreateCalculatedMember<T>(IModelObject owner, Func<T> derive, string name, Func<IList<IPublisher>> subscribe);
}
