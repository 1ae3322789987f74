// Stand-in for the catalogue engine: IPropertyValue, the property value contract of the property model (Ownership). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership
{
    public interface IPropertyValue : IModelObject
    {
        PropertyValueProxy ToProxy();

        IPropertyDefinition Definition { get; }

        int Hash { get; }

        Guid GetSignature();
    }
}
