using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// The value data of the value: it carries the value's own proxy, hash and signature.
    /// </summary>
    internal partial class GuidPropertyValue
    {
        public override IPropertyValueData ToValueData()
        {
            return Registry.Factory.CreatePropertyValueData(Proxy, true, Hash, Signature);
        }
    }
}
