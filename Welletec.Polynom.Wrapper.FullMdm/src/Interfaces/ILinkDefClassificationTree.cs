// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Enums;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView;
    using System.Collections.Generic;

    /// <summary>
    /// A classification tree for link definitions. Its attributes are an options value and a set of
    /// link end multiplicities to show, and it exposes the underlying tree object.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ILinkDefClassificationTree : ITree
    {
        [MetaMemberType(MemberTypes.Attribute)]
        LinkDefClassificationTreeOptions Options { get; }

        /// <summary>
        /// As an ISet, each multiplicity appears at most once.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        ISet<LinkEndMultiplicity> ShowMultiplicities { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView.LinkDefClassificationTree WrapperLinkDefClassificationTree { get; }
    }
}
