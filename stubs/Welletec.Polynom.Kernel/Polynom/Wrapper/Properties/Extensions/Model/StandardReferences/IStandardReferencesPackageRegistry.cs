// Stand-in for the catalogue engine: IStandardReferencesPackageRegistry, the standard references package registry contract of the property model (StandardReferences). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface IStandardReferencesPackageRegistry
    {
        IElement GetClassificationItemByExtraLocation(string location);

        IAllStandardReferences AllStandardReferences { get; }

        IElement GetClassificationItemByUniqueId(string uniqueId);

        IReference CreateReference(Guid id, string name);


        IModelCollection<IReference> AllStandardReferencesCollection { get; }

        IGroup CreateGroup(IGroup parentGroup, string name);

        IGroup CreateGroup(Guid id, IGroup parentGroup, string name);

        IGroup CreateGroup(ICatalog parentCatalog, string name);

        IGroup CreateGroup(Guid id, ICatalog parentCatalog, string name);
    }
}
