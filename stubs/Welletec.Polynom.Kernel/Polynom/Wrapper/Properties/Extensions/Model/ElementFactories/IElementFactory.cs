// Stand-in for the catalogue engine: IElementFactory, the element factory contract of the property model (ElementFactories). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories
{
    public interface IElementFactory
    {
    }
}
