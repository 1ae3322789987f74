using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Classification tree view for scopes
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IScopeClassificationTree : IClassificationTree
    {
        /// <summary>
        /// Represents a wrapper of a scope tree of classification elements
        /// </summary>
        ScopeClassificationTree WrapperScopeClassificationTree { get; }
    }
}
