using System.Diagnostics.CodeAnalysis;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

#pragma warning disable CS1591

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

/// <summary>
/// Immutable carrier of a property value's hash, signature and loading proxy; all four members are
/// fixed at construction and have no setters.
/// </summary>
public abstract partial class PropertyValueData : IPropertyValueData, IEquatable<IPropertyValueData>, IComparable<IPropertyValueData>, IComparable, IAbstractValue
{
    protected PropertyValueData(PropertyValueProxy proxy, bool needUseProxy, int hash, Guid signature)
    {
        NeedUseProxy = needUseProxy;
        Hash = hash;
        Signature = signature;
        // Proxy is stored as given, with no null check here; NeedUseProxy is a separate flag and
        // is not derived from whether Proxy is null.
        Proxy = proxy;
    }

    /// <summary>
    /// Признак того, что значение содержит прокси-объект.
    /// </summary>
    public bool NeedUseProxy { get; }

    /// <summary>
    /// Хеш значения свойства.
    /// </summary>
    public int Hash { get; }

    /// <summary>
    /// Signature свойства.
    /// </summary>
    public Guid Signature { get; }

    /// <summary>
    /// Прокси объект для загрузки значений свойства из хранилища.
    /// </summary>
    public PropertyValueProxy Proxy { get; }
}
