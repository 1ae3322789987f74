using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using PropertiesModelSecurity = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Options objects for users and restricted lists
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IRestrictedListUserOptions : IApiObject
    {
        /// <summary>
        /// User settings for restricted lists
        /// </summary>
        IModelCollection<IUserOptionsForRestrictedList> UserOptionsForRestrictedLists { get; }


        /// <summary>
        /// Sets whether the system should configure the option of using restricted lists, 
        /// for which there are no sets of user settings, if true - should
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool IsSuitableForAllRestrictedLists { get; set; }


        /// <summary>
        /// Sets whether the user is alloweded to select a option that cannot be associated 
        /// with any restricted lists, if true - cannot be associated
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool IsWithoutAllRestrictedLists { get; set; }


        /// <summary>
        /// Represents wrapper restricted list user options
        /// </summary>
        PropertiesModelSecurity.IRestrictedListUserOptions WrapperRestrictedListUserOptions { get; }
    }
}
