using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using PropertiesModelScopes = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Tree view for scope
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IScopeTree : ITree
    {
        /// <summary>
        /// A wrapper object of a rules of keeping the link instances
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        ILinkDefinitionEnd LinkDefinitionEnd { get; }


        /// <summary>
        /// Visualization parameters
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        ScopeTreeOptions Options { get; }


        /// <summary>
        /// What kind of scopes are displayed and what is included in the contents of the scope
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        ScopeTreeKind Kind { get; }


        /// <summary>
        /// Represents a tree of scopes
        /// </summary>
        PropertiesModelScopes.TreeView.ScopeTree WrapperScopeTree { get; }
    }
}
