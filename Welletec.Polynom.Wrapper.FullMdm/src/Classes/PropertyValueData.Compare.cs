using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

/// <summary>
/// Value data made from a value: it belongs to no definition, its type is the kind of its proxy,
/// and two data are the same when their proxies hold the same value. Data are ordered by the kind
/// and then by the text of their values.
/// </summary>
public abstract partial class PropertyValueData
{
    public IPropertyDefinition Definition => null;

    public PropertyType Type => Proxy == null ? PropertyType.Null : EnumConverter.ToPropertyType(Proxy.PropertyDefinitionType);

    public bool IsNull => Proxy == null;

    public bool SameAs(IPropertyValueData other)
    {
        return other != null && Equals(Proxy, other.Proxy);
    }

    public bool Equals(IPropertyValueData other)
    {
        return SameAs(other);
    }

    public int CompareTo(IPropertyValueData other)
    {
        return CompareProxies(Proxy, other?.Proxy);
    }

    public int CompareTo(object obj)
    {
        return CompareTo(obj as IPropertyValueData);
    }

    /// <summary>
    /// A missing value comes before any value; values of different kinds are ordered by kind.
    /// </summary>
    internal static int CompareProxies(PropertyValueProxy proxy, PropertyValueProxy other)
    {
        if (proxy == null || other == null)
            return (proxy == null ? 0 : 1) - (other == null ? 0 : 1);

        var byKind = proxy.PropertyDefinitionType.CompareTo(other.PropertyDefinitionType);
        return byKind != 0 ? byKind : string.CompareOrdinal(proxy.AsString(), other.AsString());
    }
}
