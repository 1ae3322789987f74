// Stand-in for the catalogue engine: a position in a department. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface IPosition : ISecurityElement, Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription
    {
    }
}
