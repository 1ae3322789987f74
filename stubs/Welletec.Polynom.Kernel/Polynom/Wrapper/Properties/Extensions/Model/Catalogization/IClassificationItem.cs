// Stand-in for the catalogue engine: IClassificationItem, the classification item contract of the property model (Catalogization). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization
{
    public interface IClassificationItem
    {
    }
}
