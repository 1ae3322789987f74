// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;

    /// <summary>
    /// A structure right for a group, marked ShouldBeGenerated, with a settable overridden flag and
    /// the underlying group right it stands for.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IGroupRight : IStructureRight
    {
        /// <summary>
        /// Tagged DerivedAttribute, yet declared with a setter.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool IsOverridden { get; set; }

        /// <summary>
        /// Fully qualified, since IGroupRight here means this interface.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupRight WrapperGroupRight { get; }
    }
}
