// Stand-in for the catalogue engine: an object with a code. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification
{
    public interface ICodeableApiObject
    {
        string Code { get; set; }
    }
}
