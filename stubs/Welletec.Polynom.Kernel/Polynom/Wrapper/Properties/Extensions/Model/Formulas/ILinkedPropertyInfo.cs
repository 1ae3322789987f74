// Stand-in for the catalogue engine: ILinkedPropertyInfo, the linked property info contract of the property model (Formulas). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface ILinkedPropertyInfo
    {
    }
}
