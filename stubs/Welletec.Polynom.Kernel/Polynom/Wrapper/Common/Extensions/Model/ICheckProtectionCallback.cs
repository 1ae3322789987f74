// Stand-in for the catalogue engine: ICheckProtectionCallback, the access check the engine is handed. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model
{
    public interface ICheckProtectionCallback
    {
    }
}
