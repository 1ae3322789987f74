// Stand-in for the catalogue engine: IAbleToHaveClassId, the able to have class id contract of the property model (ClassIds). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds
{
    public interface IAbleToHaveClassId
    {
    }
}
