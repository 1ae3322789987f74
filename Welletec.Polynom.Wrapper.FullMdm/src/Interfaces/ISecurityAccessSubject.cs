using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using PropertiesModelSecurity = Welletec.Polynom.Wrapper.Security.Extensions.Model;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Object that can be included in access rules (roles)
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ISecurityAccessSubject : ISecurityElement, IAbleToHaveId
    {
        /// <summary>
        /// Represents the wrapper of the object that can be included in access rules (roles)
        /// </summary>
        PropertiesModelSecurity.ISecurityAccessSubject WrapperSecurityAccessSubject { get; }
    }
}
