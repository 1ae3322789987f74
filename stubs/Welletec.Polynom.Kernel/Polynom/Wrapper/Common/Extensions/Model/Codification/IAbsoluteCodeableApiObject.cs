// Stand-in for the catalogue engine: an object with an absolute code. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification
{
    public interface IAbsoluteCodeableApiObject : ICodeableApiObject
    {
        /// <summary> The code with the codes of the owners before it. </summary>
        string AbsoluteCode { get; }
    }
}
