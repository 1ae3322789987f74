// Stand-in for the catalogue engine: IApplicableApiObject, the applicable api object contract of the property model (Applicability). Not the real engine.
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Applicability
{
    public interface IApplicableApiObject : IModelObject, IAbleToHaveId
    {
        ApplicabilityKind Applicability { get; set; }
    }
}
