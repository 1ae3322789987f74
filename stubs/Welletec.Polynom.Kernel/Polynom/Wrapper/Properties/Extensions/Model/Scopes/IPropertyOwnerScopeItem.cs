// Stand-in for the catalogue engine: IPropertyOwnerScopeItem, the property owner scope item contract of the property model (Scopes). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes
{
    public interface IPropertyOwnerScopeItem : IModelObject
    {
        IPropertyOwner PropertyOwner { get; }

        IBaseCollectionWrappingMember<IProperty> Properties { get; }
    }
}
