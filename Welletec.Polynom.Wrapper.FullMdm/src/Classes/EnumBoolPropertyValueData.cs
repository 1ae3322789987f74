/*
 * Holds a bool enum proxy and exposes its item as the value, under both the bool-specific and the
 * general enum-with-description interfaces.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common.Values.EnumWithDescription;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

public class EnumBoolPropertyValueData
    : PropertyValueData,
        IEnumBoolPropertyValueData
{
    /// <summary>
    /// The proxy is kept with its concrete type here so Value can read the bool-typed Item.
    /// </summary>
    private readonly EnumPropertyValueBoolProxy _proxy;
    public EnumBoolPropertyValueData(EnumPropertyValueBoolProxy proxy, bool needUseProxy, int hash, Guid signature) : base(proxy, needUseProxy, hash, signature)
    {
        _proxy = proxy;
    }

    /// <summary>
    /// The general interface is answered by the bool-typed Value, so both views return the same
    /// item.
    /// </summary>
    Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionItem IEnumWithDescriptionPropertyValueData.Value => Value;
    public Welletec.Polynom.Common.Values.EnumWithDescription.Bool.IEnumBoolItem Value => _proxy.Item;
}
