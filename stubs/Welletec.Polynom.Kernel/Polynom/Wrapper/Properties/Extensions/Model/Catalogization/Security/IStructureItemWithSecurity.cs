// Stand-in for the catalogue engine: IStructureItemWithSecurity, the structure item with security contract of the property model (Catalogization.Security). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security
{
    public interface IStructureItemWithSecurity : IAbleToHaveId
    {
        IPublisher Data { get; }

        IModelCollection<IStructureItem> ChildrenSecuritableStructureItems { get; }
    }
}
