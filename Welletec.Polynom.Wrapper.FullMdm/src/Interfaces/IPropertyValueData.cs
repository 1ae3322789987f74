/*
 * Declares plain value data for a property. It names its definition and type, reports whether it
 * is null, and supports equality, ordering and SameAs comparison against other value data.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    public interface IPropertyValueData: IEquatable<IPropertyValueData>, IComparable<IPropertyValueData>, IComparable, Welletec.Polynom.Common.Values.IAbstractValue
    {
        IPropertyDefinition Definition { get; }

        Enums.PropertyType Type { get; }

        bool IsNull { get; }

        /// <summary>
        /// NeedUseProxy, Hash, Signature and Proxy are all tagged ShouldNotBeGenerated. Hash and
        /// Signature have the int and Guid types that IPropertyDefinition.CheckPropValueExists
        /// takes.
        /// </summary>
        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        bool NeedUseProxy { get; }

        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        int Hash { get; }

        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        Guid Signature { get; }

        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common.PropertyValueProxy Proxy { get; }

        bool SameAs(IPropertyValueData other);
    }
}
