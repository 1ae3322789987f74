/*
 * Carries the data of an enumeration value of type double, built from a proxy plus the base
 * fields. It keeps the typed proxy so that Value can return the proxy's item.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    public class EnumDoublePropertyValueData : PropertyValueData, IEnumDoublePropertyValueData
    {
        public EnumDoublePropertyValueData(EnumPropertyValueDoubleProxy proxy, bool needUseProxy, int hash, Guid signature) : base(proxy, needUseProxy, hash, signature)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// The general interface returns the same item as the typed Value below.
        /// </summary>
        Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionItem IEnumWithDescriptionPropertyValueData.Value => Value;

        private readonly EnumPropertyValueDoubleProxy _proxy;

        public Welletec.Polynom.Common.Values.EnumWithDescription.Double.IEnumDoubleItem Value => _proxy.Item;
    }
}
