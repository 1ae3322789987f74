// Stand-in for the session factory: the protection check the catalogue model asks before it touches an object. Not the real one.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Api
{
    /// <summary>
    /// An object is open to the session unless it was made protected: protected content is a purchase, and the stand-in
    /// has none to give.
    /// </summary>
    internal class ProtectionCheck : ICheckProtectionCallback
    {
        public bool CheckAccess(IModelObject modelObject)
        {
            return modelObject is not IPropertyOwner owner || owner.GetProtection() is not IConvertible protection || Convert.ToInt32(protection) == 0;
        }
    }
}
