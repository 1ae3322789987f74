// Stand-in for the catalogue engine: IPropertyValueOwnerData, the property value owner data contract of the property model (root). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties
{
    public interface IPropertyValueOwnerData
    {
        object Identifier { get; }
    }
}
