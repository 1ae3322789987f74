// Stand-in for the catalogue engine: IStandardReferencesPackageRegistry, the standard references package registry contract of the property model (StandardReferences). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface IStandardReferencesPackageRegistry
    {
        IElement GetClassificationItemByExtraLocation(string location);

        IModelCollection<IReference> AllStandardReferences { get; }

        ILocateableApiObject GetClassificationItemByUniqueId(string uniqueId);

        IReference CreateReference(Guid arg0, string name);

        IGroup CreateGroup(Guid groupId, IGroup WrapperGroup, string name);

        object AllStandardReferencesCollection { get; }
    }
}
