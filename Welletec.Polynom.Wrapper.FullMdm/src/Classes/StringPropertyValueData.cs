/*
 * Holds a string property value as data: the proxy and flags go to the base class, and Value is
 * read straight from the kept proxy.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common.Values;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    // wrapper class
    public class StringPropertyValueData : PropertyValueData, IStringPropertyValueData
    {
        /// <summary>
        /// Kept with its concrete type so Value can be read without a cast; the base receives the
        /// same instance.
        /// </summary>
        private readonly StringPropertyValueProxy _proxy;

        public StringPropertyValueData(StringPropertyValueProxy proxy, bool needUseProxy, int hash, System.Guid signature) : base(proxy, needUseProxy, hash, signature) => _proxy = proxy;

        // data holder
        public string Value => _proxy.Value;
    }
}
