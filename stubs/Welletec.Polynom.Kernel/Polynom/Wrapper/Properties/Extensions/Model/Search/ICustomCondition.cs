// Stand-in for the catalogue engine: ICustomCondition, the custom condition contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface ICustomCondition : IModelObject, IDeleteable, IPropertyOwnerScope
    {
        bool Enabled { get; set; }

        Guid Id { get; }

        bool Contains(IPropertyOwner propertyOwner);

    }
}
