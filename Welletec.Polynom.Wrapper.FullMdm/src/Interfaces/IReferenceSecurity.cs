using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using PropertiesModelCatalogizationSecurity = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Security of typed reference
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IReferenceSecurity : IApiObject
    {
        /// <summary>
        /// Access rights
        /// </summary>
        IModelCollection<IReferenceRight> Rights { get; }


        /// <summary>
        /// Typed reference
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IReference Reference { get; }


        /// <summary>
        /// Indicates whether it is allowed to change the security settings of the current typed reference by the current user
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool CurrentUserCanEditReferenceStructure { get; }


        /// <summary>
        /// Represents reference security
        /// </summary>
        PropertiesModelCatalogizationSecurity.IReferenceSecurity WrapperReferenceSecurity { get; }


        /// <summary>
        /// Adds a new access right
        /// </summary>
        /// <param name="subject">Subject</param>
        /// <returns>The added access rule</returns>
        IAsyncOperation<IReferenceRight> AddRightAsync(ISecurityAccessSubject subject);

        /// <summary>
        /// Removes the access rule
        /// </summary>
        /// <param name="subject">Subject</param>
        /// <returns>The result of removing the access rule</returns>
        IAsyncOperation RemoveRightAsync(ISecurityAccessSubject subject);
    }
}
