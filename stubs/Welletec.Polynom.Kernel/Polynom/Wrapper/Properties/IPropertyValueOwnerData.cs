// Stand-in for the catalogue engine: IPropertyValueOwnerData, the property value owner data contract of the property model (root). Not the real engine.
using Welletec.Polynom.Engine.Common.Identificable;

namespace Welletec.Polynom.Wrapper.Properties
{
    public interface IPropertyValueOwnerData
    {
        CoreObjectIdentifier Identifier { get; }
    }
}
