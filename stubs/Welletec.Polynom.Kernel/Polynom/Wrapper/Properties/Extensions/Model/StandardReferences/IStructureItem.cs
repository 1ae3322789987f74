// Stand-in for the catalogue engine: IStructureItem, the structure item contract of the property model (StandardReferences). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface IStructureItem : IModelObject
    {
        IPublisher Data { get; }

        IModelCollection<IStructureItem> ChildrenSecuritableStructureItems { get; }

        IStructureSecurity Security { get; }

    }
}
