// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;

    /// <summary>
    /// A property owner that can be a member of groups, has a name and can have a unique id. It
    /// lists its parent groups and its restricted list items, and checks membership in a given
    /// restricted list.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IGroupPropertyOwner : IPropertyOwner, IAbleToHaveName, IBaseGroupMember, IAbleToHaveUniqueId
    {
        /// <summary>
        /// Parent groups are typed as IBaseGroup, not IGroup.
        /// </summary>
        IModelCollection<IBaseGroup> ParentGroups { get; }

        IModelCollection<IRestrictedListGroupPropertyOwnerItem> RestrictedListItems { get; }

        /// <summary>
        /// Takes the restricted list to test against.
        /// </summary>
        bool IsInRestrictedList(IRestrictedList restrictedList);

        /// <summary>
        /// Fully qualified to avoid the name clash with this interface.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IGroupPropertyOwner WrapperGroupPropertyOwner { get; }
    }
}
