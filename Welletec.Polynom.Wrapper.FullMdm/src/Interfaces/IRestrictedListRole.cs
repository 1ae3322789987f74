using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using PropertiesModelRestrictedLists = Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Links restricted list and role in []:[]-mapping
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IRestrictedListRole : IApiObject
    {
        /// <summary>
        /// Indicates whether the restricted list is set as subject
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool Value { get; set; }


        /// <summary>
        /// Role
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IRole Role { get; }


        /// <summary>
        /// Restricted list
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        IRestrictedList RestrictedList { get; }


        /// <summary>
        /// Represents wrapper restricted list role item
        /// </summary>
        PropertiesModelRestrictedLists.IRestrictedListRoleItem WrapperRestrictedListRole { get; }
    }
}
