// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;

    /// <summary>
    /// Structure security for a group. It narrows the rights it exposes to group rights and gives
    /// access to the underlying group security object.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IGroupSecurity : IStructureSecurity
    {
        /// <summary>
        /// Each entry is typed as IGroupRight, which carries the IsOverridden flag.
        /// </summary>
        IModelCollection<IGroupRight> Rights { get; }

        /// <summary>
        /// Fully qualified to avoid the short name clash.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupSecurity WrapperGroupSecurity { get; }
    }
}
