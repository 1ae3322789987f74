// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using System;

    /// <summary>
    /// Guid payload of a property value, exposed read-only.
    /// </summary>
    public interface IGuidPropertyValueData : IPropertyValueData
    {
        Guid Value { get; }
    }
}
