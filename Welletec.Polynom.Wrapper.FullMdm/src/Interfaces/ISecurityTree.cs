using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using PropertiesModelSecurity = Welletec.Polynom.Wrapper.Security.Extensions.Model;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Tree view for security elements
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ISecurityTree : ITree
    {
        /// <summary>
        /// Represents a tree view for security elements
        /// </summary>
        PropertiesModelSecurity.TreeView.SecurityTree WrapperSecurityTree { get; }
    }
}
