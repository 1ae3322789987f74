// Stand-in for the catalogue engine: IStructureItem, the structure item contract of the property model (StandardReferences). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface IStructureItem : IModelObject
    {
        Welletec.Polynom.Common.Subscriptions.IPublisher Data { get; }

        IModelCollection<IStructureItem> ChildrenSecuritableStructureItems { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureSecurity Security { get; }

    }
}
