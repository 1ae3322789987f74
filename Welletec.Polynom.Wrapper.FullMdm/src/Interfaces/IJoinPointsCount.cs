// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;

    /// <summary>
    /// Settable count for link join points. It holds both a single Value and a MinValue and
    /// MaxValue pair, chosen by IsRange, and pairs each integer with its own infinity flag.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IJoinPointsCount : IApiObject
    {
        /// <summary>
        /// Selects between the single value and the min/max pair.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool IsRange { get; set; }

        [MetaMemberType(MemberTypes.Attribute)]
        int Value { get; set; }

        /// <summary>
        /// An int cannot express infinity, so this flag carries that case.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool IsValueInfinity { get; set; }

        /// <summary>
        /// Has its own infinity flag below.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        int MinValue { get; set; }

        [MetaMemberType(MemberTypes.Attribute)]
        bool IsMinValueInfinity { get; set; }

        /// <summary>
        /// Has its own infinity flag below.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        int MaxValue { get; set; }

        [MetaMemberType(MemberTypes.Attribute)]
        bool IsMaxValueInfinity { get; set; }

        /// <summary>
        /// Fully qualified because of the name clash.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.IJoinPointsCount WrapperJoinPointsCount { get; }
    }
}
