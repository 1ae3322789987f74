// Stand-in for the catalogue engine: the error for a change that a permanent object refuses. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public class ChangePermanentObjectException : InvalidOperationException
{
}
