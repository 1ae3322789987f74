// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.FullMdm.Enums;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
    using System.Collections.Generic;

    /// <summary>
    /// Describes full meta information as an API object. It pairs the underlying meta information
    /// object with a query for the property types available to a given mixed comparison type.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IFullMetaInformation : IApiObject
    {
        /// <summary>
        /// The name is fully qualified because, inside this namespace, the short name
        /// IFullMetaInformation resolves to this interface itself.
        /// </summary>
        Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common.IFullMetaInformation WrapperFullMetaInformation { get; }
        /// <summary>
        /// The result is an ISet, so each property type appears at most once.
        /// </summary>
        ISet<PropertyType> GetAvailableForMixedComparingTypes(PropertyMixedComparisonType mixedComparisonType);
    }
}
