// Stand-in for the catalogue engine: IApplicableApiObject, the applicable api object contract of the property model (Applicability). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Applicability
{
    public interface IApplicableApiObject
    {
    }
}
