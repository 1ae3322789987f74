using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using PropertiesModelRestrictedLists = Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Owner of restricted list and owner "many to  many"
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IRestrictedListGroupPropertyOwnerItem : IApiObject
    {
        /// <summary>
        /// Restricted list
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        IRestrictedList RestrictedList { get; }


        /// <summary>
        /// Owner
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        IGroupPropertyOwner GroupPropertyOwner { get; }


        /// <summary>
        /// Indicates whether is the restriced list set as owner or as removed
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool Value { get; set; }


        /// <summary>
        /// Represents wrapper restricted list owner item
        /// </summary>
        PropertiesModelRestrictedLists.IRestrictedListGroupPropertyOwnerItem WrapperRestrictedListGroupPropertyOwnerItem { get; }
    }
}
