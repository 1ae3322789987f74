// Stand-in for the catalogue engine: IPropertyValueOwner, the property value owner contract of the property model (Ownership). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership
{
    public interface IPropertyValueOwner : IModelObject
    {
    }
}
