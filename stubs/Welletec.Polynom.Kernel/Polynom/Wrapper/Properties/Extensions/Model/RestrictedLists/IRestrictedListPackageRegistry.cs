// Stand-in for the catalogue engine: IRestrictedListPackageRegistry, the restricted list package registry contract of the property model (RestrictedLists). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists
{
    public interface IRestrictedListPackageRegistry
    {
        IRestrictedList CreateRestrictedList(string name, string code);

        IModelCollection<IRestrictedList> AllRestrictedLists { get; }

        IRestrictedList GetRestrictedListByCode(string code);
    }
}
