using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using PropertiesModelSecurity = Welletec.Polynom.Wrapper.Security.Extensions.Model;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Represents the security object
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ISecurityElement : IAbleToHaveDescription, ICodeableApiObject, IAbleToHaveExternalId
    {
        /// <summary>
        /// Security Dispatcher
        /// </summary>
        ISecurityManager SecurityManager { get; }

        /// <summary>
        /// Represents the wrapper Security Element
        /// </summary>
        PropertiesModelSecurity.ISecurityElement WrapperSecurityElement { get; }
    }
}
