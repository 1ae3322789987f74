// Stand-in for the catalogue engine: the access check the model asks before it touches an object. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model
{
    public interface ICheckProtectionCallback
    {
        bool CheckAccess(IModelObject modelObject);
    }
}
