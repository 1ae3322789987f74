// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;

    /// <summary>
    /// A structure item with security and an id, whose security is typed as group security. It also
    /// exposes the underlying object it stands for.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IGroupWithSecurity : IStructureItemWithSecurity, IAbleToHaveId
    {
        /// <summary>
        /// Read-only here; the returned object holds the group rights.
        /// </summary>
        IGroupSecurity Security { get; }

        /// <summary>
        /// Fully qualified because of the clash with this interface's name.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupWithSecurity WrapperGroupWithSecurity { get; }
    }
}
