/*
 * Holds an RTF property value as data read through an RtfPropertyValueProxy. Value and ToPlainText
 * come from that proxy, while the hash, signature and proxy-use flag go to the PropertyValueData
 * base.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using System.Diagnostics.CodeAnalysis;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
#pragma warning disable CS1591 

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    public class RtfPropertyValueData : PropertyValueData, IRtfPropertyValueData
    {
        private readonly RtfPropertyValueProxy _proxy;

        public RtfPropertyValueData(RtfPropertyValueProxy proxy, bool needUseProxy, int hash, Guid signature) : base(proxy, needUseProxy, hash, signature)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Hides the base Value, so callers typed as this class get the RTF string from the proxy.
        /// </summary>
        public new string Value => _proxy.Value;

        public string ToPlainText() => _proxy.PlainText;
    }
}
